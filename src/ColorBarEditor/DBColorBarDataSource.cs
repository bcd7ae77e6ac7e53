using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using AlraLio.Utility.DB;
using ATSIICore;
using ColorBar;

namespace ColorBarEditor
{
	/// <summary>
	/// Manages colour bar definitions in the database. The stored procedures are named "sp_" + the stored procedure
	/// type of the derived class + the operation ("ColorBarsSelect", "ColorBarInsert", "PatchesInsert", ...).
	/// </summary>
	/// <remarks>
	/// The select procedures return two result sets: the colour bar (cbID, cbName, cbComments, cbHeight,
	/// cbStandardWidth, cbType), then its patches ordered by pchNumber (pchNumber, pchType, pchEnabled, pchWidth,
	/// pchInkWell1..3 and pchTint1..3, null where the patch has none).
	/// Note that one should not share instances of this class among threads.
	/// </remarks>
	public abstract class DBColorBarDataSource : ColorBarDataSource
	{
		/// <summary>
		/// The database connection.  Non-null.
		/// The connection must already be opened.
		/// </summary>
		protected SqlConnection m_Connection;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">Connection. <c>null</c> not allowed.  It must be opened already.</param>
		/// <exception cref="System.ArgumentNullException">If connection is <c>null</c>.</exception>
		/// <exception cref="System.ArgumentException">If the connection is not open.</exception>
		protected DBColorBarDataSource(SqlConnection connection)
		{
			// The null check comes first, so a null connection gives ArgumentNullException rather
			// than a NullReferenceException from reading State.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			if (connection.State != ConnectionState.Open)
			{
				throw new ArgumentException("A connection must be opened first before using the database.");
			}
			m_Connection = connection;
		}

		/// <summary>
		/// The part of the stored procedure names that tells the tables they manage ("Template" for the library,
		/// empty for the colour bars of the current jobs).
		/// </summary>
		protected abstract string GetStoredProcedureType();

		/// <summary>
		/// Opens a reader on the colour bar and its patches.
		/// </summary>
		protected virtual SqlDataReader CreateSelectReader(string strColorBarName, EColorBarTier eTier, bool bIsFront)
		{
			// The base select finds the bar by name only; tier and side are ignored here and are
			// used by the job data source.
			return DBDataSourceHelper.ExecuteCommandAndGetReader(m_Connection, "sp_" + GetStoredProcedureType() + "ColorBarsSelect",
				new string[] { "@cbName" }, new string[] { strColorBarName });
		}

		/// <summary>
		/// With the type "Template" this gives "sp_TemplateColorBarInsert"; with the empty type it
		/// gives "sp_ColorBarInsert".
		/// </summary>
		protected virtual string GetInsertStoredProcName()
		{
			return "sp_" + GetStoredProcedureType() + "ColorBarInsert";
		}

		protected virtual string GetInsertPatchStoredProcName()
		{
			return "sp_" + GetStoredProcedureType() + "PatchesInsert";
		}

		/// <summary>
		/// Adds the parameters of the colour bar itself to its insert command
		/// </summary>
		protected virtual void AddInsertParams(SqlCommand cmd, ColorBarDefinition cbd)
		{
			cmd.Parameters.AddWithValue("@cbName", cbd.Name);
			// A null comment is stored as database NULL, and loading turns NULL into an empty
			// string, so a null comment reads back as "".
			cmd.Parameters.AddWithValue("@cbComments", (object)cbd.Comments ?? DBNull.Value);
			// Height and width are stored as decimal; Convert.ToDecimal throws OverflowException
			// for NaN, infinity or values beyond the decimal range.
			cmd.Parameters.AddWithValue("@cbHeight", Convert.ToDecimal(cbd.Height));
			cmd.Parameters.AddWithValue("@cbStandardWidth", Convert.ToDecimal(cbd.StandardWidth));
			// The type is stored as a byte and read back through Convert.ToInt32, so only enum
			// values in 0..255 survive the round trip.
			cmd.Parameters.AddWithValue("@cbType", (byte)cbd.ColorbarType);
		}

