/*
 * Defines a typed ADO.NET DataSet for the XML project (job template) file, with one row per
 * project. JobDataSet holds a single table, Job, built by JobDataTable, whose constructor declares
 * every column by name and type. Name is made the unique, non-null primary key that FindByName
 * searches on. The table overrides the DataTable row-factory hooks, so each row it creates or
 * loads is a JobRow. Every typed JobRow property routes through two private helpers: GetValue,
 * which throws StrongTypingException on DBNull and otherwise unboxes, and SetValue, which stores
 * null as DBNull. Callers therefore check a column with its IsXxxNull method before reading it.
 */
using System;
using System.Data;

namespace JobDataSchema
{
    /// <summary>
    /// Typed DataSet of the XML project (job template) file: one Job row per project, keyed by its name.
    /// Its schema is JobDataSet.xsd.
    /// </summary>
    public class JobDataSet : DataSet
    {
        /// <summary>
        /// Assigned to the dataset's Namespace in the constructor, so XML written from this dataset
        /// carries it as the namespace of its elements. A file read back needs the same namespace
        /// for its elements to map onto the Job table and its columns.
        /// </summary>
        public const string DataSetNamespace = "http://tempuri.org/JobDataSet.xsd";

        /// <summary>
        /// The table the constructor builds and adds. The Job property does not return this
        /// reference; it looks the table up in Tables by name each time.
        /// </summary>
        private readonly JobDataTable _tableJob;

        /// <summary>
        /// Builds an empty dataset that holds only the Job table and no rows. Loading a file or
        /// adding rows is left to the caller.
        /// </summary>
        public JobDataSet()
        {
            // DataSetName is used as the root element name when the dataset is written as XML, so
            // it must match the root element of files that are read back.
            DataSetName = "JobDataSet";
            // Set before the table is added, so the table, whose namespace defaults to the
            // dataset's, writes its rows in the same XML namespace.
            Namespace = DataSetNamespace;
            // The table must exist in Tables before anyone reads Job. The property finds it only
            // through Tables["Job"] and would return null otherwise.
            _tableJob = new JobDataTable();
            Tables.Add(_tableJob);
        }

        /// <summary>
        /// Returns the table named Job from Tables, cast to the typed table. The result is null if
        /// no table of that name is present, and the cast throws InvalidCastException if a table
        /// named Job is a plain DataTable rather than a JobDataTable.
        /// </summary>
        public JobDataTable Job
        {
            get { return (JobDataTable)Tables["Job"]; }
        }

