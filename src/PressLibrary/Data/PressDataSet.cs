/*
 * Builds a typed ADO.NET data set with one table, TemplatePresses, keyed by press name and using
 * the press column names LoadPress reads, except prID. The table overrides NewRowFromBuilder and
 * GetRowType so its rows are TemplatePressesRow objects, which the casts in FindByprName and
 * AddTemplatePressesRow rely on. Readers go through the row properties, calling the Is...Null
 * methods first for columns that may hold DBNull.
 */
using System;
using System.Data;

namespace PressLibrary.Data
{
    /// <summary>
    /// Typed data set of the presses kept in a .pss file: the table TemplatePresses holds one row per
    /// press, keyed by its name. Comments, bottom zone order and tumbler location may be missing in
    /// older files; a missing alley zone width is negative (the zone width is used instead).
    /// </summary>
    public class PressDataSet : DataSet
    {
        public const string DataSetNamespace = "http://tempuri.org/PressDataSet.xsd";

        private TemplatePressesDataTable m_tableTemplatePresses;

        /// <summary>
        /// Constructor for an empty PressDataSet
        /// </summary>
        public PressDataSet()
        {
            DataSetName = "PressDataSet";
            Namespace = DataSetNamespace;
            m_tableTemplatePresses = new TemplatePressesDataTable();
            // Adding the table to Tables makes it part of the set's XML; the property returns this
            // same instance.
            Tables.Add(m_tableTemplatePresses);
        }

        /// <summary>
        /// The presses
        /// </summary>
        public TemplatePressesDataTable TemplatePresses
        {
            get { return m_tableTemplatePresses; }
        }

        /// <summary>
        /// Table of the presses
        /// </summary>
        public class TemplatePressesDataTable : DataTable
        {
            public TemplatePressesDataTable()
                : base("TemplatePresses")
            {
                // Disallowing DBNull means a row without a name cannot be added.
                prNameColumn = Columns.Add("prName", typeof(string));
                prNameColumn.AllowDBNull = false;
                Columns.Add("prComments", typeof(string));
                // NewRow fills columns that have a DefaultValue, so a fresh row already has type
                // 0, zone width 0.0 and so on; prComments, prTumblerLocation and
                // prZoneAscendingBottom have none and stay DBNull until set.
                Columns.Add("prType", typeof(short)).DefaultValue = (short)0;
                Columns.Add("prZoneWidth", typeof(double)).DefaultValue = 0.0;
                // -1.0 is also what the prAlleyZoneWidth getter returns for DBNull, so an unset
                // width reads negative either way.
                Columns.Add("prAlleyZoneWidth", typeof(double)).DefaultValue = -1.0;
                Columns.Add("prNumberOfZones", typeof(int)).DefaultValue = 0;
                Columns.Add("prTumblerLocation", typeof(int));
                Columns.Add("prZoneAscendingTop", typeof(bool)).DefaultValue = true;
                Columns.Add("prZoneAscendingBottom", typeof(bool));
                Columns.Add("prNumInkWells", typeof(int)).DefaultValue = 0;
                // The key makes names unique and lets Rows.Find search by name: a second row named
                // "P1" throws ConstraintException, and with the default CaseSensitive of false so
                // does "p1".
                PrimaryKey = new DataColumn[] { prNameColumn };
            }

            internal DataColumn prNameColumn { get; private set; }

            /// <summary>
            /// Finds the press of the given name
            /// </summary>
            /// <returns>the row, null when there is none</returns>
            public TemplatePressesRow FindByprName(string prName)
            {
                // A name not in the table gives null, which the cast lets through.
                return (TemplatePressesRow)Rows.Find(prName);
            }