		public override ColorBarDefinition LoadColorBarDefinition(string name)
		{
			// Loading by name alone reads the bottom tier, front side.
			return LoadColorBarDefinition(name, EColorBarTier.BOTTOM, true);
		}

		public override ColorBarDefinition LoadColorBarDefinition(string name, EColorBarTier eTier, bool bIsFront)
		{
			using (new ThreadSafeSql())
			{
				SqlDataReader reader = null;
				try
				{
					reader = CreateSelectReader(name, eTier, bIsFront);
					// No first row means no bar of that name, which is reported as an
					// ApplicationException.
					if (!reader.Read())
					{
						throw new ApplicationException(string.Format("Color bar [{0}] could not be found in the database.", name));
					}

					// Trailing and leading blanks of the stored name are trimmed off.
					ColorBarDefinition cbd = new ColorBarDefinition(
						((string)reader["cbName"]).Trim(),
						(EColorbarType)Convert.ToInt32(reader["cbType"]),
						reader["cbComments"] == DBNull.Value ? string.Empty : (string)reader["cbComments"],
						Convert.ToDouble(reader["cbHeight"]),
						Convert.ToDouble(reader["cbStandardWidth"]),
						new ColorBarSegment(),
						new TestableApplicationOptions());
					cbd.ColorBarID = Convert.ToInt32(reader["cbID"]);

					// The patches are the second result set; without it the bar is returned with
					// no patches.
					if (reader.NextResult())
					{
						while (reader.Read())
						{
							// Patches are added in the order the procedure returns them, by
							// pchNumber, and every patch gets the height of its bar.
							cbd.AddPatch(Patch.CreatePatch((EPatchType)Convert.ToInt32(reader["pchType"]),
								GetIntOrNone(reader, "pchInkWell1"), GetIntOrNone(reader, "pchInkWell2"), GetIntOrNone(reader, "pchInkWell3"),
								GetIntOrNone(reader, "pchTint1"), GetIntOrNone(reader, "pchTint2"), GetIntOrNone(reader, "pchTint3"),
								Convert.ToDouble(reader["pchWidth"]), cbd.Height, Convert.ToBoolean(reader["pchEnabled"]),
								Convert.ToInt32(reader["pchNumber"])));
						}
					}
					return cbd;
				}
				finally
				{
					// close so the SqlConnection can continue to be used
					if (reader != null)
					{
						reader.Close();
					}
				}
			}
		}

		/// <summary>
		/// Database NULL becomes -1; IntOrNull turns any negative value back into NULL, so an
		/// absent ink well or tint survives load and store.
		/// </summary>
		private static int GetIntOrNone(SqlDataReader reader, string strColumn)
		{
			object oValue = reader[strColumn];
			return oValue == DBNull.Value ? -1 : Convert.ToInt32(oValue);
		}

		public override void RemoveColorBarDefinition(string strColorBarName)
		{
			// Nothing here checks CanRemoveColorBarDefinition first.
			DBDataSourceHelper.ExecuteCommand(m_Connection, "sp_" + GetStoredProcedureType() + "ColorBarsDelete",
				new string[] { "@cbName" }, new string[] { strColorBarName });
		}

		/// <summary>
		/// A colour bar can be removed when no job template uses it.
		/// </summary>
		public override bool CanRemoveColorBarDefinition(string strName)
		{
			// A return value of 0 means no job template uses the bar.
			return DBDataSourceHelper.ExecuteCommandAndGetReturnValue(m_Connection, null, "sp_" + GetStoredProcedureType() + "ColorBarsInUse",
				new string[] { "@cbName" }, new string[] { strName }) == 0;
		}

		public override int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName)
		{
			// The procedure's return value is passed back unchanged.
			return DBDataSourceHelper.ExecuteCommandAndGetReturnValue(m_Connection, null, "sp_" + GetStoredProcedureType() + "ColorBarsRename",
				new string[] { "@cbName", "@cbNewName" }, new string[] { strCurrentColorBarName, strNewColorBarName });
		}