        /// <summary>
        /// The Job table: one column per project value
        /// </summary>
        public class JobDataTable : DataTable
        {
            /// <summary>
            /// Declares all 199 columns of the Job table, in the order and with the types listed
            /// here. JobRow's properties pass these column names as strings. A column renamed here
            /// without changing its getter and setter makes that property throw ArgumentException
            /// the first time it is used.
            /// </summary>
            public JobDataTable()
                : base("Job")
            {
                // The only required column. The end of the constructor makes it non-null, unique
                // and the primary key, and FindByName looks projects up by it.
                Columns.Add("Name", typeof(string));
                Columns.Add("PressName", typeof(string));
                // First double column. Values assigned are held in the column's declared type,
                // which is why SheetLength can unbox the stored value straight to double.
                Columns.Add("SheetLength", typeof(double));
                // Front paper reflectance group: colour name, library name, palette OID and GUID,
                // all strings. Project keeps the same four values as separate string properties,
                // and the back group that follows has the same four parts.
                Columns.Add("PaperReflsColorName", typeof(string));
                Columns.Add("PaperReflsLibraryName", typeof(string));
                Columns.Add("PaperReflsPLPaletteOID", typeof(string));
                Columns.Add("PaperReflsPLGUID", typeof(string));
                Columns.Add("BackPaperReflsColorName", typeof(string));
                Columns.Add("BackPaperReflsLibraryName", typeof(string));
                Columns.Add("BackPaperReflsPLPaletteOID", typeof(string));
                Columns.Add("BackPaperReflsPLGUID", typeof(string));
                // Colour bar names for the top and bottom position of each side, four independent
                // string columns; any of them may be null.
                Columns.Add("FrontColorBarTop", typeof(string));
                Columns.Add("FrontColorBarBottom", typeof(string));
                Columns.Add("BackColorBarTop", typeof(string));
                Columns.Add("BackColorBarBottom", typeof(string));
                // Start of the top-side ink wells, called front in Project's comments. There are
                // sixteen groups of four string columns (colour name, library name, palette OID,
                // GUID), numbered Ink1 to Ink16. The count matches Project.MAX_INKS_PER_SIDE of
                // 16, giving 64 top columns.
                Columns.Add("TopColorNameInk1", typeof(string));
                Columns.Add("TopLibraryNameInk1", typeof(string));
                Columns.Add("TopPLPaletteOIDInk1", typeof(string));
                Columns.Add("TopPLGUIDInk1", typeof(string));
                Columns.Add("TopColorNameInk2", typeof(string));
                Columns.Add("TopLibraryNameInk2", typeof(string));
                Columns.Add("TopPLPaletteOIDInk2", typeof(string));
                Columns.Add("TopPLGUIDInk2", typeof(string));
                Columns.Add("TopColorNameInk3", typeof(string));
                Columns.Add("TopLibraryNameInk3", typeof(string));
                Columns.Add("TopPLPaletteOIDInk3", typeof(string));
                Columns.Add("TopPLGUIDInk3", typeof(string));
                Columns.Add("TopColorNameInk4", typeof(string));
                Columns.Add("TopLibraryNameInk4", typeof(string));
                Columns.Add("TopPLPaletteOIDInk4", typeof(string));
                Columns.Add("TopPLGUIDInk4", typeof(string));
                Columns.Add("TopColorNameInk5", typeof(string));
                Columns.Add("TopLibraryNameInk5", typeof(string));
                Columns.Add("TopPLPaletteOIDInk5", typeof(string));
                Columns.Add("TopPLGUIDInk5", typeof(string));
                Columns.Add("TopColorNameInk6", typeof(string));
                Columns.Add("TopLibraryNameInk6", typeof(string));
                Columns.Add("TopPLPaletteOIDInk6", typeof(string));
                Columns.Add("TopPLGUIDInk6", typeof(string));
                Columns.Add("TopColorNameInk7", typeof(string));
                Columns.Add("TopLibraryNameInk7", typeof(string));
                Columns.Add("TopPLPaletteOIDInk7", typeof(string));
                Columns.Add("TopPLGUIDInk7", typeof(string));
                Columns.Add("TopColorNameInk8", typeof(string));
                Columns.Add("TopLibraryNameInk8", typeof(string));
                Columns.Add("TopPLPaletteOIDInk8", typeof(string));
                Columns.Add("TopPLGUIDInk8", typeof(string));
                Columns.Add("TopColorNameInk9", typeof(string));
                Columns.Add("TopLibraryNameInk9", typeof(string));
                Columns.Add("TopPLPaletteOIDInk9", typeof(string));
                Columns.Add("TopPLGUIDInk9", typeof(string));
                Columns.Add("TopColorNameInk10", typeof(string));
                Columns.Add("TopLibraryNameInk10", typeof(string));
                Columns.Add("TopPLPaletteOIDInk10", typeof(string));
                Columns.Add("TopPLGUIDInk10", typeof(string));
                Columns.Add("TopColorNameInk11", typeof(string));
                Columns.Add("TopLibraryNameInk11", typeof(string));
                Columns.Add("TopPLPaletteOIDInk11", typeof(string));
                Columns.Add("TopPLGUIDInk11", typeof(string));
                Columns.Add("TopColorNameInk12", typeof(string));
                Columns.Add("TopLibraryNameInk12", typeof(string));
                Columns.Add("TopPLPaletteOIDInk12", typeof(string));
                Columns.Add("TopPLGUIDInk12", typeof(string));
                Columns.Add("TopColorNameInk13", typeof(string));
                Columns.Add("TopLibraryNameInk13", typeof(string));
                Columns.Add("TopPLPaletteOIDInk13", typeof(string));
                Columns.Add("TopPLGUIDInk13", typeof(string));
                Columns.Add("TopColorNameInk14", typeof(string));
                Columns.Add("TopLibraryNameInk14", typeof(string));
                Columns.Add("TopPLPaletteOIDInk14", typeof(string));
                Columns.Add("TopPLGUIDInk14", typeof(string));
                Columns.Add("TopColorNameInk15", typeof(string));
                Columns.Add("TopLibraryNameInk15", typeof(string));
                Columns.Add("TopPLPaletteOIDInk15", typeof(string));
                Columns.Add("TopPLGUIDInk15", typeof(string));
                Columns.Add("TopColorNameInk16", typeof(string));
                Columns.Add("TopLibraryNameInk16", typeof(string));
                Columns.Add("TopPLPaletteOIDInk16", typeof(string));
                Columns.Add("TopPLGUIDInk16", typeof(string));
                // Bottom-side ink wells, the back side in Project's terms. They are laid out
                // exactly like the top side, sixteen groups of four numbered Ink1 to Ink16, so the
                // table has 128 ink columns in all.
                Columns.Add("BottomColorNameInk1", typeof(string));
                Columns.Add("BottomLibraryNameInk1", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk1", typeof(string));
                Columns.Add("BottomPLGUIDInk1", typeof(string));
                Columns.Add("BottomColorNameInk2", typeof(string));
                Columns.Add("BottomLibraryNameInk2", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk2", typeof(string));
                Columns.Add("BottomPLGUIDInk2", typeof(string));
                Columns.Add("BottomColorNameInk3", typeof(string));
                Columns.Add("BottomLibraryNameInk3", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk3", typeof(string));
                Columns.Add("BottomPLGUIDInk3", typeof(string));
                Columns.Add("BottomColorNameInk4", typeof(string));
                Columns.Add("BottomLibraryNameInk4", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk4", typeof(string));
                Columns.Add("BottomPLGUIDInk4", typeof(string));
                Columns.Add("BottomColorNameInk5", typeof(string));
                Columns.Add("BottomLibraryNameInk5", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk5", typeof(string));
                Columns.Add("BottomPLGUIDInk5", typeof(string));
                Columns.Add("BottomColorNameInk6", typeof(string));
                Columns.Add("BottomLibraryNameInk6", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk6", typeof(string));
                Columns.Add("BottomPLGUIDInk6", typeof(string));
                Columns.Add("BottomColorNameInk7", typeof(string));
                Columns.Add("BottomLibraryNameInk7", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk7", typeof(string));
                Columns.Add("BottomPLGUIDInk7", typeof(string));
                Columns.Add("BottomColorNameInk8", typeof(string));
                Columns.Add("BottomLibraryNameInk8", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk8", typeof(string));
                Columns.Add("BottomPLGUIDInk8", typeof(string));
                Columns.Add("BottomColorNameInk9", typeof(string));
                Columns.Add("BottomLibraryNameInk9", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk9", typeof(string));
                Columns.Add("BottomPLGUIDInk9", typeof(string));
                Columns.Add("BottomColorNameInk10", typeof(string));
                Columns.Add("BottomLibraryNameInk10", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk10", typeof(string));
                Columns.Add("BottomPLGUIDInk10", typeof(string));
                Columns.Add("BottomColorNameInk11", typeof(string));
                Columns.Add("BottomLibraryNameInk11", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk11", typeof(string));
                Columns.Add("BottomPLGUIDInk11", typeof(string));
                Columns.Add("BottomColorNameInk12", typeof(string));
                Columns.Add("BottomLibraryNameInk12", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk12", typeof(string));
                Columns.Add("BottomPLGUIDInk12", typeof(string));
                Columns.Add("BottomColorNameInk13", typeof(string));
                Columns.Add("BottomLibraryNameInk13", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk13", typeof(string));
                Columns.Add("BottomPLGUIDInk13", typeof(string));
                Columns.Add("BottomColorNameInk14", typeof(string));
                Columns.Add("BottomLibraryNameInk14", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk14", typeof(string));
                Columns.Add("BottomPLGUIDInk14", typeof(string));
                Columns.Add("BottomColorNameInk15", typeof(string));
                Columns.Add("BottomLibraryNameInk15", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk15", typeof(string));
                Columns.Add("BottomPLGUIDInk15", typeof(string));
                Columns.Add("BottomColorNameInk16", typeof(string));
                Columns.Add("BottomLibraryNameInk16", typeof(string));
                Columns.Add("BottomPLPaletteOIDInk16", typeof(string));
                Columns.Add("BottomPLGUIDInk16", typeof(string));
                // Eighteen job tag columns, the same count as Project.MAX_TAGS. Project's
                // ArrStrTags setter always keeps at least that many slots. For example, five tags
                // give an array of 18 whose last 13 entries are null, so there is an entry for
                // every one of these columns.
                Columns.Add("JobTag1", typeof(string));
                Columns.Add("JobTag2", typeof(string));
                Columns.Add("JobTag3", typeof(string));
                Columns.Add("JobTag4", typeof(string));
                Columns.Add("JobTag5", typeof(string));
                Columns.Add("JobTag6", typeof(string));
                Columns.Add("JobTag7", typeof(string));
                Columns.Add("JobTag8", typeof(string));
                Columns.Add("JobTag9", typeof(string));
                Columns.Add("JobTag10", typeof(string));
                Columns.Add("JobTag11", typeof(string));
                Columns.Add("JobTag12", typeof(string));
                Columns.Add("JobTag13", typeof(string));
                Columns.Add("JobTag14", typeof(string));
                Columns.Add("JobTag15", typeof(string));
                Columns.Add("JobTag16", typeof(string));
                Columns.Add("JobTag17", typeof(string));
                Columns.Add("JobTag18", typeof(string));
                // Settings that Project holds as enumerations are stored here as int. The row's
                // getters give back plain numbers, which the caller has to cast to the matching
                // enum type.
                Columns.Add("FrontColorBarLocation", typeof(int));
                Columns.Add("BackColorBarLocation", typeof(int));
                Columns.Add("DensityStatus", typeof(int));
                Columns.Add("IlluminantObserver", typeof(int));
                Columns.Add("CalSpaceType", typeof(int));
                // Boolean switches. Like every column except Name they allow DBNull, so a file
                // that omits one leaves it null, and its getter throws until a value is set; there
                // is no implicit false.
                Columns.Add("ReStateAllSheetOnOK", typeof(bool));
                Columns.Add("UseDensityOnlyDuringMakeReady", typeof(bool));
                Columns.Add("AssumePaperBeforeFirstPatch", typeof(bool));
                Columns.Add("MinusPaper", typeof(bool));
                // Weighting factors for the CMC and CIE94 delta E formulas, stored as doubles.
                Columns.Add("LDeltaECMC", typeof(double));
                Columns.Add("CDeltaECMC", typeof(double));
                Columns.Add("LDeltaECIE94", typeof(double));
                Columns.Add("CDeltaECIE94", typeof(double));
                // Stored as int like the other enumeration settings above; Project keeps it in its
                // eVerbalColor field.
                Columns.Add("VerbalColorType", typeof(int));
                // Dot gain compensation and the wide tolerance factors of each side. Project
                // starts all three at 1.0, but a new row holds null in these columns until
                // something sets them.
                Columns.Add("CompensationFactorForDotGain", typeof(double));
                Columns.Add("FrontWideTolFactor", typeof(double));
                Columns.Add("BackWideTolFactor", typeof(double));
                // Profiling target and profiling options. The target is kept here by name, while
                // Project holds a numeric iProfilingTargetID.
                Columns.Add("ProfileTargetName", typeof(string));
                // sbyte columns hold values from -128 to 127. Setting a larger number converts it
                // to the column type and so fails rather than storing it.
                Columns.Add("ProfileOptionsBlackGenType", typeof(sbyte));
                Columns.Add("ProfileOptionsBlackCurveType", typeof(sbyte));
                Columns.Add("ProfileOptionsBlackGenAmount", typeof(int));
                Columns.Add("ProfileOptionsBlackInkMax", typeof(int));
                Columns.Add("ProfileOptionsRenderingIntent", typeof(sbyte));
                Columns.Add("ProfileOptionsTableResolution", typeof(int));
                Columns.Add("ProfileOptionsTotalInkMax", typeof(int));
                // Profiling environment settings: flags, a density range tolerance, a count, and
                // the file and folder names for measured data and profiles.
                Columns.Add("ProfileEnvDensityBtnDisabled", typeof(bool));
                Columns.Add("ProfileEnvDensityRangeTolerance", typeof(double));
                Columns.Add("ProfileEnvDensityRangeWarning", typeof(bool));
                Columns.Add("ProfileEnvDudFixReminder", typeof(bool));
                Columns.Add("ProfileEnvDudMaxNumber", typeof(int));
                Columns.Add("ProfileEnvDudShowViewer", typeof(bool));
                Columns.Add("ProfileEnvFileFormat", typeof(sbyte));
                // The getter, setter and null check for this column use exactly this spelling.
                // Code that builds column names, and the XML files that carry the column, must
                // match it letter for letter.
                Columns.Add("ProfileEnvMeasuedDataFileName", typeof(string));
                Columns.Add("ProfileEnvMeasuredDataFolderName", typeof(string));
                Columns.Add("ProfileEnvSaveMeasuredData", typeof(bool));
                Columns.Add("ProfileEnvSaveProfileFile", typeof(bool));
                Columns.Add("ProfileEnvProfileFolderName", typeof(string));
                Columns.Add("ProfileEnvProfileFileName", typeof(string));
                // A row with a null name is rejected with NoNullAllowedException when it is added,
                // or when the name is cleared on a row already in the table.
                Columns["Name"].AllowDBNull = false;
                // A second row with a name already in the table fails with ConstraintException. A
                // DataTable compares strings case-insensitively by default, so "Job A" and "job a"
                // also collide.
                Columns["Name"].Unique = true;
                // The primary key is what Rows.Find uses in FindByName. Without it, Find would
                // throw MissingPrimaryKeyException.
                PrimaryKey = new[] { Columns["Name"] };
            }

            /// <summary>
            /// Row at a position in Rows, cast to JobRow. A position outside 0 to Count - 1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public JobRow this[int iIndex]
            {
                get { return (JobRow)Rows[iIndex]; }
            }

            /// <summary>
            /// Creates a detached JobRow with this table's columns, all DBNull. It is not in the
            /// table until AddJobRow is called, and Name must be set before then because that
            /// column refuses null.
            /// </summary>
            public JobRow NewJobRow()
            {
                return (JobRow)NewRow();
            }

            /// <summary>
            /// Adding checks the constraints. A null Name or a name already present throws, and the
            /// row is then not added.
            /// </summary>
            public void AddJobRow(JobRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Removes the row from Rows outright rather than leaving it marked as deleted, so
            /// change tracking no longer lists it among the table's rows afterwards.
            /// </summary>
            public void RemoveJobRow(JobRow row)
            {
                Rows.Remove(row);
            }

            /// <returns>the row of the project of that name, null when there is none</returns>
            public JobRow FindByName(string strName)
            {
                // Searches the Name primary key. For example, with rows "A" and "B",
                // FindByName("A") returns row A and FindByName("C") returns null, which the cast
                // to JobRow leaves as null.
                return (JobRow)Rows.Find(new object[] { strName });
            }

            /// <summary>
            /// DataTable calls this when it makes a copy of itself, for example in Clone or Copy,
            /// so copies are JobDataTables too and keep the typed members.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new JobDataTable();
            }

            /// <summary>
            /// The table's row factory. NewRow and rows created while loading data come through
            /// here, which is why the casts to JobRow in NewJobRow and in the indexer succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new JobRow(builder);
            }

            /// <summary>
            /// Tells the table what type its rows have, so the row arrays it creates, such as the
            /// result of Select, are JobRow arrays and can be cast to JobRow[].
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(JobRow);
            }
        }

        /// <summary>
        /// A project row; reading a column that is null throws StrongTypingException, check IsXxxNull() first
        /// </summary>
        public class JobRow : DataRow
        {
            /// <summary>
            /// Internal, so code outside the assembly gets rows only from the table's
            /// NewRowFromBuilder, through NewJobRow or while loading data.
            /// </summary>
            internal JobRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Reader shared by every typed property. It reads the column by name, throws
            /// StrongTypingException when the value is DBNull, and otherwise unboxes it as T. On a
            /// row that has been deleted, the indexer throws before the null check is reached.
            /// </summary>
            private T GetValue<T>(string strColumn)
            {
                object oValue = this[strColumn];
                // DBNull is tested first because casting DBNull.Value to string or to a value type
                // would throw InvalidCastException without saying which column was empty. The
                // StrongTypingException message names the column instead.
                if (oValue == DBNull.Value)
                {
                    throw new StrongTypingException("The value for column '" + strColumn + "' in table 'Job' is DBNull.", null);
                }
                // Unboxing needs the exact stored type. A double column hands back a boxed double,
                // so GetValue<double> works but GetValue<int> on it would throw
                // InvalidCastException, which is why each property asks for the type its column
                // was declared with.
                return (T)oValue;
            }

            /// <summary>
            /// Writer shared by every typed property. It turns null into DBNull.Value so the row
            /// accepts it, and passes any other value to the row, whose column converts it to the
            /// declared type.
            /// </summary>
            private void SetValue(string strColumn, object oValue)
            {
                // Example: setting PressName to null stores DBNull, after which IsPressNameNull
                // returns true and reading PressName throws StrongTypingException. Value-type
                // properties can never pass null, so only the string columns can be cleared
                // through their setters.
                this[strColumn] = oValue ?? DBNull.Value;
            }

            /// <summary>
            /// Project name and primary key value. Setting it to null on a row that is in the table
            /// throws, because the column refuses DBNull.
            /// </summary>
            public string Name
            {
                get { return GetValue<string>("Name"); }
                set { SetValue("Name", value); }
            }

            /// <summary>
            /// Mainly of use for a row made by NewJobRow whose name has not yet been set.
            /// </summary>
            public bool IsNameNull()
            {
                return IsNull("Name");
            }

            /// <summary>
            /// String column. Like every string property below, it throws instead of returning null
            /// when the column is empty, so check IsPressNameNull first when the press may be
            /// unknown.
            /// </summary>
            public string PressName
            {
                get { return GetValue<string>("PressName"); }
                set { SetValue("PressName", value); }
            }

            public bool IsPressNameNull()
            {
                return IsNull("PressName");
            }

            /// <summary>
            /// The getter unboxes the stored double. Rows filled from XML arrive as text and are
            /// converted by the column on load, so they read back as doubles as well.
            /// </summary>
            public double SheetLength
            {
                get { return GetValue<double>("SheetLength"); }
                set { SetValue("SheetLength", value); }
            }

            /// <summary>
            /// A value-type property cannot show emptiness through its value, so this check is the
            /// only way to tell an unset sheet length from a stored 0.0.
            /// </summary>
            public bool IsSheetLengthNull()
            {
                return IsNull("SheetLength");
            }

            /// <summary>
            /// Front paper reflectance: four string properties, each with its own null check, so a
            /// colour name can be present while the library, palette OID or GUID is null.
            /// </summary>
            public string PaperReflsColorName
            {
                get { return GetValue<string>("PaperReflsColorName"); }
                set { SetValue("PaperReflsColorName", value); }
            }

            public bool IsPaperReflsColorNameNull()
            {
                return IsNull("PaperReflsColorName");
            }

            public string PaperReflsLibraryName
            {
                get { return GetValue<string>("PaperReflsLibraryName"); }
                set { SetValue("PaperReflsLibraryName", value); }
            }

            public bool IsPaperReflsLibraryNameNull()
            {
                return IsNull("PaperReflsLibraryName");
            }

            public string PaperReflsPLPaletteOID
            {
                get { return GetValue<string>("PaperReflsPLPaletteOID"); }
                set { SetValue("PaperReflsPLPaletteOID", value); }
            }

            public bool IsPaperReflsPLPaletteOIDNull()
            {
                return IsNull("PaperReflsPLPaletteOID");
            }

            public string PaperReflsPLGUID
            {
                get { return GetValue<string>("PaperReflsPLGUID"); }
                set { SetValue("PaperReflsPLGUID", value); }
            }

            public bool IsPaperReflsPLGUIDNull()
            {
                return IsNull("PaperReflsPLGUID");
            }

            /// <summary>
            /// Back paper reflectance, built the same way as the front group above; each value may
            /// be null independently.
            /// </summary>
            public string BackPaperReflsColorName
            {
                get { return GetValue<string>("BackPaperReflsColorName"); }
                set { SetValue("BackPaperReflsColorName", value); }
            }

            public bool IsBackPaperReflsColorNameNull()
            {
                return IsNull("BackPaperReflsColorName");
            }

            public string BackPaperReflsLibraryName
            {
                get { return GetValue<string>("BackPaperReflsLibraryName"); }
                set { SetValue("BackPaperReflsLibraryName", value); }
            }

            public bool IsBackPaperReflsLibraryNameNull()
            {
                return IsNull("BackPaperReflsLibraryName");
            }

            public string BackPaperReflsPLPaletteOID
            {
                get { return GetValue<string>("BackPaperReflsPLPaletteOID"); }
                set { SetValue("BackPaperReflsPLPaletteOID", value); }
            }

            public bool IsBackPaperReflsPLPaletteOIDNull()
            {
                return IsNull("BackPaperReflsPLPaletteOID");
            }

            public string BackPaperReflsPLGUID
            {
                get { return GetValue<string>("BackPaperReflsPLGUID"); }
                set { SetValue("BackPaperReflsPLGUID", value); }
            }

            public bool IsBackPaperReflsPLGUIDNull()
            {
                return IsNull("BackPaperReflsPLGUID");
            }

            /// <summary>
            /// Colour bar names for each side's top and bottom position; a side with only one bar
            /// leaves the other column null.
            /// </summary>
            public string FrontColorBarTop
            {
                get { return GetValue<string>("FrontColorBarTop"); }
                set { SetValue("FrontColorBarTop", value); }
            }

            public bool IsFrontColorBarTopNull()
            {
                return IsNull("FrontColorBarTop");
            }

            public string FrontColorBarBottom
            {
                get { return GetValue<string>("FrontColorBarBottom"); }
                set { SetValue("FrontColorBarBottom", value); }
            }

            public bool IsFrontColorBarBottomNull()
            {
                return IsNull("FrontColorBarBottom");
            }

            public string BackColorBarTop
            {
                get { return GetValue<string>("BackColorBarTop"); }
                set { SetValue("BackColorBarTop", value); }
            }

            public bool IsBackColorBarTopNull()
            {
                return IsNull("BackColorBarTop");
            }

            public string BackColorBarBottom
            {
                get { return GetValue<string>("BackColorBarBottom"); }
                set { SetValue("BackColorBarBottom", value); }
            }

            public bool IsBackColorBarBottomNull()
            {
                return IsNull("BackColorBarBottom");
            }

            /// <summary>
            /// Top ink well 1: colour name, library name, palette OID and GUID, each with its own
            /// null check. A well can therefore have a colour name without a library, or the
            /// reverse.
            /// </summary>
            public string TopColorNameInk1
            {
                get { return GetValue<string>("TopColorNameInk1"); }
                set { SetValue("TopColorNameInk1", value); }
            }

            public bool IsTopColorNameInk1Null()
            {
                return IsNull("TopColorNameInk1");
            }

            public string TopLibraryNameInk1
            {
                get { return GetValue<string>("TopLibraryNameInk1"); }
                set { SetValue("TopLibraryNameInk1", value); }
            }

            public bool IsTopLibraryNameInk1Null()
            {
                return IsNull("TopLibraryNameInk1");
            }

            public string TopPLPaletteOIDInk1
            {
                get { return GetValue<string>("TopPLPaletteOIDInk1"); }
                set { SetValue("TopPLPaletteOIDInk1", value); }
            }

            public bool IsTopPLPaletteOIDInk1Null()
            {
                return IsNull("TopPLPaletteOIDInk1");
            }

            public string TopPLGUIDInk1
            {
                get { return GetValue<string>("TopPLGUIDInk1"); }
                set { SetValue("TopPLGUIDInk1", value); }
            }

            public bool IsTopPLGUIDInk1Null()
            {
                return IsNull("TopPLGUIDInk1");
            }

            /// <summary>
            /// Top ink well 2. The properties of each well differ only in the numeric suffix of the
            /// column names they pass to GetValue and SetValue.
            /// </summary>
            public string TopColorNameInk2
            {
                get { return GetValue<string>("TopColorNameInk2"); }
                set { SetValue("TopColorNameInk2", value); }
            }

            public bool IsTopColorNameInk2Null()
            {
                return IsNull("TopColorNameInk2");
            }

            public string TopLibraryNameInk2
            {
                get { return GetValue<string>("TopLibraryNameInk2"); }
                set { SetValue("TopLibraryNameInk2", value); }
            }

            public bool IsTopLibraryNameInk2Null()
            {
                return IsNull("TopLibraryNameInk2");
            }

            public string TopPLPaletteOIDInk2
            {
                get { return GetValue<string>("TopPLPaletteOIDInk2"); }
                set { SetValue("TopPLPaletteOIDInk2", value); }
            }

            public bool IsTopPLPaletteOIDInk2Null()
            {
                return IsNull("TopPLPaletteOIDInk2");
            }

            public string TopPLGUIDInk2
            {
                get { return GetValue<string>("TopPLGUIDInk2"); }
                set { SetValue("TopPLGUIDInk2", value); }
            }

            public bool IsTopPLGUIDInk2Null()
            {
                return IsNull("TopPLGUIDInk2");
            }

            /// <summary>
            /// Top ink well 3. The typed row has no member that takes a well number, so code that
            /// loops over wells has to build names such as TopColorNameInk3 and use the untyped
            /// indexer, which skips the DBNull check.
            /// </summary>
            public string TopColorNameInk3
            {
                get { return GetValue<string>("TopColorNameInk3"); }
                set { SetValue("TopColorNameInk3", value); }
            }

            public bool IsTopColorNameInk3Null()
            {
                return IsNull("TopColorNameInk3");
            }

            public string TopLibraryNameInk3
            {
                get { return GetValue<string>("TopLibraryNameInk3"); }
                set { SetValue("TopLibraryNameInk3", value); }
            }

            public bool IsTopLibraryNameInk3Null()
            {
                return IsNull("TopLibraryNameInk3");
            }

            public string TopPLPaletteOIDInk3
            {
                get { return GetValue<string>("TopPLPaletteOIDInk3"); }
                set { SetValue("TopPLPaletteOIDInk3", value); }
            }

            public bool IsTopPLPaletteOIDInk3Null()
            {
                return IsNull("TopPLPaletteOIDInk3");
            }

            public string TopPLGUIDInk3
            {
                get { return GetValue<string>("TopPLGUIDInk3"); }
                set { SetValue("TopPLGUIDInk3", value); }
            }

            public bool IsTopPLGUIDInk3Null()
            {
                return IsNull("TopPLGUIDInk3");
            }

            /// <summary>
            /// Top ink well 4. The palette OID and GUID are plain strings here, and nothing checks
            /// their format when they are set.
            /// </summary>
            public string TopColorNameInk4
            {
                get { return GetValue<string>("TopColorNameInk4"); }
                set { SetValue("TopColorNameInk4", value); }
            }

            public bool IsTopColorNameInk4Null()
            {
                return IsNull("TopColorNameInk4");
            }

            public string TopLibraryNameInk4
            {
                get { return GetValue<string>("TopLibraryNameInk4"); }
                set { SetValue("TopLibraryNameInk4", value); }
            }

            public bool IsTopLibraryNameInk4Null()
            {
                return IsNull("TopLibraryNameInk4");
            }

            public string TopPLPaletteOIDInk4
            {
                get { return GetValue<string>("TopPLPaletteOIDInk4"); }
                set { SetValue("TopPLPaletteOIDInk4", value); }
            }

            public bool IsTopPLPaletteOIDInk4Null()
            {
                return IsNull("TopPLPaletteOIDInk4");
            }

            public string TopPLGUIDInk4
            {
                get { return GetValue<string>("TopPLGUIDInk4"); }
                set { SetValue("TopPLGUIDInk4", value); }
            }

            public bool IsTopPLGUIDInk4Null()
            {
                return IsNull("TopPLGUIDInk4");
            }

            /// <summary>
            /// Top ink well 5. A well whose colour name was never set reports true from
            /// IsTopColorNameInk5Null, and reading the name then throws.
            /// </summary>
            public string TopColorNameInk5
            {
                get { return GetValue<string>("TopColorNameInk5"); }
                set { SetValue("TopColorNameInk5", value); }
            }

            public bool IsTopColorNameInk5Null()
            {
                return IsNull("TopColorNameInk5");
            }

            public string TopLibraryNameInk5
            {
                get { return GetValue<string>("TopLibraryNameInk5"); }
                set { SetValue("TopLibraryNameInk5", value); }
            }

            public bool IsTopLibraryNameInk5Null()
            {
                return IsNull("TopLibraryNameInk5");
            }

            public string TopPLPaletteOIDInk5
            {
                get { return GetValue<string>("TopPLPaletteOIDInk5"); }
                set { SetValue("TopPLPaletteOIDInk5", value); }
            }

            public bool IsTopPLPaletteOIDInk5Null()
            {
                return IsNull("TopPLPaletteOIDInk5");
            }

            public string TopPLGUIDInk5
            {
                get { return GetValue<string>("TopPLGUIDInk5"); }
                set { SetValue("TopPLGUIDInk5", value); }
            }

            public bool IsTopPLGUIDInk5Null()
            {
                return IsNull("TopPLGUIDInk5");
            }

            /// <summary>
            /// Top ink well 6, with the same four properties and null checks as the wells before
            /// it.
            /// </summary>
            public string TopColorNameInk6
            {
                get { return GetValue<string>("TopColorNameInk6"); }
                set { SetValue("TopColorNameInk6", value); }
            }

            public bool IsTopColorNameInk6Null()
            {
                return IsNull("TopColorNameInk6");
            }

            public string TopLibraryNameInk6
            {
                get { return GetValue<string>("TopLibraryNameInk6"); }
                set { SetValue("TopLibraryNameInk6", value); }
            }

            public bool IsTopLibraryNameInk6Null()
            {
                return IsNull("TopLibraryNameInk6");
            }

            public string TopPLPaletteOIDInk6
            {
                get { return GetValue<string>("TopPLPaletteOIDInk6"); }
                set { SetValue("TopPLPaletteOIDInk6", value); }
            }

            public bool IsTopPLPaletteOIDInk6Null()
            {
                return IsNull("TopPLPaletteOIDInk6");
            }

            public string TopPLGUIDInk6
            {
                get { return GetValue<string>("TopPLGUIDInk6"); }
                set { SetValue("TopPLGUIDInk6", value); }
            }

            public bool IsTopPLGUIDInk6Null()
            {
                return IsNull("TopPLGUIDInk6");
            }

            /// <summary>
            /// Top ink well 7. Setting one property of a well leaves the other three as they were;
            /// nothing clears or fills the rest of the well.
            /// </summary>
            public string TopColorNameInk7
            {
                get { return GetValue<string>("TopColorNameInk7"); }
                set { SetValue("TopColorNameInk7", value); }
            }

            public bool IsTopColorNameInk7Null()
            {
                return IsNull("TopColorNameInk7");
            }

            public string TopLibraryNameInk7
            {
                get { return GetValue<string>("TopLibraryNameInk7"); }
                set { SetValue("TopLibraryNameInk7", value); }
            }

            public bool IsTopLibraryNameInk7Null()
            {
                return IsNull("TopLibraryNameInk7");
            }

            public string TopPLPaletteOIDInk7
            {
                get { return GetValue<string>("TopPLPaletteOIDInk7"); }
                set { SetValue("TopPLPaletteOIDInk7", value); }
            }

            public bool IsTopPLPaletteOIDInk7Null()
            {
                return IsNull("TopPLPaletteOIDInk7");
            }

            public string TopPLGUIDInk7
            {
                get { return GetValue<string>("TopPLGUIDInk7"); }
                set { SetValue("TopPLGUIDInk7", value); }
            }

            public bool IsTopPLGUIDInk7Null()
            {
                return IsNull("TopPLGUIDInk7");
            }

            /// <summary>
            /// Top ink well 8, the halfway point of the sixteen top wells.
            /// </summary>
            public string TopColorNameInk8
            {
                get { return GetValue<string>("TopColorNameInk8"); }
                set { SetValue("TopColorNameInk8", value); }
            }

            public bool IsTopColorNameInk8Null()
            {
                return IsNull("TopColorNameInk8");
            }

            public string TopLibraryNameInk8
            {
                get { return GetValue<string>("TopLibraryNameInk8"); }
                set { SetValue("TopLibraryNameInk8", value); }
            }

            public bool IsTopLibraryNameInk8Null()
            {
                return IsNull("TopLibraryNameInk8");
            }

            public string TopPLPaletteOIDInk8
            {
                get { return GetValue<string>("TopPLPaletteOIDInk8"); }
                set { SetValue("TopPLPaletteOIDInk8", value); }
            }

            public bool IsTopPLPaletteOIDInk8Null()
            {
                return IsNull("TopPLPaletteOIDInk8");
            }

            public string TopPLGUIDInk8
            {
                get { return GetValue<string>("TopPLGUIDInk8"); }
                set { SetValue("TopPLGUIDInk8", value); }
            }

            public bool IsTopPLGUIDInk8Null()
            {
                return IsNull("TopPLGUIDInk8");
            }

            /// <summary>
            /// Top ink well 9. Numbering starts at 1, so well 9 is the ninth slot, index 8 when
            /// counted from zero as Project's arrays are.
            /// </summary>
            public string TopColorNameInk9
            {
                get { return GetValue<string>("TopColorNameInk9"); }
                set { SetValue("TopColorNameInk9", value); }
            }

            public bool IsTopColorNameInk9Null()
            {
                return IsNull("TopColorNameInk9");
            }

            public string TopLibraryNameInk9
            {
                get { return GetValue<string>("TopLibraryNameInk9"); }
                set { SetValue("TopLibraryNameInk9", value); }
            }

            public bool IsTopLibraryNameInk9Null()
            {
                return IsNull("TopLibraryNameInk9");
            }

            public string TopPLPaletteOIDInk9
            {
                get { return GetValue<string>("TopPLPaletteOIDInk9"); }
                set { SetValue("TopPLPaletteOIDInk9", value); }
            }

            public bool IsTopPLPaletteOIDInk9Null()
            {
                return IsNull("TopPLPaletteOIDInk9");
            }

            public string TopPLGUIDInk9
            {
                get { return GetValue<string>("TopPLGUIDInk9"); }
                set { SetValue("TopPLGUIDInk9", value); }
            }

            public bool IsTopPLGUIDInk9Null()
            {
                return IsNull("TopPLGUIDInk9");
            }

            /// <summary>
            /// Top ink well 10. Built column names must match in full, since "TopColorNameInk1" is
            /// also a prefix of "TopColorNameInk10" to "TopColorNameInk16".
            /// </summary>
            public string TopColorNameInk10
            {
                get { return GetValue<string>("TopColorNameInk10"); }
                set { SetValue("TopColorNameInk10", value); }
            }

            public bool IsTopColorNameInk10Null()
            {
                return IsNull("TopColorNameInk10");
            }

            public string TopLibraryNameInk10
            {
                get { return GetValue<string>("TopLibraryNameInk10"); }
                set { SetValue("TopLibraryNameInk10", value); }
            }

            public bool IsTopLibraryNameInk10Null()
            {
                return IsNull("TopLibraryNameInk10");
            }

            public string TopPLPaletteOIDInk10
            {
                get { return GetValue<string>("TopPLPaletteOIDInk10"); }
                set { SetValue("TopPLPaletteOIDInk10", value); }
            }

            public bool IsTopPLPaletteOIDInk10Null()
            {
                return IsNull("TopPLPaletteOIDInk10");
            }

            public string TopPLGUIDInk10
            {
                get { return GetValue<string>("TopPLGUIDInk10"); }
                set { SetValue("TopPLGUIDInk10", value); }
            }

            public bool IsTopPLGUIDInk10Null()
            {
                return IsNull("TopPLGUIDInk10");
            }

            /// <summary>
            /// Top ink well 11, laid out like the earlier wells.
            /// </summary>
            public string TopColorNameInk11
            {
                get { return GetValue<string>("TopColorNameInk11"); }
                set { SetValue("TopColorNameInk11", value); }
            }

            public bool IsTopColorNameInk11Null()
            {
                return IsNull("TopColorNameInk11");
            }

            public string TopLibraryNameInk11
            {
                get { return GetValue<string>("TopLibraryNameInk11"); }
                set { SetValue("TopLibraryNameInk11", value); }
            }

            public bool IsTopLibraryNameInk11Null()
            {
                return IsNull("TopLibraryNameInk11");
            }

            public string TopPLPaletteOIDInk11
            {
                get { return GetValue<string>("TopPLPaletteOIDInk11"); }
                set { SetValue("TopPLPaletteOIDInk11", value); }
            }

            public bool IsTopPLPaletteOIDInk11Null()
            {
                return IsNull("TopPLPaletteOIDInk11");
            }

            public string TopPLGUIDInk11
            {
                get { return GetValue<string>("TopPLGUIDInk11"); }
                set { SetValue("TopPLGUIDInk11", value); }
            }

            public bool IsTopPLGUIDInk11Null()
            {
                return IsNull("TopPLGUIDInk11");
            }

            /// <summary>
            /// Top ink well 12; every value may be null independently of the others in the well.
            /// </summary>
            public string TopColorNameInk12
            {
                get { return GetValue<string>("TopColorNameInk12"); }
                set { SetValue("TopColorNameInk12", value); }
            }

            public bool IsTopColorNameInk12Null()
            {
                return IsNull("TopColorNameInk12");
            }

            public string TopLibraryNameInk12
            {
                get { return GetValue<string>("TopLibraryNameInk12"); }
                set { SetValue("TopLibraryNameInk12", value); }
            }

            public bool IsTopLibraryNameInk12Null()
            {
                return IsNull("TopLibraryNameInk12");
            }

            public string TopPLPaletteOIDInk12
            {
                get { return GetValue<string>("TopPLPaletteOIDInk12"); }
                set { SetValue("TopPLPaletteOIDInk12", value); }
            }

            public bool IsTopPLPaletteOIDInk12Null()
            {
                return IsNull("TopPLPaletteOIDInk12");
            }

            public string TopPLGUIDInk12
            {
                get { return GetValue<string>("TopPLGUIDInk12"); }
                set { SetValue("TopPLGUIDInk12", value); }
            }

            public bool IsTopPLGUIDInk12Null()
            {
                return IsNull("TopPLGUIDInk12");
            }

            /// <summary>
            /// Top ink well 13, same four string columns with their null checks.
            /// </summary>
            public string TopColorNameInk13
            {
                get { return GetValue<string>("TopColorNameInk13"); }
                set { SetValue("TopColorNameInk13", value); }
            }

            public bool IsTopColorNameInk13Null()
            {
                return IsNull("TopColorNameInk13");
            }

            public string TopLibraryNameInk13
            {
                get { return GetValue<string>("TopLibraryNameInk13"); }
                set { SetValue("TopLibraryNameInk13", value); }
            }

            public bool IsTopLibraryNameInk13Null()
            {
                return IsNull("TopLibraryNameInk13");
            }

            public string TopPLPaletteOIDInk13
            {
                get { return GetValue<string>("TopPLPaletteOIDInk13"); }
                set { SetValue("TopPLPaletteOIDInk13", value); }
            }

            public bool IsTopPLPaletteOIDInk13Null()
            {
                return IsNull("TopPLPaletteOIDInk13");
            }

            public string TopPLGUIDInk13
            {
                get { return GetValue<string>("TopPLGUIDInk13"); }
                set { SetValue("TopPLGUIDInk13", value); }
            }

            public bool IsTopPLGUIDInk13Null()
            {
                return IsNull("TopPLGUIDInk13");
            }

            /// <summary>
            /// Top ink well 14, same layout.
            /// </summary>
            public string TopColorNameInk14
            {
                get { return GetValue<string>("TopColorNameInk14"); }
                set { SetValue("TopColorNameInk14", value); }
            }

            public bool IsTopColorNameInk14Null()
            {
                return IsNull("TopColorNameInk14");
            }

            public string TopLibraryNameInk14
            {
                get { return GetValue<string>("TopLibraryNameInk14"); }
                set { SetValue("TopLibraryNameInk14", value); }
            }

            public bool IsTopLibraryNameInk14Null()
            {
                return IsNull("TopLibraryNameInk14");
            }

            public string TopPLPaletteOIDInk14
            {
                get { return GetValue<string>("TopPLPaletteOIDInk14"); }
                set { SetValue("TopPLPaletteOIDInk14", value); }
            }

            public bool IsTopPLPaletteOIDInk14Null()
            {
                return IsNull("TopPLPaletteOIDInk14");
            }

            public string TopPLGUIDInk14
            {
                get { return GetValue<string>("TopPLGUIDInk14"); }
                set { SetValue("TopPLGUIDInk14", value); }
            }

            public bool IsTopPLGUIDInk14Null()
            {
                return IsNull("TopPLGUIDInk14");
            }

            /// <summary>
            /// Top ink well 15, same layout.
            /// </summary>
            public string TopColorNameInk15
            {
                get { return GetValue<string>("TopColorNameInk15"); }
                set { SetValue("TopColorNameInk15", value); }
            }

            public bool IsTopColorNameInk15Null()
            {
                return IsNull("TopColorNameInk15");
            }

            public string TopLibraryNameInk15
            {
                get { return GetValue<string>("TopLibraryNameInk15"); }
                set { SetValue("TopLibraryNameInk15", value); }
            }

            public bool IsTopLibraryNameInk15Null()
            {
                return IsNull("TopLibraryNameInk15");
            }

            public string TopPLPaletteOIDInk15
            {
                get { return GetValue<string>("TopPLPaletteOIDInk15"); }
                set { SetValue("TopPLPaletteOIDInk15", value); }
            }

            public bool IsTopPLPaletteOIDInk15Null()
            {
                return IsNull("TopPLPaletteOIDInk15");
            }

            public string TopPLGUIDInk15
            {
                get { return GetValue<string>("TopPLGUIDInk15"); }
                set { SetValue("TopPLGUIDInk15", value); }
            }

            public bool IsTopPLGUIDInk15Null()
            {
                return IsNull("TopPLGUIDInk15");
            }

            /// <summary>
            /// Top ink well 16, the last top well, matching Project.MAX_INKS_PER_SIDE of 16; there
            /// is no column for a seventeenth.
            /// </summary>
            public string TopColorNameInk16
            {
                get { return GetValue<string>("TopColorNameInk16"); }
                set { SetValue("TopColorNameInk16", value); }
            }

            public bool IsTopColorNameInk16Null()
            {
                return IsNull("TopColorNameInk16");
            }

            public string TopLibraryNameInk16
            {
                get { return GetValue<string>("TopLibraryNameInk16"); }
                set { SetValue("TopLibraryNameInk16", value); }
            }

            public bool IsTopLibraryNameInk16Null()
            {
                return IsNull("TopLibraryNameInk16");
            }

            public string TopPLPaletteOIDInk16
            {
                get { return GetValue<string>("TopPLPaletteOIDInk16"); }
                set { SetValue("TopPLPaletteOIDInk16", value); }
            }

            public bool IsTopPLPaletteOIDInk16Null()
            {
                return IsNull("TopPLPaletteOIDInk16");
            }

            public string TopPLGUIDInk16
            {
                get { return GetValue<string>("TopPLGUIDInk16"); }
                set { SetValue("TopPLGUIDInk16", value); }
            }

            public bool IsTopPLGUIDInk16Null()
            {
                return IsNull("TopPLGUIDInk16");
            }

            /// <summary>
            /// Bottom ink well 1, the back side in Project's terms. The sixteen bottom wells mirror
            /// the top ones column for column, with Bottom in place of Top in each name.
            /// </summary>
            public string BottomColorNameInk1
            {
                get { return GetValue<string>("BottomColorNameInk1"); }
                set { SetValue("BottomColorNameInk1", value); }
            }

            public bool IsBottomColorNameInk1Null()
            {
                return IsNull("BottomColorNameInk1");
            }

            public string BottomLibraryNameInk1
            {
                get { return GetValue<string>("BottomLibraryNameInk1"); }
                set { SetValue("BottomLibraryNameInk1", value); }
            }

            public bool IsBottomLibraryNameInk1Null()
            {
                return IsNull("BottomLibraryNameInk1");
            }

            public string BottomPLPaletteOIDInk1
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk1"); }
                set { SetValue("BottomPLPaletteOIDInk1", value); }
            }

            public bool IsBottomPLPaletteOIDInk1Null()
            {
                return IsNull("BottomPLPaletteOIDInk1");
            }

            public string BottomPLGUIDInk1
            {
                get { return GetValue<string>("BottomPLGUIDInk1"); }
                set { SetValue("BottomPLGUIDInk1", value); }
            }

            public bool IsBottomPLGUIDInk1Null()
            {
                return IsNull("BottomPLGUIDInk1");
            }

            /// <summary>
            /// Bottom ink well 2, the same four properties as bottom well 1.
            /// </summary>
            public string BottomColorNameInk2
            {
                get { return GetValue<string>("BottomColorNameInk2"); }
                set { SetValue("BottomColorNameInk2", value); }
            }

            public bool IsBottomColorNameInk2Null()
            {
                return IsNull("BottomColorNameInk2");
            }

            public string BottomLibraryNameInk2
            {
                get { return GetValue<string>("BottomLibraryNameInk2"); }
                set { SetValue("BottomLibraryNameInk2", value); }
            }

            public bool IsBottomLibraryNameInk2Null()
            {
                return IsNull("BottomLibraryNameInk2");
            }

            public string BottomPLPaletteOIDInk2
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk2"); }
                set { SetValue("BottomPLPaletteOIDInk2", value); }
            }

            public bool IsBottomPLPaletteOIDInk2Null()
            {
                return IsNull("BottomPLPaletteOIDInk2");
            }

            public string BottomPLGUIDInk2
            {
                get { return GetValue<string>("BottomPLGUIDInk2"); }
                set { SetValue("BottomPLGUIDInk2", value); }
            }

            public bool IsBottomPLGUIDInk2Null()
            {
                return IsNull("BottomPLGUIDInk2");
            }

            /// <summary>
            /// Bottom ink well 3. As on the top side, looping over wells means building names such
            /// as BottomColorNameInk3 for the untyped indexer.
            /// </summary>
            public string BottomColorNameInk3
            {
                get { return GetValue<string>("BottomColorNameInk3"); }
                set { SetValue("BottomColorNameInk3", value); }
            }

            public bool IsBottomColorNameInk3Null()
            {
                return IsNull("BottomColorNameInk3");
            }

            public string BottomLibraryNameInk3
            {
                get { return GetValue<string>("BottomLibraryNameInk3"); }
                set { SetValue("BottomLibraryNameInk3", value); }
            }

            public bool IsBottomLibraryNameInk3Null()
            {
                return IsNull("BottomLibraryNameInk3");
            }

            public string BottomPLPaletteOIDInk3
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk3"); }
                set { SetValue("BottomPLPaletteOIDInk3", value); }
            }

            public bool IsBottomPLPaletteOIDInk3Null()
            {
                return IsNull("BottomPLPaletteOIDInk3");
            }

            public string BottomPLGUIDInk3
            {
                get { return GetValue<string>("BottomPLGUIDInk3"); }
                set { SetValue("BottomPLGUIDInk3", value); }
            }

            public bool IsBottomPLGUIDInk3Null()
            {
                return IsNull("BottomPLGUIDInk3");
            }

            /// <summary>
            /// Bottom ink well 4; colour name, library, palette OID and GUID may each be null.
            /// </summary>
            public string BottomColorNameInk4
            {
                get { return GetValue<string>("BottomColorNameInk4"); }
                set { SetValue("BottomColorNameInk4", value); }
            }

            public bool IsBottomColorNameInk4Null()
            {
                return IsNull("BottomColorNameInk4");
            }

            public string BottomLibraryNameInk4
            {
                get { return GetValue<string>("BottomLibraryNameInk4"); }
                set { SetValue("BottomLibraryNameInk4", value); }
            }

            public bool IsBottomLibraryNameInk4Null()
            {
                return IsNull("BottomLibraryNameInk4");
            }

            public string BottomPLPaletteOIDInk4
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk4"); }
                set { SetValue("BottomPLPaletteOIDInk4", value); }
            }

            public bool IsBottomPLPaletteOIDInk4Null()
            {
                return IsNull("BottomPLPaletteOIDInk4");
            }

            public string BottomPLGUIDInk4
            {
                get { return GetValue<string>("BottomPLGUIDInk4"); }
                set { SetValue("BottomPLGUIDInk4", value); }
            }

            public bool IsBottomPLGUIDInk4Null()
            {
                return IsNull("BottomPLGUIDInk4");
            }

            /// <summary>
            /// Bottom ink well 5, same layout.
            /// </summary>
            public string BottomColorNameInk5
            {
                get { return GetValue<string>("BottomColorNameInk5"); }
                set { SetValue("BottomColorNameInk5", value); }
            }

            public bool IsBottomColorNameInk5Null()
            {
                return IsNull("BottomColorNameInk5");
            }

            public string BottomLibraryNameInk5
            {
                get { return GetValue<string>("BottomLibraryNameInk5"); }
                set { SetValue("BottomLibraryNameInk5", value); }
            }

            public bool IsBottomLibraryNameInk5Null()
            {
                return IsNull("BottomLibraryNameInk5");
            }

            public string BottomPLPaletteOIDInk5
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk5"); }
                set { SetValue("BottomPLPaletteOIDInk5", value); }
            }

            public bool IsBottomPLPaletteOIDInk5Null()
            {
                return IsNull("BottomPLPaletteOIDInk5");
            }

            public string BottomPLGUIDInk5
            {
                get { return GetValue<string>("BottomPLGUIDInk5"); }
                set { SetValue("BottomPLGUIDInk5", value); }
            }

            public bool IsBottomPLGUIDInk5Null()
            {
                return IsNull("BottomPLGUIDInk5");
            }

            /// <summary>
            /// Bottom ink well 6, same layout.
            /// </summary>
            public string BottomColorNameInk6
            {
                get { return GetValue<string>("BottomColorNameInk6"); }
                set { SetValue("BottomColorNameInk6", value); }
            }

            public bool IsBottomColorNameInk6Null()
            {
                return IsNull("BottomColorNameInk6");
            }

            public string BottomLibraryNameInk6
            {
                get { return GetValue<string>("BottomLibraryNameInk6"); }
                set { SetValue("BottomLibraryNameInk6", value); }
            }

            public bool IsBottomLibraryNameInk6Null()
            {
                return IsNull("BottomLibraryNameInk6");
            }

            public string BottomPLPaletteOIDInk6
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk6"); }
                set { SetValue("BottomPLPaletteOIDInk6", value); }
            }

            public bool IsBottomPLPaletteOIDInk6Null()
            {
                return IsNull("BottomPLPaletteOIDInk6");
            }

            public string BottomPLGUIDInk6
            {
                get { return GetValue<string>("BottomPLGUIDInk6"); }
                set { SetValue("BottomPLGUIDInk6", value); }
            }

            public bool IsBottomPLGUIDInk6Null()
            {
                return IsNull("BottomPLGUIDInk6");
            }

            /// <summary>
            /// Bottom ink well 7, same layout.
            /// </summary>
            public string BottomColorNameInk7
            {
                get { return GetValue<string>("BottomColorNameInk7"); }
                set { SetValue("BottomColorNameInk7", value); }
            }

            public bool IsBottomColorNameInk7Null()
            {
                return IsNull("BottomColorNameInk7");
            }

            public string BottomLibraryNameInk7
            {
                get { return GetValue<string>("BottomLibraryNameInk7"); }
                set { SetValue("BottomLibraryNameInk7", value); }
            }

            public bool IsBottomLibraryNameInk7Null()
            {
                return IsNull("BottomLibraryNameInk7");
            }

            public string BottomPLPaletteOIDInk7
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk7"); }
                set { SetValue("BottomPLPaletteOIDInk7", value); }
            }

            public bool IsBottomPLPaletteOIDInk7Null()
            {
                return IsNull("BottomPLPaletteOIDInk7");
            }

            public string BottomPLGUIDInk7
            {
                get { return GetValue<string>("BottomPLGUIDInk7"); }
                set { SetValue("BottomPLGUIDInk7", value); }
            }

            public bool IsBottomPLGUIDInk7Null()
            {
                return IsNull("BottomPLGUIDInk7");
            }

            /// <summary>
            /// Bottom ink well 8, the halfway point of the bottom side.
            /// </summary>
            public string BottomColorNameInk8
            {
                get { return GetValue<string>("BottomColorNameInk8"); }
                set { SetValue("BottomColorNameInk8", value); }
            }

            public bool IsBottomColorNameInk8Null()
            {
                return IsNull("BottomColorNameInk8");
            }

            public string BottomLibraryNameInk8
            {
                get { return GetValue<string>("BottomLibraryNameInk8"); }
                set { SetValue("BottomLibraryNameInk8", value); }
            }

            public bool IsBottomLibraryNameInk8Null()
            {
                return IsNull("BottomLibraryNameInk8");
            }

            public string BottomPLPaletteOIDInk8
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk8"); }
                set { SetValue("BottomPLPaletteOIDInk8", value); }
            }

            public bool IsBottomPLPaletteOIDInk8Null()
            {
                return IsNull("BottomPLPaletteOIDInk8");
            }

            public string BottomPLGUIDInk8
            {
                get { return GetValue<string>("BottomPLGUIDInk8"); }
                set { SetValue("BottomPLGUIDInk8", value); }
            }

            public bool IsBottomPLGUIDInk8Null()
            {
                return IsNull("BottomPLGUIDInk8");
            }

            /// <summary>
            /// Bottom ink well 9, the ninth slot, index 8 when counted from zero.
            /// </summary>
            public string BottomColorNameInk9
            {
                get { return GetValue<string>("BottomColorNameInk9"); }
                set { SetValue("BottomColorNameInk9", value); }
            }

            public bool IsBottomColorNameInk9Null()
            {
                return IsNull("BottomColorNameInk9");
            }

            public string BottomLibraryNameInk9
            {
                get { return GetValue<string>("BottomLibraryNameInk9"); }
                set { SetValue("BottomLibraryNameInk9", value); }
            }

            public bool IsBottomLibraryNameInk9Null()
            {
                return IsNull("BottomLibraryNameInk9");
            }

            public string BottomPLPaletteOIDInk9
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk9"); }
                set { SetValue("BottomPLPaletteOIDInk9", value); }
            }

            public bool IsBottomPLPaletteOIDInk9Null()
            {
                return IsNull("BottomPLPaletteOIDInk9");
            }

            public string BottomPLGUIDInk9
            {
                get { return GetValue<string>("BottomPLGUIDInk9"); }
                set { SetValue("BottomPLGUIDInk9", value); }
            }

            public bool IsBottomPLGUIDInk9Null()
            {
                return IsNull("BottomPLGUIDInk9");
            }

            /// <summary>
            /// Bottom ink well 10; built names must match in full, as on the top side.
            /// </summary>
            public string BottomColorNameInk10
            {
                get { return GetValue<string>("BottomColorNameInk10"); }
                set { SetValue("BottomColorNameInk10", value); }
            }

            public bool IsBottomColorNameInk10Null()
            {
                return IsNull("BottomColorNameInk10");
            }

            public string BottomLibraryNameInk10
            {
                get { return GetValue<string>("BottomLibraryNameInk10"); }
                set { SetValue("BottomLibraryNameInk10", value); }
            }

            public bool IsBottomLibraryNameInk10Null()
            {
                return IsNull("BottomLibraryNameInk10");
            }

            public string BottomPLPaletteOIDInk10
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk10"); }
                set { SetValue("BottomPLPaletteOIDInk10", value); }
            }

            public bool IsBottomPLPaletteOIDInk10Null()
            {
                return IsNull("BottomPLPaletteOIDInk10");
            }

            public string BottomPLGUIDInk10
            {
                get { return GetValue<string>("BottomPLGUIDInk10"); }
                set { SetValue("BottomPLGUIDInk10", value); }
            }

            public bool IsBottomPLGUIDInk10Null()
            {
                return IsNull("BottomPLGUIDInk10");
            }

            /// <summary>
            /// Bottom ink well 11, same layout.
            /// </summary>
            public string BottomColorNameInk11
            {
                get { return GetValue<string>("BottomColorNameInk11"); }
                set { SetValue("BottomColorNameInk11", value); }
            }

            public bool IsBottomColorNameInk11Null()
            {
                return IsNull("BottomColorNameInk11");
            }

            public string BottomLibraryNameInk11
            {
                get { return GetValue<string>("BottomLibraryNameInk11"); }
                set { SetValue("BottomLibraryNameInk11", value); }
            }

            public bool IsBottomLibraryNameInk11Null()
            {
                return IsNull("BottomLibraryNameInk11");
            }

            public string BottomPLPaletteOIDInk11
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk11"); }
                set { SetValue("BottomPLPaletteOIDInk11", value); }
            }

            public bool IsBottomPLPaletteOIDInk11Null()
            {
                return IsNull("BottomPLPaletteOIDInk11");
            }

            public string BottomPLGUIDInk11
            {
                get { return GetValue<string>("BottomPLGUIDInk11"); }
                set { SetValue("BottomPLGUIDInk11", value); }
            }

            public bool IsBottomPLGUIDInk11Null()
            {
                return IsNull("BottomPLGUIDInk11");
            }

            /// <summary>
            /// Bottom ink well 12, same layout.
            /// </summary>
            public string BottomColorNameInk12
            {
                get { return GetValue<string>("BottomColorNameInk12"); }
                set { SetValue("BottomColorNameInk12", value); }
            }

            public bool IsBottomColorNameInk12Null()
            {
                return IsNull("BottomColorNameInk12");
            }

            public string BottomLibraryNameInk12
            {
                get { return GetValue<string>("BottomLibraryNameInk12"); }
                set { SetValue("BottomLibraryNameInk12", value); }
            }

            public bool IsBottomLibraryNameInk12Null()
            {
                return IsNull("BottomLibraryNameInk12");
            }

            public string BottomPLPaletteOIDInk12
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk12"); }
                set { SetValue("BottomPLPaletteOIDInk12", value); }
            }

            public bool IsBottomPLPaletteOIDInk12Null()
            {
                return IsNull("BottomPLPaletteOIDInk12");
            }

            public string BottomPLGUIDInk12
            {
                get { return GetValue<string>("BottomPLGUIDInk12"); }
                set { SetValue("BottomPLGUIDInk12", value); }
            }

            public bool IsBottomPLGUIDInk12Null()
            {
                return IsNull("BottomPLGUIDInk12");
            }

            /// <summary>
            /// Bottom ink well 13, same layout.
            /// </summary>
            public string BottomColorNameInk13
            {
                get { return GetValue<string>("BottomColorNameInk13"); }
                set { SetValue("BottomColorNameInk13", value); }
            }

            public bool IsBottomColorNameInk13Null()
            {
                return IsNull("BottomColorNameInk13");
            }

            public string BottomLibraryNameInk13
            {
                get { return GetValue<string>("BottomLibraryNameInk13"); }
                set { SetValue("BottomLibraryNameInk13", value); }
            }

            public bool IsBottomLibraryNameInk13Null()
            {
                return IsNull("BottomLibraryNameInk13");
            }

            public string BottomPLPaletteOIDInk13
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk13"); }
                set { SetValue("BottomPLPaletteOIDInk13", value); }
            }

