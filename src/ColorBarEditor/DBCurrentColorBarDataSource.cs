/*
 * Ties color bar database access to one job. The job ID given at construction is sent as @jbID
 * both when selecting bars and when inserting them. The base class drives the reads and writes,
 * using the procedure names and parameter hooks overridden here. Listing, name-based loading,
 * renaming and removal all throw instead of reaching the database.
 */
using System;

using System.Collections;
using System.Data.SqlClient;

using AccessControl;
using ColorBar;
using PatchBuilder;
using ATSIICore;

namespace ColorBarEditor
{
	public class DBCurrentColorBarDataSource : DBColorBarDataSource
	{
		/// <summary>
		/// Fixed at construction and sent with every select and insert made through this source.
		/// </summary>
		protected int m_iJobID;

		internal DBCurrentColorBarDataSource( SqlConnection connection, int iJobID )
			: base( connection )
		{
			m_iJobID = iJobID;	
		}

		protected override string GetStoredProcedureType()
		{
			return "";
		}
	
		public override void RemoveColorBarDefinition( string strColorBarName )
		{
			throw( new NotImplementedException( "This method is not implemented on the current side." ) );
		}

		protected override SqlDataReader CreateSelectReader( string strColorBarName, EColorBarTier eTier, bool bIsFront )
		{
			string[] rgParams = { "@jbID", "@isTop", "@isFront" };
			// Tier and side become "1" or "0" strings: the TOP tier on the back side sends "1" and
			// "0", and any tier other than TOP sends "0".
			string[] rgValues = { m_iJobID.ToString(), eTier == EColorBarTier.TOP ? "1" : "0", bIsFront ? "1" : "0" };

			return( DBDataSourceHelper.ExecuteCommandAndGetReader( m_Connection, "sp_ColorBarsSelect", rgParams, rgValues ) );
		}

		protected override string GetInsertStoredProcName()
		{
			return( "sp_ColorBarInsert" );
		}
		protected override void AddInsertParams( SqlCommand cmd, ColorBarDefinition cbd )
		{
			// Binds each inserted bar to this job before the base class adds the definition's own
			// fields.
			cmd.Parameters.AddWithValue( "@jbID", m_iJobID );
			base.AddInsertParams( cmd, cbd );
		}



		protected override string GetInsertPatchStoredProcName()
		{
			return( "sp_PatchesInsert" );
		}

		public override System.Collections.ArrayList ListColorBarNames()
		{
			throw( new NotImplementedException( "This method is not implemented on the current side." ) );
		}

		/// <summary>
		/// Throws ApplicationException, unlike the other refused members, which throw
		/// NotImplementedException.
		/// </summary>
		public override ColorBarDefinition LoadColorBarDefinition( string name )
		{
			throw new System.ApplicationException( "This way of looking up color bar definitions is not allowed." );
		}

		public override int RenameColorBarDefinition( string strCurrentColorBarName, string strNewColorBarName )
		{
			throw( new NotImplementedException( "This method is not implemented on the current side.") );
		}

		public override bool CanRemoveColorBarDefinition(string strName)
		{
			throw( new NotImplementedException( "This method is not implemented on the current side.") );
		}
	}
}
