/*
 * Manages the template color library in SQL Server, on top of the shared query logic in
 * DBColorDataSource, using the "Template" stored-procedure prefix. Deletes and the bulk group
 * operations each run one stored procedure through DBDataSourceHelper on the shared connection.
 * Link checks decide whether a group or a color may be deleted. Inks are built from target colors
 * loaded inside a short transaction. An ink definition is treated as a color group whose solid
 * colors are its inks: it is stored by adding the group and then each ink as a color. Group
 * metadata is read in full by GetTemplateColorGroups and cached per instance for
 * LoadTemplateColorGroup.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.DB;

namespace ATSIICore.ColorLibrary
{
	public class DBTemplateColorDataSource : DBColorDataSource
	{
		/// <summary>
		/// This cache is filled on the first LoadTemplateColorGroup call and is never refreshed.
		/// Groups added or changed afterwards are not seen by that method on this instance.
		/// </summary>
		private IList<TemplateColorGroup> _groups;

		#region Public Methods

		internal DBTemplateColorDataSource(SqlConnection connection, EIllumObs illumObs, EDensityStatus densityStatus, bool filterPantone, bool filterIsoLibs, bool filterG7Libs, bool isCapricorn)
			: base(connection, illumObs, densityStatus, filterPantone, filterIsoLibs, filterG7Libs, isCapricorn)
		{
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Returns the stored procedure prefix to manage this table.
		/// </summary>
		/// <returns>A string.</returns>
		protected override string GetStoredProcedureType() { return "Template"; }

		/// <summary>
		/// Null is rejected before the database is touched. The group is identified only by its
		/// name.
		/// </summary>
		public override void DeleteColorGroup(string strColorGroupName)
		{
			if(strColorGroupName == null)
				throw new ArgumentNullException("strColorGroupName");
			DBDataSourceHelper.ExecuteCommand(_connection, "sp_TemplateColorGroupsDelete",
				new string[] { "@cogrName" }, new string[] { strColorGroupName });
		}

		public override void DeletePantoneLiveColorGroups()
		{
			DBDataSourceHelper.ExecuteCommand(_connection, "sp_TemplateColorGroupsDeleteAllPantoneLive",
				new string[] { }, new string[] { });
		}

		public override void InvalidatePantoneLiveColorGroups()
		{
			DBDataSourceHelper.ExecuteCommand(_connection, "sp_TemplateColorGroupsInvalidateAllPantoneLive",
				new string[] { }, new string[] { });
		}

		/// <summary>
		/// The color is loaded by group and name, with -1 as the ID argument, inside its own
		/// transaction that is committed before the Ink is built. Any failure rolls back and
		/// rethrows. A color that is not found raises ApplicationException instead of returning
		/// null.
		/// </summary>
		public override ATSIICore.Inks.Ink LoadInk(string strColorGroupName, string strColorName)
		{
			ATSIICore.Inks.Ink ink = null;
			ATSIICore.Targets.TargetColor tc;

			SqlTransaction trans = null;
			try
			{
				trans = _connection.BeginTransaction();
				tc = LoadTargetColor(-1, strColorName, strColorGroupName, true, trans);
				trans.Commit();

			}
			catch
			{
				// trans is null only if BeginTransaction itself threw, and then there is nothing
				// to roll back.
				if (trans != null)
					trans.Rollback();
				throw;
			}
			if (tc != null)
				ink = new ATSIICore.Inks.Ink(tc);
			if (ink == null)
				throw new System.ApplicationException(string.Format("Could not load Ink for Color [{0}] ColorGroup [{1}].", strColorName, strColorGroupName));
			return ink;
		}

		public override void DeleteColor(string strColorGroupName, string strColorName)
		{
			if(strColorGroupName == null)
				throw new ArgumentNullException("strColorGroupName");
			if(strColorName == null)
				throw new ArgumentNullException("strColorName");

			DBDataSourceHelper.ExecuteCommand(_connection, "sp_TemplateColorsDelete",
				new string[] { "@cogrName", "@coName" }, new string[] { strColorGroupName, strColorName });
		}

		#endregion Protected Methods

		#region Internal Methods

		/// <summary>
		/// The definition name is used as a color group name. The group's SOLID target colors are
		/// listed and each is loaded as an ink, so every ink costs one LoadInk call with its own
		/// transaction. An empty group yields an empty definition. A color that fails to load
		/// aborts the whole call.
		/// </summary>
		public override ATSIICore.Inks.InkDefinition LoadInkDefinition(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			ATSIICore.Inks.InkDefinition ret = new ATSIICore.Inks.InkDefinition(name);

			var inkNames = ListTargetColorNames(name, ColorBar.EPatchType.SOLID);
			foreach (string inkName in inkNames)
			{
				ret.AddInk(LoadInk(name, inkName));
			}

			return ret;
		}

		/// <summary>
		/// The definition is stored as a new color group named after it, with null or zero for the
		/// remaining group fields. Each ink is then added to the group as a color. The result is
		/// the value returned by AddColorGroup.
		/// </summary>
		public override int StoreInkDefinition(ATSIICore.Inks.InkDefinition inkDefn)
		{
			if (inkDefn == null)
				throw new ArgumentNullException("inkDefn");

			string coGrName = inkDefn.Name;

			int returnValue = AddColorGroup(coGrName, null, 0, null, 0, null);

			// The definition is enumerated as a dictionary, and each entry's Value is cast to Ink.
			// An entry of any other type throws InvalidCastException.
			IDictionaryEnumerator enumerator = inkDefn.GetEnumerator();
			while (enumerator.MoveNext())
				AddColor(coGrName, (ATSIICore.Inks.Ink)enumerator.Value);

			return returnValue;
		}

		#endregion Internal Methods

		#region IColorDataSource Members

		/// <summary>
		/// A group may be deleted only when the link query returns no rows. A single returned row
		/// is enough to refuse.
		/// </summary>
		public override bool CanDeleteColorGroup(string strColorGroupName)
		{
			using (new ThreadSafeSql())
			{
				if (strColorGroupName == null)
					throw new ArgumentNullException("strColorGroupName");
				bool ret = true;
				SqlDataReader dataReader = DBDataSourceHelper.ExecuteCommandAndGetReader(_connection,
					"sp_TemplateColorGroupsLinked",
					new string[] { "@cogrName" },
					new string[] { strColorGroupName });
				try
				{
					ret = !dataReader.Read();
				}
				finally
				{
					if (dataReader != null)
						dataReader.Close();
				}
				return ret;
			}
		}

		/// <summary>
		/// Unlike the group check, this one reads the stored procedure's return value. Any nonzero
		/// value means the color is linked and gives false; 0 gives true. The call runs in its own
		/// transaction, which is committed before the result is computed.
		/// </summary>
		public override bool CanDeleteColor(string strColorGroupName, string strColorName)
		{
			if(strColorGroupName == null)
				throw new ArgumentNullException("strColorGroupName");
			if(strColorName == null)
				throw new ArgumentNullException("strColorName");
			bool ret = true;
			SqlTransaction trans = _connection.BeginTransaction();
			try
			{
				int iRet = DBDataSourceHelper.ExecuteCommandAndGetReturnValue(_connection, trans,
					"sp_TemplateColorsLinked",
					new string[] { "@cogrName", "@coName" },
					new string[] { strColorGroupName, strColorName });
				trans.Commit();
				ret = !Convert.ToBoolean(iRet);
			}
			catch
			{
				if (trans != null)
					trans.Rollback();
				throw;
			}
			return ret;
		}

		/// <summary>
		/// Reads every template group row into a new list on each call. It never uses or updates
		/// the cache kept for LoadTemplateColorGroup.
		/// </summary>
		public override IList<TemplateColorGroup> GetTemplateColorGroups()
		{
			using (new ThreadSafeSql())
			{
				List<TemplateColorGroup> groups = new List<TemplateColorGroup>();

				SqlDataReader reader = DBDataSourceHelper.CreateAndGetCommand(_connection, "sp_TemplateColorGroupsSelect").ExecuteReader();

				try
				{
					while (reader.Read())
					{
						TemplateColorGroup g = new TemplateColorGroup
						{
							ID = reader.GetInt32(reader.GetOrdinal("cogrID")),
							Name = reader.GetString(reader.GetOrdinal("cogrName"))
						};

						// Palette OID and expiration may be NULL in the table and are set only
						// when present. Version and status are read directly, so a NULL in either
						// would throw.
						if (!reader.IsDBNull(reader.GetOrdinal("cogrPLPaletteOID")))
							g.PLPaletteOID = reader.GetString(reader.GetOrdinal("cogrPLPaletteOID"));
						g.PLVersion = reader.GetInt32(reader.GetOrdinal("cogrPLVersion"));
						g.PLStatus = reader.GetInt32(reader.GetOrdinal("cogrPLStatus"));

						if (!reader.IsDBNull(reader.GetOrdinal("cogrPLExpiration")))
							g.PLExpiration = reader.GetDateTime(reader.GetOrdinal("cogrPLExpiration"));

						groups.Add(g);
					}
				}
				finally
				{
					if (reader != null)
						reader.Close();
				}

				return groups;
			}
		}

		/// <summary>
		/// The name is matched exactly and case-sensitively with ==. The result is null when no
		/// cached group has that name.
		/// </summary>
		public override TemplateColorGroup LoadTemplateColorGroup(string colorGroupName)
		{
			if (_groups == null)
				_groups = GetTemplateColorGroups();

			return _groups.FirstOrDefault(m => m.Name == colorGroupName);
		}

		#endregion IColorDataSource Members

	} //Class DBTemplateColorDataSource
} //Namespace ATSIICore.ColorLibrary