            public bool IsBottomPLPaletteOIDInk13Null()
            {
                return IsNull("BottomPLPaletteOIDInk13");
            }

            public string BottomPLGUIDInk13
            {
                get { return GetValue<string>("BottomPLGUIDInk13"); }
                set { SetValue("BottomPLGUIDInk13", value); }
            }

            public bool IsBottomPLGUIDInk13Null()
            {
                return IsNull("BottomPLGUIDInk13");
            }

            /// <summary>
            /// Bottom ink well 14, same layout.
            /// </summary>
            public string BottomColorNameInk14
            {
                get { return GetValue<string>("BottomColorNameInk14"); }
                set { SetValue("BottomColorNameInk14", value); }
            }

            public bool IsBottomColorNameInk14Null()
            {
                return IsNull("BottomColorNameInk14");
            }

            public string BottomLibraryNameInk14
            {
                get { return GetValue<string>("BottomLibraryNameInk14"); }
                set { SetValue("BottomLibraryNameInk14", value); }
            }

            public bool IsBottomLibraryNameInk14Null()
            {
                return IsNull("BottomLibraryNameInk14");
            }

            public string BottomPLPaletteOIDInk14
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk14"); }
                set { SetValue("BottomPLPaletteOIDInk14", value); }
            }

            public bool IsBottomPLPaletteOIDInk14Null()
            {
                return IsNull("BottomPLPaletteOIDInk14");
            }

