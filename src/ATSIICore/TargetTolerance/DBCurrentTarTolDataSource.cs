/*
 * Narrows the base target/tolerance data source to the current values of one job. Every insert,
 * load and remove call adds the job ID as @jbID after the base class has added its own parameters.
 * The type string it passes to the base class is overridden as well.
 */
using System.Data.SqlClient;
using AlraLio.ColorEnumerations;
using AlraLio.Utility;

namespace ATSIICore.TargetTolerance
{
	/// <summary>
	/// Database Data Source class for getting and setting current target and tolerance values
	/// </summary>
	public class DBCurrentTarTolDataSource : DBTarTolDataSource
	{
		#region Member variables
		/// <summary>
		/// Fixed at construction and sent with every command, so one instance only ever works with
		/// a single job.
		/// </summary>
		private int m_iJobID;

		#endregion 

		#region Constructors
		internal DBCurrentTarTolDataSource( SqlConnection connection, int iJobID ): base( connection )
		{
			m_iJobID = iJobID;
		}
		#endregion

		#region Virtual methods

		protected override string GetStoredProcedureType()
		{
			return "";
		}
		protected override void AddInsertParams( SqlParameterCollection parameters, TarTolData ttd, EAttributeType eAttributeType )
		{
			// Base parameters are added first and @jbID last, on the same collection, for each of
			// the three overrides.
			base.AddInsertParams( parameters, ttd, eAttributeType );

			parameters.AddWithValue("@jbID", m_iJobID);
		}

        protected override void AddLoadParams( SqlParameterCollection parameters, string strColorName, string strColorGroup, EAttributeType eAttributeType )
		{
			base.AddLoadParams( parameters, strColorName, strColorGroup, eAttributeType );

			parameters.AddWithValue("@jbID", m_iJobID);
		}

        protected override void AddRemoveParams( SqlParameterCollection parameters, string strColorName, string strColorGroup, DeviceMeasurementCondition measCond )
		{
            base.AddRemoveParams( parameters, strColorName, strColorGroup, measCond );

			parameters.AddWithValue("@jbID", m_iJobID);
		}

		#endregion 

	}
}
