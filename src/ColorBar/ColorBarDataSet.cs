using System;
using System.Data;

namespace ColorBar
{
	/// <summary>
	/// Typed data set of colour bar definitions: the table ColorBar holds one row per colour bar (keyed by its name),
	/// the table PatchData one row per patch, linked to its colour bar by pchCbName. Ink wells and tints that a patch
	/// doesn't have are -1.
	/// </summary>
	public class ColorBarDataSet : DataSet
	{
		private ColorBarDataTable m_tableColorBar;
		private PatchDataDataTable m_tablePatchData;

		/// <summary>
		/// Constructor for an empty ColorBarDataSet
		/// </summary>
		public ColorBarDataSet()
		{
			DataSetName = "ColorBarDataSet";
			m_tableColorBar = new ColorBarDataTable();
			m_tablePatchData = new PatchDataDataTable();
			// Both tables have to be in the set before the relation is added, since it links a
			// column of each.
			Tables.Add(m_tableColorBar);
			Tables.Add(m_tablePatchData);
			// The relation also puts a foreign key on pchCbName. A patch row can only be added
			// once a colour bar of that name exists, and deleting or renaming a colour bar
			// cascades to its patches.
			Relations.Add("ColorBar_PatchData", m_tableColorBar.cbNameColumn, m_tablePatchData.pchCbNameColumn);
		}

		/// <summary>
		/// The colour bars
		/// </summary>
		public ColorBarDataTable ColorBar
		{
			get { return m_tableColorBar; }
		}

		/// <summary>
		/// The patches of all colour bars
		/// </summary>
		public PatchDataDataTable PatchData
		{
			get { return m_tablePatchData; }
		}

		/// <summary>
		/// Table of the colour bars
		/// </summary>
		public class ColorBarDataTable : DataTable
		{
			public ColorBarDataTable()
				: base("ColorBar")
			{
				cbNameColumn = Columns.Add("cbName", typeof(string));
				cbNameColumn.AllowDBNull = false;
				Columns.Add("cbComments", typeof(string)).DefaultValue = string.Empty;
				Columns.Add("cbHeight", typeof(double)).DefaultValue = 0.0;
				Columns.Add("cbStandardWidth", typeof(double)).DefaultValue = 0.0;
				Columns.Add("cbType", typeof(int)).DefaultValue = (int)EColorbarType.NormalBar;
				// The primary key keeps colour bar names unique, and it is the key Rows.Find
				// searches in FindBycbName.
				PrimaryKey = new DataColumn[] { cbNameColumn };
			}

			internal DataColumn cbNameColumn { get; private set; }

			/// <summary>
			/// Finds the colour bar of the given name
			/// </summary>
			/// <returns>the row, null when there is none</returns>
			public ColorBarRow FindBycbName(string cbName)
			{
				return (ColorBarRow)Rows.Find(cbName);
			}

			public ColorBarRow NewColorBarRow()
			{
				return (ColorBarRow)NewRow();
			}

			/// <summary>
			/// Rows of this table are built here, so the casts to ColorBarRow in NewColorBarRow and
			/// FindBycbName hold.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ColorBarRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(ColorBarRow);
			}
		}

		/// <summary>
		/// One colour bar
		/// </summary>
		public class ColorBarRow : DataRow
		{
			internal ColorBarRow(DataRowBuilder builder)
				: base(builder)
			{
			}

			public string cbName
			{
				get { return (string)this["cbName"]; }
				set { this["cbName"] = value; }
			}

			public string cbComments
			{
				// Only the comment reads DBNull as empty. The other getters cast directly and
				// throw InvalidCastException on a DBNull value.
				get { return IsNull("cbComments") ? string.Empty : (string)this["cbComments"]; }
				set { this["cbComments"] = value; }
			}

			public double cbHeight
			{
				get { return (double)this["cbHeight"]; }
				set { this["cbHeight"] = value; }
			}

			public double cbStandardWidth
			{
				get { return (double)this["cbStandardWidth"]; }
				set { this["cbStandardWidth"] = value; }
			}

			public int cbType
			{
				get { return (int)this["cbType"]; }
				set { this["cbType"] = value; }
			}
		}

		/// <summary>
		/// Table of the patches
		/// </summary>
		public class PatchDataDataTable : DataTable
		{
			public PatchDataDataTable()
				: base("PatchData")
			{
				pchCbNameColumn = Columns.Add("pchCbName", typeof(string));
				pchCbNameColumn.AllowDBNull = false;
				Columns.Add("pchLocation", typeof(int)).DefaultValue = 0;
				Columns.Add("pchType", typeof(int)).DefaultValue = (int)EPatchType.SOLID;
				Columns.Add("pchEnabled", typeof(bool)).DefaultValue = true;
				Columns.Add("pchWidth", typeof(double)).DefaultValue = 0.0;
				foreach (string strColumn in new string[] { "pchInkWell1", "pchInkWell2", "pchInkWell3", "pchTint1", "pchTint2", "pchTint3" })
				{
					// -1 stands for an ink well or tint the patch does not have.
					Columns.Add(strColumn, typeof(int)).DefaultValue = -1;
				}
			}

			internal DataColumn pchCbNameColumn { get; private set; }

			public PatchDataRow NewPatchDataRow()
			{
				return (PatchDataRow)NewRow();
			}

			/// <summary>
			/// Rows of this table are built here, so the cast to PatchDataRow in NewPatchDataRow
			/// holds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PatchDataRow(builder);
			}

			protected override Type GetRowType()
			{
				return typeof(PatchDataRow);
			}
		}

		/// <summary>
		/// One patch of a colour bar
		/// </summary>
		public class PatchDataRow : DataRow
		{
			internal PatchDataRow(DataRowBuilder builder)
				: base(builder)
			{
			}

			public string pchCbName
			{
				get { return (string)this["pchCbName"]; }
				set { this["pchCbName"] = value; }
			}

			public int pchLocation
			{
				get { return (int)this["pchLocation"]; }
				set { this["pchLocation"] = value; }
			}

			public int pchType
			{
				get { return (int)this["pchType"]; }
				set { this["pchType"] = value; }
			}

			public bool pchEnabled
			{
				get { return (bool)this["pchEnabled"]; }
				set { this["pchEnabled"] = value; }
			}

			public double pchWidth
			{
				get { return (double)this["pchWidth"]; }
				set { this["pchWidth"] = value; }
			}

			public int pchInkWell1
			{
				get { return GetInt("pchInkWell1"); }
				set { this["pchInkWell1"] = value; }
			}

			public int pchInkWell2
			{
				get { return GetInt("pchInkWell2"); }
				set { this["pchInkWell2"] = value; }
			}

			public int pchInkWell3
			{
				get { return GetInt("pchInkWell3"); }
				set { this["pchInkWell3"] = value; }
			}

			public int pchTint1
			{
				get { return GetInt("pchTint1"); }
				set { this["pchTint1"] = value; }
			}

			public int pchTint2
			{
				get { return GetInt("pchTint2"); }
				set { this["pchTint2"] = value; }
			}

			public int pchTint3
			{
				get { return GetInt("pchTint3"); }
				set { this["pchTint3"] = value; }
			}

			// ink wells and tints a patch doesn't have read as -1
			private int GetInt(string strColumn)
			{
				// DBNull and a stored -1 both read as -1, so a reader cannot tell an unset column
				// from one set to -1.
				return IsNull(strColumn) ? -1 : (int)this[strColumn];
			}
		}
	}
}