            public string BottomPLGUIDInk14
            {
                get { return GetValue<string>("BottomPLGUIDInk14"); }
                set { SetValue("BottomPLGUIDInk14", value); }
            }

            public bool IsBottomPLGUIDInk14Null()
            {
                return IsNull("BottomPLGUIDInk14");
            }

            /// <summary>
            /// Bottom ink well 15, same layout.
            /// </summary>
            public string BottomColorNameInk15
            {
                get { return GetValue<string>("BottomColorNameInk15"); }
                set { SetValue("BottomColorNameInk15", value); }
            }

            public bool IsBottomColorNameInk15Null()
            {
                return IsNull("BottomColorNameInk15");
            }

            public string BottomLibraryNameInk15
            {
                get { return GetValue<string>("BottomLibraryNameInk15"); }
                set { SetValue("BottomLibraryNameInk15", value); }
            }

            public bool IsBottomLibraryNameInk15Null()
            {
                return IsNull("BottomLibraryNameInk15");
            }

            public string BottomPLPaletteOIDInk15
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk15"); }
                set { SetValue("BottomPLPaletteOIDInk15", value); }
            }

            public bool IsBottomPLPaletteOIDInk15Null()
            {
                return IsNull("BottomPLPaletteOIDInk15");
            }

            public string BottomPLGUIDInk15
            {
                get { return GetValue<string>("BottomPLGUIDInk15"); }
                set { SetValue("BottomPLGUIDInk15", value); }
            }