            public TemplatePressesRow AddTemplatePressesRow(string prName, string prComments, short prType, double prZoneWidth,
                double prAlleyZoneWidth, int prNumberOfZones, int prTumblerLocation, bool prZoneAscendingTop, bool prZoneAscendingBottom,
                int prNumInkWells)
            {
                TemplatePressesRow row = (TemplatePressesRow)NewRow();
                row.prName = prName;
                // Set through the indexer so a null comment becomes DBNull.Value, which
                // IsprCommentsNull reports.
                row["prComments"] = (object)prComments ?? DBNull.Value;
                row.prType = prType;
                row.prZoneWidth = prZoneWidth;
                row.prAlleyZoneWidth = prAlleyZoneWidth;
                row.prNumberOfZones = prNumberOfZones;
                row.prTumblerLocation = prTumblerLocation;
                row.prZoneAscendingTop = prZoneAscendingTop;
                row.prZoneAscendingBottom = prZoneAscendingBottom;
                row.prNumInkWells = prNumInkWells;
                // A duplicate name throws here, leaving the table unchanged.
                Rows.Add(row);
                return row;
            }

            public void RemoveTemplatePressesRow(TemplatePressesRow row)
            {
                // Rows.Remove drops the row at once instead of marking it Deleted as
                // DataRow.Delete does.
                Rows.Remove(row);
            }

            /// <summary>
            /// NewRow calls this, which makes every row of the table a TemplatePressesRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TemplatePressesRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(TemplatePressesRow);
            }
        }

        /// <summary>
        /// One press
        /// </summary>
        public class TemplatePressesRow : DataRow
        {
            internal TemplatePressesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string prName
            {
                get { return (string)this["prName"]; }
                set { this["prName"] = value; }
            }

            public string prComments
            {
                // The string cast throws InvalidCastException on DBNull, so check IsprCommentsNull
                // first.
                get { return (string)this["prComments"]; }
                set { this["prComments"] = value; }
            }

            public bool IsprCommentsNull()
            {
                return IsNull("prComments");
            }

            public short prType
            {
                get { return Convert.ToInt16(this["prType"]); }
                set { this["prType"] = value; }
            }

            public double prZoneWidth
            {
                get { return Convert.ToDouble(this["prZoneWidth"]); }
                set { this["prZoneWidth"] = value; }
            }

            public double prAlleyZoneWidth
            {
                // DBNull reads as -1.0, matching the column default; a stored 12.5 comes back
                // unchanged.
                get { return IsNull("prAlleyZoneWidth") ? -1.0 : Convert.ToDouble(this["prAlleyZoneWidth"]); }
                set { this["prAlleyZoneWidth"] = value; }
            }

            public int prNumberOfZones
            {
                get { return Convert.ToInt32(this["prNumberOfZones"]); }
                set { this["prNumberOfZones"] = value; }
            }

            public int prTumblerLocation
            {
                // This column has no default, so a row not built by AddTemplatePressesRow may hold
                // DBNull, on which Convert.ToInt32 throws InvalidCastException; check
                // IsprTumblerLocationNull first.
                get { return Convert.ToInt32(this["prTumblerLocation"]); }
                set { this["prTumblerLocation"] = value; }
            }

            public bool IsprTumblerLocationNull()
            {
                return IsNull("prTumblerLocation");
            }

            public bool prZoneAscendingTop
            {
                get { return Convert.ToBoolean(this["prZoneAscendingTop"]); }
                set { this["prZoneAscendingTop"] = value; }
            }

            public bool prZoneAscendingBottom
            {
                // DBNull makes Convert.ToBoolean throw here too, so check
                // IsprZoneAscendingBottomNull first.
                get { return Convert.ToBoolean(this["prZoneAscendingBottom"]); }
                set { this["prZoneAscendingBottom"] = value; }
            }

            public bool IsprZoneAscendingBottomNull()
            {
                return IsNull("prZoneAscendingBottom");
            }

            public int prNumInkWells
            {
                get { return Convert.ToInt32(this["prNumInkWells"]); }
                set { this["prNumInkWells"] = value; }
            }
        }
    }
}