		public override ArrayList ListColorBarNames()
		{
			return DBDataSourceHelper.ListAllNames(m_Connection, "sp_" + GetStoredProcedureType() + "ColorBarsList", "cbName");
		}

		/// <summary>
		/// Stores the colour bar and its patches in a transaction of its own.
		/// </summary>
		/// <returns>the database ID of the stored colour bar</returns>
		public override int StoreColorBarDefinition(ColorBarDefinition cbd)
		{
			SqlTransaction sqlTrans = null;
			try
			{
				// Rollback is attempted only when BeginTransaction succeeded; the original
				// exception is rethrown with its stack trace.
				sqlTrans = m_Connection.BeginTransaction();
				int iColorBarID = StoreColorBarDefinition(cbd, sqlTrans);
				sqlTrans.Commit();
				return iColorBarID;
			}
			catch (Exception)
			{
				if (sqlTrans != null)
				{
					sqlTrans.Rollback();
				}
				throw;
			}
		}

		/// <summary>
		/// Stores the colour bar and its patches in the given transaction.
		/// </summary>
		/// <returns>the database ID of the stored colour bar, which is also set on the colour bar</returns>
		public virtual int StoreColorBarDefinition(ColorBarDefinition cbd, SqlTransaction sqlTrans)
		{
			if (cbd == null)
			{
				throw new ArgumentNullException("cbd");
			}

			// The bar row is inserted first because every patch row needs its new ID (@pchCbID).
			SqlCommand cmd = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, GetInsertStoredProcName(), sqlTrans);
			AddInsertParams(cmd, cbd);
			DBDataSourceHelper.AddRetValParamToCommand(cmd);
			cmd.ExecuteNonQuery();
			// The procedure's return value is the ID of the new bar.
			int iColorBarID = (int)cmd.Parameters["@RetVal"].Value;

			// One command per patch, all in the same transaction, so a failing patch aborts the
			// whole store when the caller rolls back.
			foreach (Patch patch in cbd.ColorBarSegment.Patches)
			{
				TPatchSignature tps = patch.GetTPatchSignature();
				SqlCommand cmdPatch = DBDataSourceHelper.CreateAndGetCommandInATransaction(m_Connection, GetInsertPatchStoredProcName(), sqlTrans);
				cmdPatch.Parameters.AddWithValue("@pchCbID", iColorBarID);
				cmdPatch.Parameters.AddWithValue("@pchNumber", patch.PatchNumber);
				cmdPatch.Parameters.AddWithValue("@pchType", (byte)patch.Type);
				cmdPatch.Parameters.AddWithValue("@pchEnabled", patch.Enabled);
				cmdPatch.Parameters.AddWithValue("@pchWidth", Convert.ToDecimal(patch.WidthMM));
				cmdPatch.Parameters.AddWithValue("@pchInkWell1", IntOrNull(tps.IInkWell1));
				cmdPatch.Parameters.AddWithValue("@pchInkWell2", IntOrNull(tps.IInkWell2));
				cmdPatch.Parameters.AddWithValue("@pchInkWell3", IntOrNull(tps.IInkWell3));
				cmdPatch.Parameters.AddWithValue("@pchTint1", IntOrNull(tps.ITintPercent1));
				cmdPatch.Parameters.AddWithValue("@pchTint2", IntOrNull(tps.ITintPercent2));
				cmdPatch.Parameters.AddWithValue("@pchTint3", IntOrNull(tps.ITintPercent3));
				cmdPatch.ExecuteNonQuery();
			}

			// The ID is set on the bar only after all patches were stored, so a failure leaves
			// ColorBarID as it was.
			cbd.ColorBarID = iColorBarID;
			return iColorBarID;
		}

		/// <summary>
		/// For example -1 becomes NULL, while 0 and 40 are stored as they are.
		/// </summary>
		private static object IntOrNull(int iValue)
		{
			return iValue < 0 ? (object)DBNull.Value : iValue;
		}
	}
}