            public bool IsBottomPLGUIDInk15Null()
            {
                return IsNull("BottomPLGUIDInk15");
            }

            /// <summary>
            /// Bottom ink well 16, the last bottom well and the last of the 128 ink columns.
            /// </summary>
            public string BottomColorNameInk16
            {
                get { return GetValue<string>("BottomColorNameInk16"); }
                set { SetValue("BottomColorNameInk16", value); }
            }

            public bool IsBottomColorNameInk16Null()
            {
                return IsNull("BottomColorNameInk16");
            }

            public string BottomLibraryNameInk16
            {
                get { return GetValue<string>("BottomLibraryNameInk16"); }
                set { SetValue("BottomLibraryNameInk16", value); }
            }

            public bool IsBottomLibraryNameInk16Null()
            {
                return IsNull("BottomLibraryNameInk16");
            }

            public string BottomPLPaletteOIDInk16
            {
                get { return GetValue<string>("BottomPLPaletteOIDInk16"); }
                set { SetValue("BottomPLPaletteOIDInk16", value); }
            }

            public bool IsBottomPLPaletteOIDInk16Null()
            {
                return IsNull("BottomPLPaletteOIDInk16");
            }

            public string BottomPLGUIDInk16
            {
                get { return GetValue<string>("BottomPLGUIDInk16"); }
                set { SetValue("BottomPLGUIDInk16", value); }
            }

            public bool IsBottomPLGUIDInk16Null()
            {
                return IsNull("BottomPLGUIDInk16");
            }

            /// <summary>
            /// First of the eighteen job tags. Each tag is an independent string that may be null,
            /// and null entries from Project's tag array are stored as DBNull by SetValue.
            /// </summary>
            public string JobTag1
            {
                get { return GetValue<string>("JobTag1"); }
                set { SetValue("JobTag1", value); }
            }

            public bool IsJobTag1Null()
            {
                return IsNull("JobTag1");
            }

            /// <summary>
            /// Job tag 2. Tags are numbered from 1, so tag N corresponds to index N - 1 when
            /// counted from zero.
            /// </summary>
            public string JobTag2
            {
                get { return GetValue<string>("JobTag2"); }
                set { SetValue("JobTag2", value); }
            }

            public bool IsJobTag2Null()
            {
                return IsNull("JobTag2");
            }

            /// <summary>
            /// Job tag 3; nothing here requires tags to be filled in order, so tag 3 may be set
            /// while tag 2 is null.
            /// </summary>
            public string JobTag3
            {
                get { return GetValue<string>("JobTag3"); }
                set { SetValue("JobTag3", value); }
            }

            public bool IsJobTag3Null()
            {
                return IsNull("JobTag3");
            }

            /// <summary>
            /// Job tag 4, same string column with its own null check.
            /// </summary>
            public string JobTag4
            {
                get { return GetValue<string>("JobTag4"); }
                set { SetValue("JobTag4", value); }
            }

            public bool IsJobTag4Null()
            {
                return IsNull("JobTag4");
            }

            /// <summary>
            /// Job tag 5.
            /// </summary>
            public string JobTag5
            {
                get { return GetValue<string>("JobTag5"); }
                set { SetValue("JobTag5", value); }
            }

            public bool IsJobTag5Null()
            {
                return IsNull("JobTag5");
            }

            /// <summary>
            /// Job tag 6.
            /// </summary>
            public string JobTag6
            {
                get { return GetValue<string>("JobTag6"); }
                set { SetValue("JobTag6", value); }
            }

            public bool IsJobTag6Null()
            {
                return IsNull("JobTag6");
            }

            /// <summary>
            /// Job tag 7.
            /// </summary>
            public string JobTag7
            {
                get { return GetValue<string>("JobTag7"); }
                set { SetValue("JobTag7", value); }
            }

            public bool IsJobTag7Null()
            {
                return IsNull("JobTag7");
            }

            /// <summary>
            /// Job tag 8.
            /// </summary>
            public string JobTag8
            {
                get { return GetValue<string>("JobTag8"); }
                set { SetValue("JobTag8", value); }
            }

            public bool IsJobTag8Null()
            {
                return IsNull("JobTag8");
            }

            /// <summary>
            /// Job tag 9, the halfway point of the eighteen tags.
            /// </summary>
            public string JobTag9
            {
                get { return GetValue<string>("JobTag9"); }
                set { SetValue("JobTag9", value); }
            }

            public bool IsJobTag9Null()
            {
                return IsNull("JobTag9");
            }

            /// <summary>
            /// Job tag 10; as with the ink wells, built names must match in full, since "JobTag1"
            /// is a prefix of "JobTag10" to "JobTag18".
            /// </summary>
            public string JobTag10
            {
                get { return GetValue<string>("JobTag10"); }
                set { SetValue("JobTag10", value); }
            }

            public bool IsJobTag10Null()
            {
                return IsNull("JobTag10");
            }

            /// <summary>
            /// Job tag 11.
            /// </summary>
            public string JobTag11
            {
                get { return GetValue<string>("JobTag11"); }
                set { SetValue("JobTag11", value); }
            }

            public bool IsJobTag11Null()
            {
                return IsNull("JobTag11");
            }

            /// <summary>
            /// Job tag 12.
            /// </summary>
            public string JobTag12
            {
                get { return GetValue<string>("JobTag12"); }
                set { SetValue("JobTag12", value); }
            }

            public bool IsJobTag12Null()
            {
                return IsNull("JobTag12");
            }

            /// <summary>
            /// Job tag 13.
            /// </summary>
            public string JobTag13
            {
                get { return GetValue<string>("JobTag13"); }
                set { SetValue("JobTag13", value); }
            }

            public bool IsJobTag13Null()
            {
                return IsNull("JobTag13");
            }

            /// <summary>
            /// Job tag 14.
            /// </summary>
            public string JobTag14
            {
                get { return GetValue<string>("JobTag14"); }
                set { SetValue("JobTag14", value); }
            }

            public bool IsJobTag14Null()
            {
                return IsNull("JobTag14");
            }

            /// <summary>
            /// Job tag 15.
            /// </summary>
            public string JobTag15
            {
                get { return GetValue<string>("JobTag15"); }
                set { SetValue("JobTag15", value); }
            }

            public bool IsJobTag15Null()
            {
                return IsNull("JobTag15");
            }

            /// <summary>
            /// Job tag 16.
            /// </summary>
            public string JobTag16
            {
                get { return GetValue<string>("JobTag16"); }
                set { SetValue("JobTag16", value); }
            }

            public bool IsJobTag16Null()
            {
                return IsNull("JobTag16");
            }

            /// <summary>
            /// Job tag 17.
            /// </summary>
            public string JobTag17
            {
                get { return GetValue<string>("JobTag17"); }
                set { SetValue("JobTag17", value); }
            }

            public bool IsJobTag17Null()
            {
                return IsNull("JobTag17");
            }

            /// <summary>
            /// Job tag 18, the last one, matching Project.MAX_TAGS. Project's tag array can be
            /// longer than 18, but this table has no column for any further tag.
            /// </summary>
            public string JobTag18
            {
                get { return GetValue<string>("JobTag18"); }
                set { SetValue("JobTag18", value); }
            }

            public bool IsJobTag18Null()
            {
                return IsNull("JobTag18");
            }

            /// <summary>
            /// Front colour bar location as an int. Project holds it as EColorbarLocation, starting
            /// at COLORBAR_TRAILING, whereas a new row holds null here until it is set.
            /// </summary>
            public int FrontColorBarLocation
            {
                get { return GetValue<int>("FrontColorBarLocation"); }
                set { SetValue("FrontColorBarLocation", value); }
            }

            public bool IsFrontColorBarLocationNull()
            {
                return IsNull("FrontColorBarLocation");
            }

            /// <summary>
            /// Back colour bar location, stored the same way as the front one.
            /// </summary>
            public int BackColorBarLocation
            {
                get { return GetValue<int>("BackColorBarLocation"); }
                set { SetValue("BackColorBarLocation", value); }
            }

            public bool IsBackColorBarLocationNull()
            {
                return IsNull("BackColorBarLocation");
            }

            /// <summary>
            /// Density status as an int; Project holds the matching EDensityStatus.
            /// </summary>
            public int DensityStatus
            {
                get { return GetValue<int>("DensityStatus"); }
                set { SetValue("DensityStatus", value); }
            }

            public bool IsDensityStatusNull()
            {
                return IsNull("DensityStatus");
            }

            /// <summary>
            /// Illuminant and observer as an int; Project holds the matching EIllumObs in EIllObs.
            /// </summary>
            public int IlluminantObserver
            {
                get { return GetValue<int>("IlluminantObserver"); }
                set { SetValue("IlluminantObserver", value); }
            }

            public bool IsIlluminantObserverNull()
            {
                return IsNull("IlluminantObserver");
            }

            /// <summary>
            /// Calibration space as an int; Project holds it as ECalSpaceType in CalSpaceType.
            /// </summary>
            public int CalSpaceType
            {
                get { return GetValue<int>("CalSpaceType"); }
                set { SetValue("CalSpaceType", value); }
            }

            public bool IsCalSpaceTypeNull()
            {
                return IsNull("CalSpaceType");
            }

            /// <summary>
            /// Boolean getters unbox the stored bool. A null column throws rather than reading as
            /// false.
            /// </summary>
            public bool ReStateAllSheetOnOK
            {
                get { return GetValue<bool>("ReStateAllSheetOnOK"); }
                set { SetValue("ReStateAllSheetOnOK", value); }
            }

            public bool IsReStateAllSheetOnOKNull()
            {
                return IsNull("ReStateAllSheetOnOK");
            }

            /// <summary>
            /// Read like the other boolean settings; check IsUseDensityOnlyDuringMakeReadyNull when
            /// a file may lack the column.
            /// </summary>
            public bool UseDensityOnlyDuringMakeReady
            {
                get { return GetValue<bool>("UseDensityOnlyDuringMakeReady"); }
                set { SetValue("UseDensityOnlyDuringMakeReady", value); }
            }

            public bool IsUseDensityOnlyDuringMakeReadyNull()
            {
                return IsNull("UseDensityOnlyDuringMakeReady");
            }

            /// <summary>
            /// Project keeps this as the public field bAssumePaperBeforeFirstPatch, which starts
            /// false, while the column starts null.
            /// </summary>
            public bool AssumePaperBeforeFirstPatch
            {
                get { return GetValue<bool>("AssumePaperBeforeFirstPatch"); }
                set { SetValue("AssumePaperBeforeFirstPatch", value); }
            }

            public bool IsAssumePaperBeforeFirstPatchNull()
            {
                return IsNull("AssumePaperBeforeFirstPatch");
            }

            /// <summary>
            /// Project starts bMinusPaper at true, but an unset column here is null, not true, so
            /// code that reads it has to choose a value for the null case.
            /// </summary>
            public bool MinusPaper
            {
                get { return GetValue<bool>("MinusPaper"); }
                set { SetValue("MinusPaper", value); }
            }

            public bool IsMinusPaperNull()
            {
                return IsNull("MinusPaper");
            }

            /// <summary>
            /// CMC lightness factor as a double.
            /// </summary>
            public double LDeltaECMC
            {
                get { return GetValue<double>("LDeltaECMC"); }
                set { SetValue("LDeltaECMC", value); }
            }

            public bool IsLDeltaECMCNull()
            {
                return IsNull("LDeltaECMC");
            }

            /// <summary>
            /// CMC chroma factor as a double.
            /// </summary>
            public double CDeltaECMC
            {
                get { return GetValue<double>("CDeltaECMC"); }
                set { SetValue("CDeltaECMC", value); }
            }

            public bool IsCDeltaECMCNull()
            {
                return IsNull("CDeltaECMC");
            }

            /// <summary>
            /// CIE94 lightness factor as a double; Project's matching field is dKLDeltaECIE94.
            /// </summary>
            public double LDeltaECIE94
            {
                get { return GetValue<double>("LDeltaECIE94"); }
                set { SetValue("LDeltaECIE94", value); }
            }

            public bool IsLDeltaECIE94Null()
            {
                return IsNull("LDeltaECIE94");
            }

            /// <summary>
            /// CIE94 chroma factor as a double; Project's matching field is dKCDeltaECIE94.
            /// </summary>
            public double CDeltaECIE94
            {
                get { return GetValue<double>("CDeltaECIE94"); }
                set { SetValue("CDeltaECIE94", value); }
            }

            public bool IsCDeltaECIE94Null()
            {
                return IsNull("CDeltaECIE94");
            }

            /// <summary>
            /// Verbal colour type as an int; Project holds it in the eVerbalColor field.
            /// </summary>
            public int VerbalColorType
            {
                get { return GetValue<int>("VerbalColorType"); }
                set { SetValue("VerbalColorType", value); }
            }

            public bool IsVerbalColorTypeNull()
            {
                return IsNull("VerbalColorType");
            }

            /// <summary>
            /// Project starts dCompensationFactorForDotGain at 1.0. A null here reads as an
            /// exception, not as 1.0.
            /// </summary>
            public double CompensationFactorForDotGain
            {
                get { return GetValue<double>("CompensationFactorForDotGain"); }
                set { SetValue("CompensationFactorForDotGain", value); }
            }

            public bool IsCompensationFactorForDotGainNull()
            {
                return IsNull("CompensationFactorForDotGain");
            }

            /// <summary>
            /// Front wide tolerance factor; Project's counterpart starts at 1.0.
            /// </summary>
            public double FrontWideTolFactor
            {
                get { return GetValue<double>("FrontWideTolFactor"); }
                set { SetValue("FrontWideTolFactor", value); }
            }

            public bool IsFrontWideTolFactorNull()
            {
                return IsNull("FrontWideTolFactor");
            }

            /// <summary>
            /// Back wide tolerance factor; Project's counterpart starts at 1.0.
            /// </summary>
            public double BackWideTolFactor
            {
                get { return GetValue<double>("BackWideTolFactor"); }
                set { SetValue("BackWideTolFactor", value); }
            }

            public bool IsBackWideTolFactorNull()
            {
                return IsNull("BackWideTolFactor");
            }

            /// <summary>
            /// The profiling target by name. Project refers to the target by the numeric
            /// iProfilingTargetID instead.
            /// </summary>
            public string ProfileTargetName
            {
                get { return GetValue<string>("ProfileTargetName"); }
                set { SetValue("ProfileTargetName", value); }
            }

            public bool IsProfileTargetNameNull()
            {
                return IsNull("ProfileTargetName");
            }

            /// <summary>
            /// sbyte property: the getter unboxes to sbyte, which matches the column type, so it
            /// works on any stored value.
            /// </summary>
            public sbyte ProfileOptionsBlackGenType
            {
                get { return GetValue<sbyte>("ProfileOptionsBlackGenType"); }
                set { SetValue("ProfileOptionsBlackGenType", value); }
            }

            public bool IsProfileOptionsBlackGenTypeNull()
            {
                return IsNull("ProfileOptionsBlackGenType");
            }

            /// <summary>
            /// Stored and read as sbyte like the black generation type.
            /// </summary>
            public sbyte ProfileOptionsBlackCurveType
            {
                get { return GetValue<sbyte>("ProfileOptionsBlackCurveType"); }
                set { SetValue("ProfileOptionsBlackCurveType", value); }
            }

            public bool IsProfileOptionsBlackCurveTypeNull()
            {
                return IsNull("ProfileOptionsBlackCurveType");
            }

            /// <summary>
            /// int profiling option.
            /// </summary>
            public int ProfileOptionsBlackGenAmount
            {
                get { return GetValue<int>("ProfileOptionsBlackGenAmount"); }
                set { SetValue("ProfileOptionsBlackGenAmount", value); }
            }

            public bool IsProfileOptionsBlackGenAmountNull()
            {
                return IsNull("ProfileOptionsBlackGenAmount");
            }

            /// <summary>
            /// int profiling option.
            /// </summary>
            public int ProfileOptionsBlackInkMax
            {
                get { return GetValue<int>("ProfileOptionsBlackInkMax"); }
                set { SetValue("ProfileOptionsBlackInkMax", value); }
            }

            public bool IsProfileOptionsBlackInkMaxNull()
            {
                return IsNull("ProfileOptionsBlackInkMax");
            }

            /// <summary>
            /// Rendering intent, stored as sbyte.
            /// </summary>
            public sbyte ProfileOptionsRenderingIntent
            {
                get { return GetValue<sbyte>("ProfileOptionsRenderingIntent"); }
                set { SetValue("ProfileOptionsRenderingIntent", value); }
            }

            public bool IsProfileOptionsRenderingIntentNull()
            {
                return IsNull("ProfileOptionsRenderingIntent");
            }

            /// <summary>
            /// Table resolution as an int.
            /// </summary>
            public int ProfileOptionsTableResolution
            {
                get { return GetValue<int>("ProfileOptionsTableResolution"); }
                set { SetValue("ProfileOptionsTableResolution", value); }
            }

            public bool IsProfileOptionsTableResolutionNull()
            {
                return IsNull("ProfileOptionsTableResolution");
            }

            /// <summary>
            /// Total ink maximum as an int.
            /// </summary>
            public int ProfileOptionsTotalInkMax
            {
                get { return GetValue<int>("ProfileOptionsTotalInkMax"); }
                set { SetValue("ProfileOptionsTotalInkMax", value); }
            }

            public bool IsProfileOptionsTotalInkMaxNull()
            {
                return IsNull("ProfileOptionsTotalInkMax");
            }

            /// <summary>
            /// Boolean profiling environment flag; null throws on read like the other booleans.
            /// </summary>
            public bool ProfileEnvDensityBtnDisabled
            {
                get { return GetValue<bool>("ProfileEnvDensityBtnDisabled"); }
                set { SetValue("ProfileEnvDensityBtnDisabled", value); }
            }

            public bool IsProfileEnvDensityBtnDisabledNull()
            {
                return IsNull("ProfileEnvDensityBtnDisabled");
            }

            /// <summary>
            /// Density range tolerance, the only double among the profiling environment columns.
            /// </summary>
            public double ProfileEnvDensityRangeTolerance
            {
                get { return GetValue<double>("ProfileEnvDensityRangeTolerance"); }
                set { SetValue("ProfileEnvDensityRangeTolerance", value); }
            }

            public bool IsProfileEnvDensityRangeToleranceNull()
            {
                return IsNull("ProfileEnvDensityRangeTolerance");
            }

            /// <summary>
            /// Boolean profiling environment flag.
            /// </summary>
            public bool ProfileEnvDensityRangeWarning
            {
                get { return GetValue<bool>("ProfileEnvDensityRangeWarning"); }
                set { SetValue("ProfileEnvDensityRangeWarning", value); }
            }

            public bool IsProfileEnvDensityRangeWarningNull()
            {
                return IsNull("ProfileEnvDensityRangeWarning");
            }

            /// <summary>
            /// Boolean profiling environment flag.
            /// </summary>
            public bool ProfileEnvDudFixReminder
            {
                get { return GetValue<bool>("ProfileEnvDudFixReminder"); }
                set { SetValue("ProfileEnvDudFixReminder", value); }
            }

            public bool IsProfileEnvDudFixReminderNull()
            {
                return IsNull("ProfileEnvDudFixReminder");
            }

            /// <summary>
            /// An int count among the profiling environment settings.
            /// </summary>
            public int ProfileEnvDudMaxNumber
            {
                get { return GetValue<int>("ProfileEnvDudMaxNumber"); }
                set { SetValue("ProfileEnvDudMaxNumber", value); }
            }

            public bool IsProfileEnvDudMaxNumberNull()
            {
                return IsNull("ProfileEnvDudMaxNumber");
            }

            /// <summary>
            /// Boolean profiling environment flag.
            /// </summary>
            public bool ProfileEnvDudShowViewer
            {
                get { return GetValue<bool>("ProfileEnvDudShowViewer"); }
                set { SetValue("ProfileEnvDudShowViewer", value); }
            }

            public bool IsProfileEnvDudShowViewerNull()
            {
                return IsNull("ProfileEnvDudShowViewer");
            }

            /// <summary>
            /// File format as an sbyte, read and written like the sbyte profiling options.
            /// </summary>
            public sbyte ProfileEnvFileFormat
            {
                get { return GetValue<sbyte>("ProfileEnvFileFormat"); }
                set { SetValue("ProfileEnvFileFormat", value); }
            }

            public bool IsProfileEnvFileFormatNull()
            {
                return IsNull("ProfileEnvFileFormat");
            }

            /// <summary>
            /// The property, null check and column all use this exact spelling, which differs from
            /// its folder counterpart below, so both names must be matched individually.
            /// </summary>
            public string ProfileEnvMeasuedDataFileName
            {
                get { return GetValue<string>("ProfileEnvMeasuedDataFileName"); }
                set { SetValue("ProfileEnvMeasuedDataFileName", value); }
            }

            public bool IsProfileEnvMeasuedDataFileNameNull()
            {
                return IsNull("ProfileEnvMeasuedDataFileName");
            }

            /// <summary>
            /// Folder for measured data, a string that may be null.
            /// </summary>
            public string ProfileEnvMeasuredDataFolderName
            {
                get { return GetValue<string>("ProfileEnvMeasuredDataFolderName"); }
                set { SetValue("ProfileEnvMeasuredDataFolderName", value); }
            }

            public bool IsProfileEnvMeasuredDataFolderNameNull()
            {
                return IsNull("ProfileEnvMeasuredDataFolderName");
            }

            /// <summary>
            /// Boolean switch for saving measured data.
            /// </summary>
            public bool ProfileEnvSaveMeasuredData
            {
                get { return GetValue<bool>("ProfileEnvSaveMeasuredData"); }
                set { SetValue("ProfileEnvSaveMeasuredData", value); }
            }

            public bool IsProfileEnvSaveMeasuredDataNull()
            {
                return IsNull("ProfileEnvSaveMeasuredData");
            }

            /// <summary>
            /// Boolean switch for saving the profile file.
            /// </summary>
            public bool ProfileEnvSaveProfileFile
            {
                get { return GetValue<bool>("ProfileEnvSaveProfileFile"); }
                set { SetValue("ProfileEnvSaveProfileFile", value); }
            }

            public bool IsProfileEnvSaveProfileFileNull()
            {
                return IsNull("ProfileEnvSaveProfileFile");
            }

            /// <summary>
            /// Folder for profile files, a string that may be null.
            /// </summary>
            public string ProfileEnvProfileFolderName
            {
                get { return GetValue<string>("ProfileEnvProfileFolderName"); }
                set { SetValue("ProfileEnvProfileFolderName", value); }
            }

            public bool IsProfileEnvProfileFolderNameNull()
            {
                return IsNull("ProfileEnvProfileFolderName");
            }

            /// <summary>
            /// File name for profiles. This is the last column of the table and, like all the
            /// others except Name, it may be null.
            /// </summary>
            public string ProfileEnvProfileFileName
            {
                get { return GetValue<string>("ProfileEnvProfileFileName"); }
                set { SetValue("ProfileEnvProfileFileName", value); }
            }

            public bool IsProfileEnvProfileFileNameNull()
            {
                return IsNull("ProfileEnvProfileFileName");
            }
        }
    }
}
