/*
 * Builds the XML sheet summary report for one sheet of a job side. Generate runs a stored
 * procedure that returns one row per measured patch, turns each requested attribute of each row
 * into an AttributeData entry bucketed by attribute type, and sets sheet-level failure flags as it
 * goes. CreateAllAttributeElements then puts those entries into a fixed section order, averages
 * each run that shares group, color name and attribute type into a Statistics, and hands the run
 * to CreateAttributeElement. That method writes one section element with translated titles and
 * formatted values. Ink names, ink display colors and CTV counters are instance fields, and the
 * section pass depends on Generate having filled them first.
 */
namespace ATSIICore.Report
{
	using System;
	using System.Collections.Generic;
	using ATSIICore.Sheets;
	using ATSIICore.TargetTolerance;
	using ATSIICore.Util;
	using AlraLio.Localization;
	using AlraLio.Utility;
	using AlraLio.Utility.Collections;
	using AlraLio.Utility.DB;
	using ColorStructs = AlraLio.ColorEnumerations.ColorStructs;
	using System.Drawing;
	using System.Xml.Linq;

	/// <summary>
	/// Holds the database access, the tolerance evaluator and the per-report state for the sheet
	/// summary. The XML document, the failure flags and the ink tables are instance fields that
	/// each Generate call rebuilds or refills, rather than values passed between the helpers.
	/// </summary>
	public class DBSheetSummaryReportDataSource
	{
		/// <summary>
		/// DataReader from the project tracker database connection
		/// </summary>
		private readonly System.Data.SqlClient.SqlConnection _connection;

		/// <summary>
		/// Context keeps track of the current connection, and caching of database information
		/// </summary>
		protected TargetTolerance.RetargetContext RetargetContext;

		/// <summary>
		/// This just contains helper functions to query the database
		/// </summary>
		private readonly ReportDBHelper _reportDBHelper;

		/// <summary>
		/// Job level information that queries own connection to the database
		/// </summary>
		private readonly DBJobInformationDataSource _dbJobInformationDataSource;

		/// <summary>
		/// CIEDE2000 parameters as XYZ or Lab
		/// </summary>
		private IDeltaEParameters _deParams;

		/// <summary>
		/// This is to allow the calculation of DeltaE for each zone, between measured and target colors
		/// </summary>
		private readonly ColorCalculator _colorCalculator;

		/// <summary>
		/// contains logic to determine whether measured pass or fail
		/// </summary>
		private readonly ToleranceStatusEvaluator _toleranceStatusEvaluator;

		/// <summary>
		/// The resource bundle supports the necessary translations in the generated XML
		/// </summary>
		private readonly IResourceBundle _resources;

		/// <summary>
		/// this holds the report before it is serialized to XML
		/// </summary>
		private System.Xml.XmlDocument _xmlDocument;

		/// <summary>
		/// the root element in the XML document
		/// </summary>
		private System.Xml.XmlElement _xmlRoot;

		/// <summary>
		/// flag indicating if the job comes from Pantone Live colors
		/// </summary>
		private bool _isPL;

		/// <summary>
		/// flag identifying if this job is from NetProfiler
		/// </summary>
		private bool _isNP;

		/// <summary>
		/// An array of strings that has the inks used in the sheet
		/// </summary>
		private string[] _inkName = new string[16];

		/// <summary>
		/// An array of strings where each entry is the measured color that corresponds to the inks in the _inkName array
		/// </summary>
		private string[] _inkDisplayColor = new string[16];

		/// <summary>
		/// Indicates that a solid ink attribute exceded tolerance for this report
		/// </summary>
		private bool _solidInkDensityFailure;

		/// <summary>
		/// Indicates that trapping exceded tolerance for this report
		/// </summary>
		private bool _trappingFailure;

		/// <summary>
		/// Indicates that dotgain exceeded tolerance for this report
		/// </summary>
		private bool _dotGainFailure;

		/// <summary>
		/// Indicates that ctv exceeded tolerance for this report
		/// </summary>
		private bool _ctvFailure;

		/// <summary>
		/// Indicates that gray balance exceeded tolerance for this report
		/// </summary>
		private bool _grayBalanceFailure;

		/// <summary>
		/// Indicates that paper exceeded tolerance for this report
		/// </summary>
		private bool _paperFailure;

		/// <summary>
		/// Counter for the number of ink transitions in the sheet report for uniquely identifying ink sections
		/// </summary>
		private int _inkNumber;

		/// <summary>
		/// Counter for the number of CTV attribute groups that have been created
		/// </summary>
		private int _CTVCount;

		/// <summary>
		/// Counter that helps with uniquely identifying the CTV color sections
		/// </summary>
		private int _CTVcolorNumber;

		/// <summary>
		/// track the last color name in the report, overprint color name condition needs this
		/// </summary>
		private string _lastDisplayName = "";

		// These colors are from RGB hex value http://html-color-codes.com/color-names/
		private System.Drawing.KnownColor[] knownColors = {   KnownColor.Maroon, KnownColor.DarkRed, KnownColor.Brown, KnownColor.Firebrick, KnownColor.Crimson, KnownColor.Red, KnownColor.Tomato, KnownColor.Coral,
			                                                  KnownColor.IndianRed, KnownColor.LightCoral, KnownColor.DarkSalmon, KnownColor.Salmon, KnownColor.LightSalmon, KnownColor.OrangeRed, KnownColor.DarkOrange, KnownColor.Orange,
			                                                  KnownColor.Gold, KnownColor.DarkGoldenrod, KnownColor.Goldenrod, KnownColor.PaleGoldenrod, KnownColor.DarkKhaki, KnownColor.Khaki, KnownColor.Olive, KnownColor.Yellow,
			                                                  KnownColor.YellowGreen, KnownColor.DarkOliveGreen, KnownColor.OliveDrab, KnownColor.LawnGreen, KnownColor.Chartreuse, KnownColor.GreenYellow, KnownColor.DarkGreen, KnownColor.Green,
			                                                  KnownColor.ForestGreen, KnownColor.Lime, KnownColor.LimeGreen, KnownColor.LightGreen, KnownColor.PaleGreen, KnownColor.DarkSeaGreen, KnownColor.MediumSpringGreen, KnownColor.SpringGreen,
			                                                  KnownColor.SeaGreen, KnownColor.MediumAquamarine, KnownColor.MediumSeaGreen, KnownColor.LightSeaGreen, KnownColor.DarkSlateGray, KnownColor.Teal, KnownColor.DarkCyan, KnownColor.Aqua,
			                                                  KnownColor.Cyan, KnownColor.LightCyan, KnownColor.DarkTurquoise, KnownColor.Turquoise, KnownColor.MediumTurquoise, KnownColor.PaleTurquoise, KnownColor.Aquamarine, KnownColor.PowderBlue,
			                                                  KnownColor.CadetBlue, KnownColor.SteelBlue, KnownColor.CornflowerBlue, KnownColor.DeepSkyBlue, KnownColor.DodgerBlue, KnownColor.LightBlue, KnownColor.SkyBlue, KnownColor.LightSkyBlue,
			                                                  KnownColor.MidnightBlue, KnownColor.Navy, KnownColor.DarkBlue, KnownColor.MediumBlue, KnownColor.Blue, KnownColor.RoyalBlue, KnownColor.BlueViolet, KnownColor.Indigo,
			                                                  KnownColor.DarkSlateBlue, KnownColor.SlateBlue, KnownColor.MediumSlateBlue, KnownColor.MediumPurple, KnownColor.DarkMagenta, KnownColor.DarkViolet, KnownColor.DarkOrchid, KnownColor.MediumOrchid,
			                                                  KnownColor.Purple, KnownColor.Thistle, KnownColor.Plum, KnownColor.Violet, KnownColor.Magenta, KnownColor.Orchid, KnownColor.MediumVioletRed, KnownColor.PaleVioletRed,
			                                                  KnownColor.DeepPink, KnownColor.HotPink, KnownColor.LightPink, KnownColor.Pink, KnownColor.AntiqueWhite, KnownColor.Beige, KnownColor.Bisque, KnownColor.BlanchedAlmond,
			                                                  KnownColor.Wheat, KnownColor.Cornsilk, KnownColor.LemonChiffon, KnownColor.LightGoldenrodYellow, KnownColor.LightYellow, KnownColor.SaddleBrown, KnownColor.Sienna, KnownColor.Chocolate,
			                                                  KnownColor.Peru, KnownColor.SandyBrown, KnownColor.BurlyWood, KnownColor.Tan, KnownColor.RosyBrown, KnownColor.Moccasin, KnownColor.NavajoWhite, KnownColor.PeachPuff,
			                                                  KnownColor.MistyRose, KnownColor.LavenderBlush, KnownColor.Linen, KnownColor.OldLace, KnownColor.PapayaWhip, KnownColor.SeaShell, KnownColor.MintCream, KnownColor.SlateGray,
			                                                  KnownColor.LightSlateGray, KnownColor.LightSteelBlue, KnownColor.Lavender, KnownColor.FloralWhite, KnownColor.AliceBlue, KnownColor.GhostWhite, KnownColor.Honeydew, KnownColor.Ivory,
			                                                  KnownColor.Azure, KnownColor.Snow, KnownColor.Black, KnownColor.DimGray, KnownColor.Gray, KnownColor.DarkGray, KnownColor.Silver, KnownColor.LightGray,
			                                                  KnownColor.Gainsboro, KnownColor.WhiteSmoke, KnownColor.White
		                                                  };
		/// <summary>
		/// Each row holds the L, a and b of the KnownColor at the same index in knownColors.
		/// FindClosestKnownColor reads both arrays through that shared index, so an entry added to
		/// one array needs a matching entry at the same position in the other.
		/// </summary>
		double[,] knownColorLab = {   {25.53,46.97,36.43}, {28.08,49.86,39.35}, {37.52,48.36,25.36}, {39.11,54.53,32.84}, {47.03,69.30,27.30}, {53.23,78.30,62.85}, {62.20,55.98,39.00}, {67.29,43.43,39.43},
                                      {53.39,43.19,13.93}, {66.15,40.92,9.31},  {69.85,26.28,17.62}, {67.26,43.30,19.49}, {74.70,29.47,24.33}, {57.57,65.96,64.12}, {69.48,34.90,69.47}, {74.93,21.95,72.43},
                                      {86.93,-4.03,79.56}, {59.22,8.27,57.12}, {70.82,6.70,61.98},  {91.14,-9.52,18.07}, {73.38,-10.59,29.66}, {90.33,-11.15,33.38}, {51.87,-14.27,51.62}, {97.14,-23.78,86.05},
                                      {76.54,-39.71,58.79}, {42.23,-19.94,24.74}, {54.65,-29.54,43.64}, {88.88,-69.69,76.92}, {89.87,-69.92,77.67}, {91.96,-54.46,73.12}, {36.20,-44.24,37.82}, {46.23,-52.73,45.09},
                                      {50.59,-50.72,39.16}, {87.74,-87.91,75.16}, {72.61,-68.63,53.78}, {86.55,-48.22,25.22}, {90.75,-50.26,26.32}, {72.09,-25.52,6.81},  {87.34,-72.47,20.24}, {88.47,-78.68,35.87},
                                      {51.54,-40.91,11.97}, {75.69,-40.04,-4.25}, {65.27,-49.66,14.58}, {65.79,-39.01,-18.69}, {31.26,-12.63,-10.87}, {48.26,-30.03,-18.48}, {52.21,-31.87,-19.62}, {91.12,-50.06,-30.81},
                                      {91.12,-50.06,-30.81}, {97.87,-12.24,-20.13}, {75.29,-41.72,-27.85}, {81.27,-45.87,-18.43}, {76.88,-39.09,-22.49}, {90.06,-21.72,-22.28}, {92.04,-47.53,-5.09},  {86.13,-16.12,-23.45},
                                      {61.15,-21.17,-19.20}, {52.47,-5.46,-44.79},  {61.93,7.69,-64.70},   {72.55,-19.39,-58.91}, {59.38,8.37,-79.61}, {83.81,-12.89,-26.88}, {79.21,-16.72,-36.83}, {79.73,-12.74,-44.74},
                                      {15.86,30.91,-58.34}, {12.98,46.68,-74.32}, {14.76,49.56,-78.89}, {24.98,66.02,-105.10},{32.30,77.82,-123.89},{47.83,24.83,-79.97}, {42.19,68.33,-89.45}, {20.47,50.70,-63.06},
                                      {30.83,24.97,-52.39}, {45.34,34.61,-71.49}, {52.16,39.48,-80.74}, {54.98,35.17,-64.56}, {32.60,61.27,-49.01}, {39.58,74.83,-84.31}, {43.38,63.63,-73.73}, {53.64,57.36,-61.46},
                                      {29.78,57.72,-46.18}, {80.08,11.18,-23.90},  {73.37,30.54,-36.76},  {69.69,54.34,-52.30},  {60.32,96.21,-76.97},  {62.80,53.41,-48.69},  {44.76,69.42,-25.24},  {60.56,43.73,-10.64},
                                      {55.95,82.67,-16.59},  {65.48,62.27,-23.33},  {81.05,25.84,-8.58},   {83.58,21.98,-10.80},  {93.73,-0.43,-3.38},   {95.95,-6.47,-3.13},   {92.01,2.19,4.98},    {93.92,-0.14,2.56},
                                      {89.35,-0.66,10.78},   {97.46,-4.54,-0.92},   {97.65,-7.74,7.66},    {97.37,-8.78,4.45},    {99.28,-7.45,-0.59},   {37.47,25.22,36.69},   {43.80,27.96,29.98},   {55.99,35.40,51.10},
                                      {61.75,19.70,40.70},   {73.95,21.07,37.71},   {77.02,5.10,19.08},    {74.97,3.13,13.32},    {63.61,15.30,-4.35},   {91.72,0.21,12.99},    {90.10,2.31,15.30},    {89.35,5.88,7.55},
                                      {92.66,6.47,-10.47},   {96.07,3.56,-16.85},   {95.31,-0.62,-9.57},   {96.78,-2.15,-7.46},   {95.08,-1.02,-0.32},   {97.12,-0.17,-11.43},  {99.16,-6.51,-15.30},  {52.84,-3.55,-21.41},
                                      {55.92,-3.71,-22.44},  {78.45,-3.21,-30.15},  {91.83,1.48,-26.07},   {98.40,-2.39,-10.72},  {97.18,-3.67,-20.99},  {97.76,-1.10,-20.08},  {98.57,-9.88,-10.64},  {99.64,-4.92,-8.96},
                                      {98.93,-7.22,-18.45},  {98.64,-0.71,-15.95},  {0.00,0.00,0.00},     {44.41,-1.24,-8.74},   {53.59,-1.43,-10.06},  {69.24,-1.75,-12.33},  {77.70,-1.92,-13.55},  {84.56,-2.07,-14.54},
                                      {87.76,-2.13,-15.01},  {96.54,-2.31,-16.28},  {100.00,-2.38,-16.78}
		                              };


		// Hiding constructors with parameters, only for unit testing 
		protected DBSheetSummaryReportDataSource(DBJobInformationDataSource jobInformation, RetargetContext retargetContext, IResourceBundle resources)
		{
			// Receives the job information source ready made instead of building it from a
			// connection, so _connection is never assigned on this path. GetDataFromDatabase and
			// GetMinMaxPrintedZonesReader, the members that read through _connection, are virtual
			// and can be replaced in a derived class.
			_dbJobInformationDataSource = jobInformation;
			this.RetargetContext = retargetContext;
			_resources = resources;
			_colorCalculator = new ColorCalculator();
			_toleranceStatusEvaluator = new ToleranceStatusEvaluator();
			_reportDBHelper = new ReportDBHelper(retargetContext);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">Should be a valid connection to project tracker database</param>
		/// <param name="retargetContext">Must not be null</param>
		/// <param name="resources">Resources for local</param>
		public DBSheetSummaryReportDataSource(System.Data.SqlClient.SqlConnection connection, RetargetContext retargetContext, IResourceBundle resources)

		{
			// Verify required inputs
			if (connection == null)
				throw new ArgumentNullException("connection");

			if (retargetContext == null)
				throw new ArgumentNullException("retargetContext");

			// An unopened connection is rejected here because the helpers below execute commands
			// on it directly and never open it themselves.
			if (connection.State != System.Data.ConnectionState.Open)
				throw new System.ArgumentException("A connection must be opened first before using the database.");

			// Store inputs
			_connection = connection;
			this.RetargetContext = retargetContext;
			_resources = resources;

			// Create other
			_dbJobInformationDataSource = new DBJobInformationDataSource(_connection);
			// The job information source is built on the same caller-supplied connection.
			// HasPantoneLiveColors, by contrast, gets its connection from ATSIIAppsHelper.
			_colorCalculator = new ColorCalculator();
			_toleranceStatusEvaluator = new ToleranceStatusEvaluator();
			// Generate uses this helper to choose, for each value, between the OK-target column
			// and the ordinary target column. It passes both ordinals together with the patch type
			// and make-OK selection columns.
			_reportDBHelper = new ReportDBHelper(this.RetargetContext);

		}

		/// <summary>
		/// Returns the "display" name for the specified paper
		/// </summary>
		/// <param name="fullName"></param>
		/// <returns></returns>
		private string PaperDisplayName(string fullName)
		{
			// Names are structured as such:
			// Neutral White(1)(1)
			// Neutral White(1)(2) (click on patch 2 twice)
			// Index of the first left parentheses is the beginning of the numbers for the Xr locations; discard them.

			string displayName = fullName;

			// Only single-digit groups match, and only the first match is removed. For example,
			// "Neutral White(1)(2)" becomes "Neutral White(2)". A name without such a group is
			// returned unchanged.
			System.Text.RegularExpressions.Regex r =
			  new System.Text.RegularExpressions.Regex("\\(\\d\\)"); //read as: match "(", a digit and then ")"

			System.Text.RegularExpressions.Match m = r.Match(displayName);
			if (m.Success) {
				displayName = displayName.Remove(m.Index, m.Length);
			}
			return displayName;
		}

		/// <summary>
		/// Returns the "display" name for the specified color
		/// </summary>
		/// <param name="fullName"></param>
		/// <returns></returns>
		private string ColorDisplayName(string fullName)
		{
			// Names are structured as such:
			// 60050_(1.1)(1)


			//to accomedate for the problem with NP cleaning up the names and putting the decimal returned always as a ",". 
			string displayName = fullName;

			// Both sides of the dot must be a single digit, so "(1.1)" is removed while "(12.1)"
			// and "(1,1)" are kept.
			System.Text.RegularExpressions.Regex r =
			  new System.Text.RegularExpressions.Regex("\\(\\d\\.\\d\\)"); //read as: match "(", a digit, a "." followed by a digit and then ")"

			System.Text.RegularExpressions.Match m = r.Match(displayName);

			// Each pass searches again from the start of the shortened string and stops when no
			// dotted group is left. For example, "60050_(1.1)(2.1)(1)" loses both dotted groups
			// and becomes "60050_(1)"; the plain "(1)" is never removed here.
			while (m.Success)
			{
				displayName = displayName.Remove(m.Index, m.Length);
				m = r.Match(displayName);
			}


			return displayName;
		}

		/// <summary>
		/// Returns the "base" name for the specified color
		/// </summary>
		/// <param name="fullName"></param>
		/// <returns></returns>
		private string ColorBaseName(string fullName)
		{
			// Names are structured as such:
			// 60050_(1.1)(1)

			char[] seperator = { '(', '_' };
			// Splitting on both '(' and '_' with empty entries dropped keeps the text before the
			// first of either separator. For example, "60050_(1.1)(1)" yields "60050".
			// CreateAttributeElement uses this base name for CTV runs, and CreateCTVDislayColor
			// matches it against stored solid ink names.
			string[] splitItems = fullName.Split(seperator, System.StringSplitOptions.RemoveEmptyEntries);
			return splitItems[0];
		}

		/// <summary>
		/// Returns the "display" name for the specified gray balance
		/// </summary>
		/// <param name="fullName"></param>
		/// <returns></returns>
		private string GrayBalanceDisplayName(string fullName)
		{
			// Names are structured as such:
			// Gray Balance__10%__10%__20%__20%__30%__30%__40%__40%__50%__50%__60%__60%__70%__70%__80%__80%__90%__90%__100%__100%

			int parsedIntCount = 0;
			// The label comes from the attribute-type resource bundle, not from _resources, and is
			// followed by one space before the percentages.
			string displayName = ResourceBundleEAttributeType.GetResourceBundle().GetString(EAttributeType.ATTRIBUTE_GRAY_BALANCE) + " ";
			// Each match is a run of underscores, then digits, then a percent sign; capture group
			// 1 holds only the digits.
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("_+(\\d+)\\%");

			System.Text.RegularExpressions.Match m = r.Match(fullName);
			// Every match is appended in order, with "/" between them. For example, "Gray
			// Balance__10%__10%__20%__20%" gives the label followed by "10/10/20/20". A name with
			// no match yields the label and its trailing space only.
			while (m.Success) {
				// join these values with a delimiter if there is more than one
				parsedIntCount++;
				if (parsedIntCount > 1)
					displayName += "/";

				// we're only interested in the capture group (e.g. __10% -> 10)
				displayName += m.Groups[1];

				m = m.NextMatch();
			}
			return displayName;
		}
		/// <summary>
		/// Generate DataReport xml from database
		/// </summary>
		/// <param name="iJobID">Job ID to generate the sheet report for</param>
		/// <param name="bIsFront">Whether to use the front or back jobside.  True for front.</param>
		/// <param name="iSheetNumber">The number of the sheet (or edition) to generate the report for</param>
		/// <param name="setAttTypes">Attribute types to be shown in report</param>
		/// <param name="bActualMode">Whether to analyze using the sheets actual color or the offset corrected</param>
		/// <returns>Returns an xml document describing sheetreport in super-xml-fluffy-format</returns>
		public virtual System.Xml.XmlDocument Generate(int iJobID, bool bIsFront, int iSheetNumber, Set setAttTypes, bool bActualMode)
		{
			// have to check for Pantone Live job

			// generated sheet for whether we are using front or back jobside
			_isPL = this.HasPantoneLiveColors(iJobID, bIsFront);
			// Every failure flag is cleared before rows are read, because CheckPassFail only ever
			// sets flags to true. The values are written into the Sheet element after the loop, so
			// stale flags from an earlier report would otherwise carry over.
			_solidInkDensityFailure = _trappingFailure = _dotGainFailure = _ctvFailure = _grayBalanceFailure = _paperFailure = false;

			_xmlDocument = new System.Xml.XmlDocument();
			// The document starts with an XML declaration and a single Report root. Text, Sheet,
			// Ink and section elements are appended under that root in the order they are created.
			_xmlDocument.AppendChild(_xmlDocument.CreateXmlDeclaration("1.0", "UTF-16", null));
			
			_xmlRoot = _xmlDocument.CreateElement("Report");
			_xmlDocument.AppendChild(_xmlRoot);

			// Job-level data comes from a separate reader. Its NetProfiler flag and delta E
			// parameters are kept in fields because CreateSheetElement and the delta E calculation
			// read them later.
			IJobInformationRow jobInfoRow = _dbJobInformationDataSource.ReadJobInformationRow(iJobID, bIsFront);
			_isNP = jobInfoRow.IsNetProfilerJob;

			// delta E parameters of the job, used to calculate the total deltae
			_deParams = jobInfoRow.IDEParams;

			// Get the min and max zone numbers that contain printed data (i.e. not dimensions and timing marks)
			int iMinPrintedZone = 0;
			int iMaxPrintedZone = 0;
			// The zone range is fetched before the main reader opens. Both bounds come back as -1
			// when that query returns no row.
			GetMinMaxPrintedZones(iJobID, bIsFront, iSheetNumber, out iMinPrintedZone, out iMaxPrintedZone);

			System.Data.IDataReader reader = null;
			System.Xml.XmlNode xmlSheetNode = null;

			double dDelta = 0;
			double targetTolerance = 0;
			double fail = 0;

			// pretty vars
			ColorStructs.CIELABCOORD measuredLab = new ColorStructs.CIELABCOORD(-1, -1, -1);
			// Lab values start at -1 and are reset to -1 for rows without a measured L. The
			// primary delta E branch treats a negative L as "no Lab" and skips the row.
			ColorStructs.CIELABCOORD targetLab = new ColorStructs.CIELABCOORD(-1, -1, -1);

			try {
				AttributeToFieldMapper attributeToFieldMapper = new AttributeToFieldMapper();
				// The same mapper instance builds the query's column list and later resolves field
				// names to ordinals, so the names on both sides agree. The reader holds one row
				// per patch, with only the columns chosen for the requested attribute types.
				reader = GetDataFromDatabase(iJobID, bIsFront, iSheetNumber, setAttTypes, attributeToFieldMapper);

				// process inks
				_inkNumber = 0;
				// Display name of the previous solid ink; a change of name is what starts a new
				// ink number.
				string sLastInk = "";

				// process overprints
				int inkIndex = 0;
				// Counts distinct overprint names in row order; the count becomes the color number
				// of overprint entries.
				string sLastOverprint = "";

				bool bFirst = true;

				// GetOrdinal fails when a column name is absent, so a result set missing any of
				// these columns stops the report here, before any row is processed.
				int iColorNameIndex = reader.GetOrdinal("coName");
				int iGroupNameIndex = reader.GetOrdinal("cogrName");
				reader.GetOrdinal("zoNumber");
				int iPatchTypeIndex = reader.GetOrdinal("cotType");
				reader.GetOrdinal("zaDensity");
				int iIsSelectedForMakeOKInt = reader.GetOrdinal("iwIsSelectedForMakeOK");

				// Maps each field name that the mapper produces for the requested attribute types
				// to its ordinal. Every lookup below casts the table entry to int, which requires
				// that field to be present in the table.
				System.Collections.Hashtable fieldNameToOrdinal = attributeToFieldMapper.CreateFieldOrdinalHash(setAttTypes, reader);

				// group by attribute type
				System.Collections.Hashtable hashEAttributeToZoneData = new System.Collections.Hashtable();

				// The actual, target and OK-target ordinals for L, a and b are needed for every
				// row, whatever attribute types were requested, because measured and target Lab
				// are attached to each entry.
				int iIndexForL = (int)fieldNameToOrdinal[attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_L)];
				int iIndexForA = (int)fieldNameToOrdinal[attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_A)];
				int iIndexForB = (int)fieldNameToOrdinal[attributeToFieldMapper.GetActualFieldName(EAttributeType.ATTRIBUTE_B)];

				int iIndexForTargetL = (int)fieldNameToOrdinal[attributeToFieldMapper.GetTargetFieldName(EAttributeType.ATTRIBUTE_L)];
				int iIndexForTargetA = (int)fieldNameToOrdinal[attributeToFieldMapper.GetTargetFieldName(EAttributeType.ATTRIBUTE_A)];
				int iIndexForTargetB = (int)fieldNameToOrdinal[attributeToFieldMapper.GetTargetFieldName(EAttributeType.ATTRIBUTE_B)];

				int iIndexForOkTargetL = (int)fieldNameToOrdinal[attributeToFieldMapper.GetOkTargetFieldName(EAttributeType.ATTRIBUTE_L)];
				int iIndexForOkTargetA = (int)fieldNameToOrdinal[attributeToFieldMapper.GetOkTargetFieldName(EAttributeType.ATTRIBUTE_A)];
				int iIndexForOkTargetB = (int)fieldNameToOrdinal[attributeToFieldMapper.GetOkTargetFieldName(EAttributeType.ATTRIBUTE_B)];

				// Only one delta E type is reported per sheet: the one matching the default delta
				// E calculation in the job's parameters.
				EAttributeType primaryDeltaEAttBasedOnDeltaEPreference = AttributeTracker.GetAttributeTypeForDeltaECalculation(_deParams.GetDefaultDeltaECalculation());

				// The loop below is a do/while that processes the current row before calling Read,
				// so this call must leave the first row current. The localized message is what
				// gets reported when the sheet has no rows.
				SqlDataReaderHelper.AttemptToReadData(reader, ResourceBundleATSIICore.GetResourceBundle().GetString("Cannot generate report because the selected sheet does not exist or has no scan data."));
				do {

					// Header elements are built from the first row only, because sheet-level
					// columns such as scan time, state, memo and barcode are read from whatever
					// row is current. Text is appended before Sheet, which fixes their order in
					// the document.
					if (bFirst) {
						CreateLocalizedElement(_xmlRoot);

						xmlSheetNode = CreateSheetElement(_xmlRoot, reader, jobInfoRow, bIsFront, iSheetNumber,
														  bActualMode, iMinPrintedZone, iMaxPrintedZone);
						bFirst = false;
					}

					// cogrName becomes the Library shown for an ink. coName, after cleanup, is the
					// color name that separates inks, overprints and statistic runs.
					string sInkName = reader.GetString(iGroupNameIndex);
					string sColorName = reader.GetString(iColorNameIndex);
					// The patch type integer is cast straight to ColorBar.EPatchType. It decides
					// both the display-name rule below and how each entry is grouped later.
					ColorBar.EPatchType patchType = (ColorBar.EPatchType)reader.GetInt32(iPatchTypeIndex);

					// Paper names lose their first single-digit group, gray balance names are
					// rebuilt from their percentages, and all other names lose every dotted group.
					if (patchType == ColorBar.EPatchType.PAPER)
					{
						sColorName = this.PaperDisplayName(sColorName);
					}
					else if (patchType == ColorBar.EPatchType.GRAYTINT)
					{
						sColorName = this.GrayBalanceDisplayName(sColorName);
					}
					else
					{
						sColorName = this.ColorDisplayName(sColorName);
					}

					// Each requested attribute type yields at most one entry for this row. The
					// skips below drop L, a and b; drop delta E types other than the primary one;
					// and drop any other attribute whose actual column is null.
					foreach (EAttributeType setAttType in setAttTypes) {

						EAttributeType eAttrType = setAttType;

						// L, a and b never become entries of their own; they only feed the Lab
						// values attached to every entry.
						if (eAttrType == EAttributeType.ATTRIBUTE_L || eAttrType == EAttributeType.ATTRIBUTE_A || eAttrType == EAttributeType.ATTRIBUTE_B)
						 	continue;

						// if this is a delta e type, then only process this type through if it is the primary deltaE type for this sheet
						if (AttributeTracker.IsDeltaEAttributeType(setAttType) && setAttType != primaryDeltaEAttBasedOnDeltaEPreference)
							continue;

						// test for the dbnull values
						if (setAttType != primaryDeltaEAttBasedOnDeltaEPreference && reader.GetValue((int)fieldNameToOrdinal[attributeToFieldMapper.GetActualFieldName(eAttrType)]) == System.DBNull.Value)
							continue;

						// This is the control tolerance column for the attribute; its value
						// becomes the entry's tolerance and the limit for pass/fail. The primary
						// delta E type reaches this line even when its own actual column is null,
						// since its value is computed from Lab rather than read.
						int Index = (int)fieldNameToOrdinal[attributeToFieldMapper.GetControlToleranceFieldName(setAttType)];

						// Measured and target Lab are filled only when measured L is present; a, b
						// and the targets are then read without their own null checks. GetTarget
						// returns either the OK-target or the ordinary target value for each
						// channel.
						if (reader.GetValue(iIndexForL) != System.DBNull.Value) {
							double valL = Convert.ToDouble(reader.GetValue(iIndexForL));
							double valA = Convert.ToDouble(reader.GetValue(iIndexForA));
							double valB = Convert.ToDouble(reader.GetValue(iIndexForB));
							measuredLab = new ColorStructs.CIELABCOORD(valL, valA, valB);

							// Get the target, using the ok target sheet is configured properly
							double dTargetL = _reportDBHelper.GetTarget(reader, iIndexForOkTargetL, iIndexForTargetL, iPatchTypeIndex, iIsSelectedForMakeOKInt);
							double dTargetA = _reportDBHelper.GetTarget(reader, iIndexForOkTargetA, iIndexForTargetA, iPatchTypeIndex, iIsSelectedForMakeOKInt);
							double dTargetB = _reportDBHelper.GetTarget(reader, iIndexForOkTargetB, iIndexForTargetB, iPatchTypeIndex, iIsSelectedForMakeOKInt);

							targetLab = new ColorStructs.CIELABCOORD(dTargetL, dTargetA, dTargetB);
						} else {
							measuredLab = new ColorStructs.CIELABCOORD(-1, -1, -1);
							targetLab = new ColorStructs.CIELABCOORD(-1, -1, -1);
						}

						// For the primary delta E type, the value is the delta E between measured
						// and target Lab, computed with the job's parameters, and the target is
						// fixed at 0. The later Actual minus Target is therefore the delta E
						// itself. Rows where either L is negative are skipped.
						if (eAttrType == primaryDeltaEAttBasedOnDeltaEPreference) {
							if (targetLab.L < 0 || measuredLab.L < 0)
								continue;

							targetTolerance = 0;
							dDelta = _colorCalculator.GetDeltaE(measuredLab, targetLab, _deParams);
						} else {


							// Other attributes take the database value as actual (0 when null) and
							// take the OK or ordinary target through GetTarget. The variable
							// targetTolerance therefore carries a target value, and it is passed
							// to AttributeData as the target.
							int Index2 = (int)fieldNameToOrdinal[attributeToFieldMapper.GetActualFieldName(eAttrType)];

							object valN = reader.GetValue(Index2);
							if (valN == System.DBNull.Value)
								dDelta = 0;
							else
								dDelta = Convert.ToDouble(valN);

							targetTolerance = _reportDBHelper.GetTarget(reader, (int)fieldNameToOrdinal[attributeToFieldMapper.GetOkTargetFieldName(eAttrType)], (int)fieldNameToOrdinal[attributeToFieldMapper.GetTargetFieldName(eAttrType)], iPatchTypeIndex, iIsSelectedForMakeOKInt);
						}

						// A null control tolerance is treated as 0. The value is stored as the
						// entry's tolerance and passed to CheckPassFail as the limit.
						var Index3 = reader.GetValue(Index);

						if (Index3 == System.DBNull.Value)
							fail = 0;
						else 
							fail = Convert.ToDouble(Index3);

						// Ink numbers advance only on density attributes of solid patches, and
						// only when the display name differs from the previous solid. For example,
						// solids named Cyan, Cyan, Magenta get numbers 1, 1, 2. Slots start at 1,
						// so index 0 of both ink arrays is left empty. If density is not
						// requested, no Ink elements are written and every non-overprint entry
						// gets number 0.
						if (eAttrType == EAttributeType.ATTRIBUTE_DENSITY && patchType == ColorBar.EPatchType.SOLID) {
							// if this is not the same ink, increment inkNumber
							if (sColorName != sLastInk) {
								_inkNumber++;
								sLastInk = sColorName;
								_inkName[_inkNumber] = sLastInk;
								// The display color is the named color nearest the target Lab of
								// the first density entry of that ink.
								_inkDisplayColor[_inkNumber] = FindClosestKnownColor(targetLab);
								CreateInkElement(_xmlRoot, _inkNumber, sColorName, sInkName);
							}
						}


						// Overprints are counted separately in the same way, by change of display
						// name, whatever the attribute type.
						if (patchType == ColorBar.EPatchType.OVERPRINT) {
							// if this is not the same overprint, increment overprintcounter
							if (sColorName != sLastOverprint) {
								inkIndex++;
								sLastOverprint = sColorName;
							}
						}

						// Use the total measured ink number unless we are on an overprint
						int attributeIndex = _inkNumber;
						// Overprint entries carry the overprint counter as their color number. All
						// other entries carry the current ink number, which for tints and paper is
						// the last solid ink seen before them.
						if (patchType == ColorBar.EPatchType.OVERPRINT)
							attributeIndex = inkIndex;


						AttributeData myAttrib = new AttributeData(eAttrType, sColorName, attributeIndex, patchType, dDelta, targetTolerance, fail, targetLab, measuredLab);

						// Entries are bucketed per attribute type in row order.
						// CreateAllAttributeElements relies on that order to find consecutive runs
						// of the same color.
						if (!hashEAttributeToZoneData.Contains(eAttrType))
							hashEAttributeToZoneData.Add(eAttrType, new System.Collections.ArrayList());

						((System.Collections.ArrayList)hashEAttributeToZoneData[eAttrType]).Add(myAttrib);

						// The value checked is the deviation from target, compared with the
						// control tolerance. For example, actual density 1.48 against target 1.40
						// gives 0.08. For the primary delta E the target is 0, so the delta E
						// itself is checked.
						double weighteddelta = dDelta - targetTolerance;
						this.CheckPassFail(patchType, eAttrType, fail, weighteddelta);

					}
				} while (reader.Read());

				// Sections are written only after all rows are read, because each section averages
				// entries from many rows.
				CreateAllAttributeElements(_xmlRoot, hashEAttributeToZoneData);
				hashEAttributeToZoneData.Clear();

			} finally {
				// The reader is closed even when reading or XML building throws; in that case the
				// failure flags below are never written. On success, the six flags go into the
				// Sheet element as True or False and reflect every entry checked in the loop.
				reader.Close();
			}

			// add sheet-level pass fail info
			xmlSheetNode.AppendChild(MakeTextElement("SolidInkDensityFailure", _solidInkDensityFailure.ToString()));
			xmlSheetNode.AppendChild(MakeTextElement("TrappingFailure", _trappingFailure.ToString()));
			xmlSheetNode.AppendChild(MakeTextElement("DotGainFailure", _dotGainFailure.ToString()));
			xmlSheetNode.AppendChild(MakeTextElement("CTVFailure", _ctvFailure.ToString()));
			xmlSheetNode.AppendChild(MakeTextElement("GrayBalanceFailure", _grayBalanceFailure.ToString()));
			xmlSheetNode.AppendChild(MakeTextElement("PaperFailure", _paperFailure.ToString()));

			// The returned document is the _xmlDocument field; the next Generate call replaces it
			// with a new instance.
			return _xmlDocument;
		}

		/// <summary>
		/// Checks if the specified attribute measurement is a failure based on its type.
		/// </summary>
		/// <param name="patchType"></param>
		/// <param name="eAttrType"></param>
		/// <param name="dTolerance"></param>
		/// <param name="delta"></param>
		private void CheckPassFail(ColorBar.EPatchType patchType, EAttributeType eAttrType, double dTolerance, double delta)
		{
			// Only a result that exceeds the control tolerance can set a flag, and each flag
			// depends on both patch type and attribute type. For example, dot gain or CTV on a
			// tint sets its flag, while the same attribute on a solid sets nothing. Gray solids,
			// overprint tints and patch types not listed never set a flag, and no flag is cleared
			// here.
			if (_toleranceStatusEvaluator.IsStatusControlExceeded(delta, dTolerance))
			{
				switch (patchType)
				{
					case ColorBar.EPatchType.GRAYSOLID:
					case ColorBar.EPatchType.OVERPRINTTINT:
						break;
					case ColorBar.EPatchType.SOLID:
						{
							if (eAttrType == EAttributeType.ATTRIBUTE_DENSITY)
								_solidInkDensityFailure = true;
						}
						break;
					case ColorBar.EPatchType.TINT:
						{
							if (eAttrType == EAttributeType.ATTRIBUTE_DOT_GAIN)
								_dotGainFailure = true;

							if (eAttrType == EAttributeType.ATTRIBUTE_CTV)
								_ctvFailure = true;
						}
						break;
					case ColorBar.EPatchType.OVERPRINT:
						{
							if (eAttrType == EAttributeType.ATTRIBUTE_TRAPPING)
								_trappingFailure = true;
						}
						break;
					// Gray tint patches fail on gray balance or on any delta E type. Since
					// Generate passes only the primary delta E type to this method, that type is
					// the sheet's chosen measure.
					case ColorBar.EPatchType.GRAYTINT:
						{
							switch (eAttrType)
							{
								case EAttributeType.ATTRIBUTE_GRAY_BALANCE:
								case EAttributeType.ATTRIBUTE_DELTAE_LAB:
								case EAttributeType.ATTRIBUTE_DELTAE_CMC:
								case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
								case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
									_grayBalanceFailure = true;
									break;
								default:
									break;
							}
						}
						break;
					// Paper fails on density, brightness or any delta E type; any other attribute
					// on paper leaves the flag unchanged.
					case ColorBar.EPatchType.PAPER:
						{
							switch (eAttrType)
							{
								case EAttributeType.ATTRIBUTE_DENSITY:
								case EAttributeType.ATTRIBUTE_DELTAE_LAB:
								case EAttributeType.ATTRIBUTE_DELTAE_CMC:
								case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
								case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
								case EAttributeType.ATTRIBUTE_BRIGHTNESS:
									_paperFailure = true;
									break;
								default:
									break;
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// Note: The patches that have the dimensions and timing marks are not measured and therefore show
		/// up in the datasource template, but we don't want those to show up in the report.
		/// </summary>
		/// <param name="iJobId"></param>
		/// <param name="bIsFront"></param>
		/// <param name="iSheetNumber"></param>
		/// <param name="iMinPrintedZone"></param>
		/// <param name="iMaxPrintedZone"></param>
		private void GetMinMaxPrintedZones(int iJobId, bool bIsFront, int iSheetNumber, out int iMinPrintedZone, out int iMaxPrintedZone)
		{
			// Both bounds default to -1, so a sheet without a matching zone row reports -1 for
			// each. If the procedure returns several rows, the last one wins because each read
			// overwrites the values.
			iMinPrintedZone = -1;
			iMaxPrintedZone = -1;

			System.Data.IDataReader reader = null;

			try {
				reader = GetMinMaxPrintedZonesReader(iJobId, bIsFront, iSheetNumber);

				while (reader.Read()) {
					iMinPrintedZone = reader.GetInt32(reader.GetOrdinal("MinZoneNumber"));
					iMaxPrintedZone = reader.GetInt32(reader.GetOrdinal("MaxZoneNumber"));
				}
			} finally {
				reader.Close();
			}
		}

		/// <summary>
		/// Get the data reader for the min and max printed zones
		/// </summary>
		/// <param name="iJobId"></param>
		/// <param name="bIsFront"></param>
		/// <param name="iSheetNumber"></param>
		/// <returns></returns>
		protected virtual System.Data.IDataReader GetMinMaxPrintedZonesReader(int iJobId, bool bIsFront, int iSheetNumber)
		{
			// The ThreadSafeSql scope covers building and executing the command only; the caller
			// reads and closes the returned reader after the scope has ended. The front flag goes
			// to the procedure as 1 or 0.
			using (new ThreadSafeSql()) {
				System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("sp_ZoneSelectMinMax", _connection);
				command.CommandType = System.Data.CommandType.StoredProcedure;

				// setup the args
				command.Parameters.AddWithValue("@jbID", iJobId);
				command.Parameters.AddWithValue("@pssIsFront", Convert.ToInt32(bIsFront));
				command.Parameters.AddWithValue("@snNumber", iSheetNumber);

				return command.ExecuteReader();
			}
		}

		/// <summary>
		/// Finds the closest color and sets it as the color to display in the report
		/// </summary>
		/// <param name="xmlRoot"></param>
		/// <param name="stats"></param>
		private void CreateDensityDisplayColor(System.Xml.XmlElement xmlRoot, Statistics stats)
		{
			System.Xml.XmlElement xmlDensityAttribute;
			// GetElementsByTagName searches all descendants, so this finds the first DENSITY
			// section written. Every later density color is attached to that section as Color1,
			// Color2 and so on, not to its own section.
			System.Xml.XmlNodeList xmlAttributeNodes = xmlRoot.GetElementsByTagName("DENSITY");

			if (xmlAttributeNodes == null || xmlAttributeNodes.Count == 0)
				return;

			xmlDensityAttribute = ((System.Xml.XmlElement)xmlAttributeNodes[0]);

			// For each of the color groups, search the array to see if the color already exist, if not then include it in the list 
			int arrayCounter = 0;
			string displayColor = "";
			// Picks the first ColorN name, counting from 1, that is not yet present under that
			// section. For example, with Color1 and Color2 present, the new element is Color3.
			for (arrayCounter = 1; arrayCounter <= 16; arrayCounter++)
			{
				displayColor = String.Format("Color{0}", arrayCounter);
				xmlAttributeNodes = xmlDensityAttribute.GetElementsByTagName(displayColor);
				if (xmlAttributeNodes.Count == 0)
				{
					break;
				}
			}

			// The color is the named color nearest the run's mean target Lab, written as its
			// KnownColor name.
			string closestColor = FindClosestKnownColor(stats.meanTargetLab);
			xmlDensityAttribute.AppendChild(MakeTextElement(displayColor, closestColor));
		}

		/// <summary>
		/// Finds the closest color and sets it as the color to display in the report
		/// </summary>
		/// <param name="xmlRoot"></param>
		/// <param name="displayName"></param>
		private void CreateCTVDislayColor(System.Xml.XmlElement xmlRoot, string displayName)
		{
			System.Xml.XmlElement xmlCTVAttribute = null;
			// Only direct children of the root are checked. The first CTV element found is the
			// first CTV marker written, so all CTV display colors collect on it.
			System.Xml.XmlNodeList childNodes = xmlRoot.ChildNodes;

			if (childNodes == null || childNodes.Count == 0)
				return;

			foreach (System.Xml.XmlElement child in childNodes)
			{
				if (child.Name == "CTV")
				{
					xmlCTVAttribute = child;
					break;
				}

			}
			if (xmlCTVAttribute == null)
				return;

			// Get the target color for the specified CTV color atribute and see if it's the same
			int arrayCounter;
			// Finds the ink slot whose stored solid name equals this CTV base name. The ColorN
			// element written below uses that slot number and that ink's display color.
			for (arrayCounter = 1; arrayCounter <= _inkNumber; arrayCounter++)
			{
				if (_inkName[arrayCounter] == displayName)
				 break;
			}
			string inkColor = _inkDisplayColor[arrayCounter];
			string displayColor = String.Format("Color{0}", arrayCounter);
			xmlCTVAttribute.AppendChild(MakeTextElement(displayColor, inkColor));
		}
		/// <summary>
		/// Finds the closest color and sets it as the color to display in the report
		/// </summary>
		/// <param name="xmlRoot"></param>
		/// <param name="stats"></param>
		private void CreateTrappingDislayColor(System.Xml.XmlElement xmlRoot, Statistics stats)
		{
			System.Xml.XmlElement xmlTrappingAttribute;
			// Works like CreateDensityDisplayColor, but for the first TRAPPING section, using the
			// overprint run's mean target Lab.
			System.Xml.XmlNodeList xmlAttributeNodes = xmlRoot.GetElementsByTagName("TRAPPING");

			if (xmlAttributeNodes == null || xmlAttributeNodes.Count == 0)
				return;

			xmlTrappingAttribute = ((System.Xml.XmlElement)xmlAttributeNodes[0]);

			// For each of the color groups, search the array to see if the color already exist, if not then include it in the list 
			int arrayCounter = 0;
			string displayColor = "";
			for (arrayCounter = 1; arrayCounter <= 16; arrayCounter++)
			{
				displayColor = String.Format("Color{0}", arrayCounter);
				xmlAttributeNodes = xmlTrappingAttribute.GetElementsByTagName(displayColor);
				if (xmlAttributeNodes.Count == 0)
				{
					break;
				}
			}

			string closestColor = FindClosestKnownColor(stats.meanTargetLab);
			xmlTrappingAttribute.AppendChild(MakeTextElement(displayColor, closestColor));
		}

 		/// <summary>
 		/// Fills a LAB section from a run of primary delta E entries for solids or overprints.
 		/// Titles come from _resources and values from the averaged Statistics.
 		/// </summary>
 		private void CreateLabElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			// When the target varied within the run, usesOKSheet is set and the title switches to
			// the mean Lab label.
			string targetTitle = _resources.GetTranslatedString("Lab");
			if (stats.usesOKSheet)
				targetTitle = _resources.GetTranslatedString("MeanLab");

			// titles
			xmlAttribute.AppendChild(MakeTextElement("TargetTitle", targetTitle));
			xmlAttribute.AppendChild(MakeTextElement("ToleranceTitle", _resources.GetTranslatedString("ToleranceDE")));
			xmlAttribute.AppendChild(MakeTextElement("MeasuredTitle", _resources.GetTranslatedString("MeanLab")));
			xmlAttribute.AppendChild(MakeTextElement("MeanDeltaTitle", _resources.GetTranslatedString("MeanDE")));
			xmlAttribute.AppendChild(MakeTextElement("MaxDeltaTitle", _resources.GetTranslatedString("MaxDE")));

			// values
			string target = String.Format("{0:f2} | {1:f2} | {2:f2}", stats.meanTargetLab.L, stats.meanTargetLab.a, stats.meanTargetLab.b);
			string measured = String.Format("{0:f2} | {1:f2} | {2:f2}", stats.meanMeasuredLab.L, stats.meanMeasuredLab.a, stats.meanMeasuredLab.b);

			// Target and Measured combine L, a and b as "L | a | b" with two decimals, for example
			// "50.00 | -20.00 | 10.50".
			xmlAttribute.AppendChild(MakeTextElement("Target", target));
			xmlAttribute.AppendChild(MakeTextElement("Measured", measured));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f2}", stats.tolerance)));
			// For delta E entries the actual value is the delta E itself, so Min and Max here are
			// the smallest and largest delta E in the run.
			xmlAttribute.AppendChild(MakeTextElement("Min", String.Format("{0:f2}", stats.minMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Max", String.Format("{0:f2}", stats.maxMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f2}", stats.meanDelta)));
			xmlAttribute.AppendChild(MakeTextElement("MaxDelta", String.Format("{0:f2}", stats.maxDelta)));
			// Dark, near-neutral targets (absolute L under 30, with absolute a and b under 5) get
			// empty per-channel fields; a target of 20, 1, -2 is one example. Any other target
			// gets all six channels with two decimals. The combined Target and Measured strings
			// are written in both cases.
			if (Math.Abs(stats.meanTargetLab.L) < 30 && Math.Abs(stats.meanTargetLab.a) < 5 && Math.Abs(stats.meanTargetLab.b) < 5) {
				xmlAttribute.AppendChild(MakeTextElement("TargetL", ""));
				xmlAttribute.AppendChild(MakeTextElement("TargetA", ""));
				xmlAttribute.AppendChild(MakeTextElement("TargetB", ""));
				xmlAttribute.AppendChild(MakeTextElement("MeanL", ""));
				xmlAttribute.AppendChild(MakeTextElement("MeanA", ""));
				xmlAttribute.AppendChild(MakeTextElement("MeanB", ""));
			} else {
				xmlAttribute.AppendChild(MakeTextElement("TargetL", String.Format("{0:f2}", stats.meanTargetLab.L)));
				xmlAttribute.AppendChild(MakeTextElement("TargetA", String.Format("{0:f2}", stats.meanTargetLab.a)));
				xmlAttribute.AppendChild(MakeTextElement("TargetB", String.Format("{0:f2}", stats.meanTargetLab.b)));
				xmlAttribute.AppendChild(MakeTextElement("MeanL", String.Format("{0:f2}", stats.meanMeasuredLab.L)));
				xmlAttribute.AppendChild(MakeTextElement("MeanA", String.Format("{0:f2}", stats.meanMeasuredLab.a)));
				xmlAttribute.AppendChild(MakeTextElement("MeanB", String.Format("{0:f2}", stats.meanMeasuredLab.b)));
			}
		}

		/// <summary>
		/// Fills a DENSITY section for one solid ink run. ColorNumber is the ink number that
		/// Generate gave the run's first entry, and all values use two decimals.
		/// </summary>
		private void CreateDensityElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			// One
			xmlAttribute.AppendChild(MakeTextElement("ColorNumber", stats.colorNumber.ToString()));
	
			string targetTitle = _resources.GetTranslatedString("Density");
			if (stats.usesOKSheet)
				targetTitle = _resources.GetTranslatedString("MeanDensity");

			// titles
			xmlAttribute.AppendChild(MakeTextElement("TargetTitle", targetTitle));
			xmlAttribute.AppendChild(MakeTextElement("ToleranceTitle", _resources.GetTranslatedString("ToleranceDDensity")));
			xmlAttribute.AppendChild(MakeTextElement("MeasuredTitle", _resources.GetTranslatedString("MeanDensity")));
			xmlAttribute.AppendChild(MakeTextElement("MinTitle", _resources.GetTranslatedString("MinDensity")));
			xmlAttribute.AppendChild(MakeTextElement("MaxTitle", _resources.GetTranslatedString("MaxDensity")));
			xmlAttribute.AppendChild(MakeTextElement("MeanDeltaTitle", _resources.GetTranslatedString("MeanDelta")));

			// values
			xmlAttribute.AppendChild(MakeTextElement("Target", String.Format("{0:f2}", stats.meanTarget)));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f2}", stats.tolerance)));
			xmlAttribute.AppendChild(MakeTextElement("Measured", String.Format("{0:f2}", stats.meanMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Min", String.Format("{0:f2}", stats.minMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Max", String.Format("{0:f2}", stats.maxMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f2}", stats.meanDelta)));
		}

		/// <summary>
		/// Creating a Label for the CTV id for the set of CTV colors
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="colorName"></param>
		/// <param name="target"></param>
		private void CreateCTVSpecialElement(System.Xml.XmlElement parent, string colorName, double target)
		{

			// "traditional" attribute element
			System.Xml.XmlElement ctvAttribute = _xmlDocument.CreateElement("CTV");
			// Writes a CTV marker element directly under the report root, separate from the CTV
			// sections, carrying the color name and a Statistics that holds only the given target.
			// CreateAttributeElement writes one marker with target 0 before a color's CTV sections
			// and one with target 100 after them.
			parent.AppendChild(ctvAttribute);


			ctvAttribute.AppendChild(MakeTextElement("Attribute", "CTV"));

			ctvAttribute.AppendChild(MakeTextElement("ColorName", colorName));

			Statistics ctvstats = new Statistics();
			// The synthetic name joins the color name and the target with an underscore; for
			// example, "60050" and 100 give "60050_100". usesOKSheet stays false, so the plain CTV
			// title is used.
			ctvstats.colorName = String.Format("{0}_{1}", colorName, target);
			ctvstats.colorNumber = 0;
			ctvstats.meanTarget = target;
			ctvstats.maxMeasured = 0;
			ctvstats.tolerance = 0;
			ctvstats.minMeasured = 0;
			ctvstats.maxMeasured = 0;
			ctvstats.meanDelta = 0;


			// One
			this.CreateCTVElement(ctvAttribute, ctvstats);
		}

		/// <summary>
		/// Fills a CTV section. Unlike the other sections, its ColorNumber is the running
		/// _CTVcolorNumber, which counts CTV colors, not the ink number stored in the statistics.
		/// </summary>
		private void CreateCTVElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			// half gets rid of any trailing 50% and only includes Ref and Actual
			int iHalfPercent = 0;
			string[] seperator = { "_", "%" };

			// Names are structured as such: 60050_(1.1)(1)
			string noParens = this.ColorDisplayName(stats.colorName);
			string[] split = noParens.Split(seperator, System.StringSplitOptions.RemoveEmptyEntries);
			Int32.TryParse(split[split.Length - 1], out iHalfPercent);
			
			// One
			xmlAttribute.AppendChild(MakeTextElement("ColorNumber", _CTVcolorNumber.ToString()));

			string targetTitle = _resources.GetTranslatedString("CTV");
			if (stats.usesOKSheet)
				targetTitle = _resources.GetTranslatedString("MeanCTV");

			// titles
			xmlAttribute.AppendChild(MakeTextElement("TargetTitle", targetTitle));
			xmlAttribute.AppendChild(MakeTextElement("ToleranceTitle", _resources.GetTranslatedString("ToleranceDCTV")));
			xmlAttribute.AppendChild(MakeTextElement("MeasuredTitle", _resources.GetTranslatedString("MeanCTV")));
			xmlAttribute.AppendChild(MakeTextElement("MinTitle", _resources.GetTranslatedString("MinCTV")));
			xmlAttribute.AppendChild(MakeTextElement("MaxTitle", _resources.GetTranslatedString("MaxCTV")));
			xmlAttribute.AppendChild(MakeTextElement("MeanDeltaTitle", _resources.GetTranslatedString("MeanDelta")));

			// values
			xmlAttribute.AppendChild(MakeTextElement("Target", String.Format("{0:f2}", stats.meanTarget)));
			xmlAttribute.AppendChild(MakeTextElement("Measured", String.Format("{0:f2}", stats.meanMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f2}", stats.tolerance)));
			xmlAttribute.AppendChild(MakeTextElement("Min", String.Format("{0:f2}", stats.minMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Max", String.Format("{0:f2}", stats.maxMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f2}", stats.meanDelta)));
		}

		/// <summary>
		/// Create a trapping element
		/// </summary>
		/// <param name="xmlAttribute"></param>
		/// <param name="stats"></param>
		private void CreateTrappingElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			// One
			xmlAttribute.AppendChild(MakeTextElement("ColorNumber", stats.colorNumber.ToString()));

			// Trapping values are written with no decimals, so a mean of 82.6 appears as 83. The
			// titles switch to the mean label when the target varied within the run.
			string targetTitle = this._resources.GetTranslatedString("Trapping");
			if (stats.usesOKSheet)
				targetTitle = this._resources.GetTranslatedString("MeanTrapping");

			// titles
			xmlAttribute.AppendChild(MakeTextElement("TargetTitle", targetTitle));
			xmlAttribute.AppendChild(MakeTextElement("ToleranceTitle", _resources.GetTranslatedString("ToleranceDTrapping")));
			xmlAttribute.AppendChild(MakeTextElement("MeasuredTitle", _resources.GetTranslatedString("MeanTrapping")));
			xmlAttribute.AppendChild(MakeTextElement("MinTitle", _resources.GetTranslatedString("MinTrapping")));
			xmlAttribute.AppendChild(MakeTextElement("MaxTitle", _resources.GetTranslatedString("MaxTrapping")));
			xmlAttribute.AppendChild(MakeTextElement("MeanDeltaTitle", _resources.GetTranslatedString("MeanDelta")));

			// values
			xmlAttribute.AppendChild(MakeTextElement("Target", String.Format("{0:f0}", stats.meanTarget)));
			xmlAttribute.AppendChild(MakeTextElement("Measured", String.Format("{0:f0}", stats.meanMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f0}", stats.tolerance)));
			xmlAttribute.AppendChild(MakeTextElement("Min", String.Format("{0:f0}", stats.minMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Max", String.Format("{0:f0}", stats.maxMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f0}", stats.meanDelta)));
		}

		/// <summary>
		/// Fills a GRAYBALANCE section like CreateLabElement, but always writes the six channel
		/// values. It also adds a Scale, which CalculateLabScale picks from the gap between mean
		/// measured and mean target Lab.
		/// </summary>
		private void CreateGrayBalanceElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			string targetTitle = _resources.GetTranslatedString("Lab");
			if (stats.usesOKSheet)
				targetTitle = _resources.GetTranslatedString("MeanLab");

			// titles
			xmlAttribute.AppendChild(MakeTextElement("TargetTitle", targetTitle));
			xmlAttribute.AppendChild(MakeTextElement("ToleranceTitle", _resources.GetTranslatedString("ToleranceDE")));
			xmlAttribute.AppendChild(MakeTextElement("MeasuredTitle", _resources.GetTranslatedString("MeanLab")));
			xmlAttribute.AppendChild(MakeTextElement("MeanDeltaTitle", _resources.GetTranslatedString("MeanDE")));
			xmlAttribute.AppendChild(MakeTextElement("MaxDeltaTitle", _resources.GetTranslatedString("MaxDE")));

			// values
			string target = String.Format("{0:f2} | {1:f2} | {2:f2}", stats.meanTargetLab.L, stats.meanTargetLab.a, stats.meanTargetLab.b);
			string measured = String.Format("{0:f2} | {1:f2} | {2:f2}", stats.meanMeasuredLab.L, stats.meanMeasuredLab.a, stats.meanMeasuredLab.b);

			xmlAttribute.AppendChild(MakeTextElement("Target", target));
			xmlAttribute.AppendChild(MakeTextElement("Measured", measured));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f2}", stats.tolerance)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f2}", stats.meanDelta)));
			xmlAttribute.AppendChild(MakeTextElement("MaxDelta", String.Format("{0:f2}", stats.maxDelta)));

			xmlAttribute.AppendChild(MakeTextElement("TargetL", String.Format("{0:f2}", stats.meanTargetLab.L)));
			xmlAttribute.AppendChild(MakeTextElement("TargetA", String.Format("{0:f2}", stats.meanTargetLab.a)));
			xmlAttribute.AppendChild(MakeTextElement("TargetB", String.Format("{0:f2}", stats.meanTargetLab.b)));
			xmlAttribute.AppendChild(MakeTextElement("MeanL", String.Format("{0:f2}", stats.meanMeasuredLab.L)));
			xmlAttribute.AppendChild(MakeTextElement("MeanA", String.Format("{0:f2}", stats.meanMeasuredLab.a)));
			xmlAttribute.AppendChild(MakeTextElement("MeanB", String.Format("{0:f2}", stats.meanMeasuredLab.b)));

			double scale = CalculateLabScale(stats);
			xmlAttribute.AppendChild(MakeTextElement("Scale", String.Format("{0:f0}", scale)));

		}

		/// <summary>
		/// Title elements shared by the three paper layouts.
		/// </summary>
		private void CreatePaperTitles(System.Xml.XmlElement xmlAttribute)
		{
			xmlAttribute.AppendChild(MakeTextElement("TargetTitle", "Target"));
			xmlAttribute.AppendChild(MakeTextElement("ToleranceTitle", _resources.GetTranslatedString("Tolerance")));
			xmlAttribute.AppendChild(MakeTextElement("MeasuredTitle", _resources.GetTranslatedString("Measured")));
			xmlAttribute.AppendChild(MakeTextElement("MeanDeltaTitle", _resources.GetTranslatedString("MeanDelta")));
			xmlAttribute.AppendChild(MakeTextElement("MaxDeltaTitle", _resources.GetTranslatedString("MaxDelta")));
		}

		/// <summary>
		/// Paper layout for delta E runs: the same Lab values and Scale as gray balance, under the
		/// shared paper titles.
		/// </summary>
		private void CreatePaperLabElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			// titles
			CreatePaperTitles(xmlAttribute);

			// values
			string target = String.Format("{0:f2} | {1:f2} | {2:f2}", stats.meanTargetLab.L, stats.meanTargetLab.a, stats.meanTargetLab.b);
			string measured = String.Format("{0:f2} | {1:f2} | {2:f2}", stats.meanMeasuredLab.L, stats.meanMeasuredLab.a, stats.meanMeasuredLab.b);

			xmlAttribute.AppendChild(MakeTextElement("Target", target));
			xmlAttribute.AppendChild(MakeTextElement("Measured", measured));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f2}", stats.tolerance)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f2}", stats.meanDelta)));
			xmlAttribute.AppendChild(MakeTextElement("MaxDelta", String.Format("{0:f2}", stats.maxDelta)));

			xmlAttribute.AppendChild(MakeTextElement("TargetL", String.Format("{0:f2}", stats.meanTargetLab.L)));
			xmlAttribute.AppendChild(MakeTextElement("TargetA", String.Format("{0:f2}", stats.meanTargetLab.a)));
			xmlAttribute.AppendChild(MakeTextElement("TargetB", String.Format("{0:f2}", stats.meanTargetLab.b)));
			xmlAttribute.AppendChild(MakeTextElement("MeanL", String.Format("{0:f2}", stats.meanMeasuredLab.L)));
			xmlAttribute.AppendChild(MakeTextElement("MeanA", String.Format("{0:f2}", stats.meanMeasuredLab.a)));
			xmlAttribute.AppendChild(MakeTextElement("MeanB", String.Format("{0:f2}", stats.meanMeasuredLab.b)));

			double scale = CalculateLabScale(stats);
			xmlAttribute.AppendChild(MakeTextElement("Scale", String.Format("{0:f0}", scale)));
		}

		/// <summary>
		/// Paper layout for density runs, with two-decimal values.
		/// </summary>
		private void CreatePaperDensityElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			// titles
			CreatePaperTitles(xmlAttribute);

			// values
			xmlAttribute.AppendChild(MakeTextElement("Target", String.Format("{0:f2}", stats.meanTarget)));
			xmlAttribute.AppendChild(MakeTextElement("Measured", String.Format("{0:f2}", stats.meanMeasured)));
			xmlAttribute.AppendChild(MakeTextElement("Tolerance", String.Format("{0:f2}", stats.tolerance)));
			xmlAttribute.AppendChild(MakeTextElement("MeanDelta", String.Format("{0:f2}", stats.meanDelta)));
			xmlAttribute.AppendChild(MakeTextElement("MaxDelta", String.Format("{0:f2}", stats.maxDelta)));
		}

		/// <summary>
		/// Brightness on paper uses exactly the density layout and titles.
		/// </summary>
		private void CreatePaperBrightnessElement(System.Xml.XmlElement xmlAttribute, Statistics stats)
		{
			CreatePaperDensityElement(xmlAttribute, stats);
		}


		/// <summary>
		/// Writes one report section from an averaged run and, for CTV runs, the marker elements
		/// around each CTV color. The display name depends on the group: CTV runs use the base name
		/// before the first '(' or '_', paper and gray balance use their own rules, and all others
		/// lose their dotted groups.
		/// </summary>
		private void CreateAttributeElement(System.Xml.XmlElement xmlRoot, Statistics stats)
		{
			string displayName;
			if (stats.groupName == "CTV")
			{
				displayName = this.ColorBaseName(stats.colorName);
			}
			else if (stats.groupName == "PAPER")
			{
				displayName = this.PaperDisplayName(stats.colorName);
			}
			else if (stats.groupName == "GRAYBALANCE")
			{
				displayName = this.GrayBalanceDisplayName(stats.colorName);
			}
			else
			{
				displayName = this.ColorDisplayName(stats.colorName);
			}

			// need CTV colorumn element wrapping the CTV15_(1.1)(1) 15,35,50,75 patches
			if (displayName != _lastDisplayName && _CTVCount != 0) {
				// specify this is part of CTV color name
				this.CreateCTVSpecialElement(xmlRoot, _lastDisplayName, 100);

				// reset some vars
				_lastDisplayName = displayName;
				// Resetting the count closes the open CTV run; the marker just written used the
				// previous name with target 100. A run is closed only when a later statistic with
				// another display name arrives, so a CTV run at the very end of the list gets no
				// closing marker.
				_CTVCount = 0;
			}


			// Opening a CTV run advances the color counter, writes a target-0 marker and the
			// matching ink display color, and sets the count to 1. The CTV case below raises the
			// count again. Example: CTV runs for base names A, A, B produce marker A(0), A, A,
			// marker A(100), marker B(0), B.
			if (stats.groupName == "CTV" && _CTVCount == 0) {
				_CTVcolorNumber++;

				// specify this is part of CTV color name
				this.CreateCTVSpecialElement(xmlRoot, displayName, 0);
				this.CreateCTVDislayColor(xmlRoot, displayName);

				_lastDisplayName = displayName;
				_CTVCount++;


			}

			// "traditional" attribute element
			System.Xml.XmlElement xmlAttribute = _xmlDocument.CreateElement(stats.groupName);
			xmlRoot.AppendChild(xmlAttribute);

			// The Attribute text is the translated attribute type; for a LAB section this is the
			// sheet's delta E type.
			string fullAttributeType = ResourceBundleEAttributeType.GetResourceBundle().GetString(stats.attributeType);
			xmlAttribute.AppendChild(MakeTextElement("Attribute", fullAttributeType));
			xmlAttribute.AppendChild(MakeTextElement("ColorName", displayName));

			switch (stats.groupName)
			{
				case "LAB":
					this.CreateLabElement(xmlAttribute, stats);
					break;
				case "DENSITY":
					this.CreateDensityElement(xmlAttribute, stats);
					CreateDensityDisplayColor(xmlRoot, stats);
					break;
				case "CTV":
					{
						this.CreateCTVElement(xmlAttribute, stats);
						// Increment the counter for CTV attribute groups because they are a combination of three attributes each
						_CTVCount++;
						break;
					}
				case "TRAPPING":
					{
						this.CreateTrappingElement(xmlAttribute, stats);
						CreateTrappingDislayColor(xmlRoot, stats);
						break;
					}
				case "GRAYBALANCE":
					{
						this.CreateGrayBalanceElement(xmlAttribute, stats);
						break;
					}
				case "PAPER":
					{
						// Paper sections choose their layout by attribute type, and all four delta
						// E types share the Lab layout.
						switch (stats.attributeType)
						{
							case EAttributeType.ATTRIBUTE_DENSITY:
								this.CreatePaperDensityElement(xmlAttribute, stats);
								break;
							case EAttributeType.ATTRIBUTE_DELTAE_LAB:
							case EAttributeType.ATTRIBUTE_DELTAE_CMC:
							case EAttributeType.ATTRIBUTE_DELTAE_CIE94:
							case EAttributeType.ATTRIBUTE_DELTAE_CIE2000:
								this.CreatePaperLabElement(xmlAttribute, stats);
								break;
							case EAttributeType.ATTRIBUTE_GRAYNESS:
								// not supported
								break;
							case EAttributeType.ATTRIBUTE_BRIGHTNESS:
								this.CreatePaperBrightnessElement(xmlAttribute, stats);
								break;
						}
						break;
					}
			}

			xmlAttribute.AppendChild(MakeTextElement("Failures", stats.failCount.ToString()));

			// Percent in tolerance is the share of entries that did not exceed tolerance, rounded
			// to a whole number; for example, 10 entries with 3 failures give 70.
			double percentInTolerance = (double)(stats.totalCount - stats.failCount) / (double)stats.totalCount * 100.0;
			xmlAttribute.AppendChild(MakeTextElement("PercentInTol", String.Format("{0:f0}", percentInTolerance)));

		}

		/// <summary>
		/// Flattens the per-attribute lists into one list in a fixed section order, tagging each
		/// entry with its group name. It then walks that list once, averaging each run of
		/// consecutive entries with the same group, color name and attribute type, and writes one
		/// section per run.
		/// </summary>
		private void CreateAllAttributeElements(System.Xml.XmlElement xmlRoot, System.Collections.IDictionary hashEAttributeToZoneData)
		{
			System.Collections.ArrayList eAttributes = new System.Collections.ArrayList(hashEAttributeToZoneData.Keys);
			eAttributes.Sort();

			System.Collections.ArrayList fullList = new System.Collections.ArrayList();

			// LAB
			System.Collections.ArrayList attributeList;

			// Delta E types in the order they are visited. Generate stores entries only for the
			// primary delta E type, so at most one of these lists exists.
			EAttributeType[] grouping = { EAttributeType.ATTRIBUTE_DELTAE_CIE2000, EAttributeType.ATTRIBUTE_DELTAE_CIE94, EAttributeType.ATTRIBUTE_DELTAE_CMC, EAttributeType.ATTRIBUTE_DELTAE_LAB };

			// Solids are added before overprints, so in the LAB group every solid run precedes
			// every overprint run.
			foreach (EAttributeType att in grouping) {
				attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[att];
				if (attributeList != null) {
					foreach (AttributeData data in attributeList) {
						if (data.PatchType == ColorBar.EPatchType.SOLID) {
							data.GroupName = "LAB";
							fullList.Add(data);
						}
					}
				}
			}
			foreach (EAttributeType att in grouping) {
				attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[att];
				if (attributeList != null) {
					foreach (AttributeData data in attributeList) {
						if (data.PatchType == ColorBar.EPatchType.OVERPRINT) {
							data.GroupName = "LAB";
							fullList.Add(data);
						}
					}
				}
			}

			// DENSITY
			attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_DENSITY];
			// A density entry lands in DENSITY only for solid patches. Density on paper is picked
			// up by the PAPER pass below, and density on any other patch type is not placed in a
			// section.
			if (attributeList != null) {
				foreach (AttributeData data in attributeList) {
					if (data.PatchType == ColorBar.EPatchType.SOLID) {
						data.GroupName = "DENSITY";
						fullList.Add(data);
					}
				}
			}

			// CTV
			attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_CTV];
			// CTV sections take entries from tint patches only, and trapping sections below take
			// entries from overprints only.
			if (attributeList != null) {
				foreach (AttributeData data in attributeList) {
					if (data.PatchType == ColorBar.EPatchType.TINT) {
						data.GroupName = "CTV";
						fullList.Add(data);
					}
				}
			}

			// TRAPPING
			attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[EAttributeType.ATTRIBUTE_TRAPPING];
			if (attributeList != null) {
				foreach (AttributeData data in attributeList) {
					if (data.PatchType == ColorBar.EPatchType.OVERPRINT) {
						data.GroupName = "TRAPPING";
						fullList.Add(data);
					}
				}
			}

			// GRAYBALANCE
			foreach (EAttributeType att in grouping) {
				attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[att];
				if (attributeList != null) {
					foreach (AttributeData data in attributeList) {
						if (data.PatchType == ColorBar.EPatchType.GRAYTINT) {
							data.GroupName = "GRAYBALANCE";
							fullList.Add(data);
						}
					}
				}
			}

			// PAPER
			EAttributeType[] paperGrouping = { EAttributeType.ATTRIBUTE_DELTAE_CIE2000, EAttributeType.ATTRIBUTE_DELTAE_CIE94, EAttributeType.ATTRIBUTE_DELTAE_CMC, EAttributeType.ATTRIBUTE_DELTAE_LAB,
                                                EAttributeType.ATTRIBUTE_DENSITY, EAttributeType.ATTRIBUTE_BRIGHTNESS };
			// Paper runs are ordered delta E first, then density, then brightness.
			foreach (EAttributeType att in paperGrouping) {
				attributeList = (System.Collections.ArrayList)hashEAttributeToZoneData[att];
				if (attributeList != null) {
					foreach (AttributeData data in attributeList) {
						if (data.PatchType == ColorBar.EPatchType.PAPER) {
							data.GroupName = "PAPER";
							fullList.Add(data);
						}
					}
				}
			}

			// Reset these values and go through all of the data
			_CTVCount = 0;
			_CTVcolorNumber = 0;
			if (fullList.Count == 0)
				return;
			// The first entry seeds the running statistics. The group, attribute type, color name,
			// color number and tolerance of every run come from that run's first entry.
			AttributeData tempAttributeData = (AttributeData)fullList[0];
			Statistics tempStats = new Statistics();
			tempStats.groupName = tempAttributeData.GroupName;
			tempStats.attributeType = tempAttributeData.AttributeType;
			tempStats.colorName = tempAttributeData.ColorName;
			tempStats.colorNumber = tempAttributeData.ColorNumber;
			tempStats.tolerance = tempAttributeData.Tolerance;

			foreach (AttributeData data in fullList) {
				// A change in group, color name or attribute type ends the current run: its sums
				// are divided by the count to give means, and its section is written before the
				// new run starts. Entries with matching keys that are not adjacent form separate
				// runs and separate sections.
				if (data.GroupName != tempAttributeData.GroupName || data.ColorName != tempAttributeData.ColorName
					|| data.AttributeType != tempAttributeData.AttributeType) {
					tempStats.meanTarget /= tempStats.totalCount;
					tempStats.meanMeasured /= tempStats.totalCount;
					tempStats.meanDelta /= tempStats.totalCount;

					tempStats.meanMeasuredLab.L /= tempStats.totalCount;
					tempStats.meanMeasuredLab.a /= tempStats.totalCount;
					tempStats.meanMeasuredLab.b /= tempStats.totalCount;
					tempStats.meanTargetLab.L /= tempStats.totalCount;
					tempStats.meanTargetLab.a /= tempStats.totalCount;
					tempStats.meanTargetLab.b /= tempStats.totalCount;

					this.CreateAttributeElement(xmlRoot, tempStats);

					tempAttributeData = data;
					tempStats = new Statistics();
					tempStats.groupName = tempAttributeData.GroupName;
					tempStats.attributeType = tempAttributeData.AttributeType;
					tempStats.colorName = tempAttributeData.ColorName;
					tempStats.colorNumber = tempAttributeData.ColorNumber;
					tempStats.tolerance = tempAttributeData.Tolerance;
				}

				// Sums accumulate here and become means at the end of the run; delta is actual
				// minus target. For two density patches with target 1.40 and actuals 1.45 and
				// 1.35, the mean measured value is 1.40, the mean delta is 0, and the max delta is
				// 0.05.
				tempStats.meanTarget += data.Target;
				tempStats.meanMeasured += data.Actual;

				double delta = data.Actual - data.Target;
				tempStats.meanDelta += delta;

				tempStats.meanTargetLab.L += data.TargetLab.L;
				tempStats.meanTargetLab.a += data.TargetLab.a;
				tempStats.meanTargetLab.b += data.TargetLab.b;

				tempStats.meanMeasuredLab.L += data.MeasuredLab.L;
				tempStats.meanMeasuredLab.a += data.MeasuredLab.a;
				tempStats.meanMeasuredLab.b += data.MeasuredLab.b;

				tempStats.minMeasured = Math.Min(tempStats.minMeasured, data.Actual);
				tempStats.maxMeasured = Math.Max(tempStats.maxMeasured, data.Actual);
				tempStats.maxDelta = Math.Max(tempStats.maxDelta, delta);

				// A patch counts as failed when its deviation exceeds its own stored tolerance,
				// using the same evaluator call as CheckPassFail.
				if (_toleranceStatusEvaluator.IsStatusControlExceeded(delta, data.Tolerance))
					tempStats.failCount++;

				// Compare the values of the previous iteration and see if the sheet is using the old standard
				//It doesn't matter if they match their algo or ours, we should the one we originally send over in the report
				if (data.Target != tempAttributeData.Target || data.TargetLab.L != tempAttributeData.TargetLab.L ||
				data.TargetLab.a != tempAttributeData.TargetLab.a || data.TargetLab.b != tempAttributeData.TargetLab.b) {
					// Marks a run whose targets are not all equal to the first entry's target or
					// target Lab; the section then uses the mean titles.
					tempStats.usesOKSheet = true;
				}
				tempStats.totalCount++;
			}

			// The last run never meets a change of key inside the loop, so it is averaged and
			// written here. totalCount is at least 1 because the list was checked to be non-empty.
			tempStats.meanTarget /= tempStats.totalCount;
			tempStats.meanMeasured /= tempStats.totalCount;
			tempStats.meanDelta /= tempStats.totalCount;

			tempStats.meanMeasuredLab.L /= tempStats.totalCount;
			tempStats.meanMeasuredLab.a /= tempStats.totalCount;
			tempStats.meanMeasuredLab.b /= tempStats.totalCount;
			tempStats.meanTargetLab.L /= tempStats.totalCount;
			tempStats.meanTargetLab.a /= tempStats.totalCount;
			tempStats.meanTargetLab.b /= tempStats.totalCount;

			this.CreateAttributeElement(xmlRoot, tempStats);

		} // end CreateAllAttributeElements

		/// <summary>
		/// Returns the smallest step among 1, 2, 5, 10, 20, 50 and 100 that exceeds the largest
		/// absolute channel gap between mean measured and mean target Lab, capped at 100. For
		/// example, a gap of 3.2 passes 1 and 2 and stops at 5. A gap of exactly 2 also gives 5,
		/// because each test uses &gt;=. A gap of 0.4 gives 1.
		/// </summary>
		private static double CalculateLabScale(Statistics stats)
		{
			// Calculate the max offset, either L, a, or b
			double maxoffset = Math.Max(
									Math.Max(Math.Abs(stats.meanMeasuredLab.L - stats.meanTargetLab.L),
									        Math.Abs(stats.meanMeasuredLab.a - stats.meanTargetLab.a)),
                     				         Math.Abs(stats.meanMeasuredLab.b - stats.meanTargetLab.b)
                     				);

			// Increment the ceiling based on the max offset value. 
			double ceiling = 1;

			if (maxoffset >= ceiling)
				ceiling = 2;

			if (maxoffset >= ceiling)
				ceiling = 5;

			if (maxoffset >= ceiling)
				ceiling = 10;

			if (maxoffset >= ceiling)
				ceiling = 20;

			if (maxoffset >= ceiling)
				ceiling = 50;

			if (maxoffset >= ceiling)
				ceiling = 100;

			return ceiling;
		}

		/// <summary>
		/// The shState integer is cast to ESheetState, and the enum member's name is used as the
		/// resource key for the translated sheet state.
		/// </summary>
		private static string GetSheetTypeString(System.Data.IDataRecord dataReader)
		{
			// Determine the type of sheet (Standard, or Make OK)
			return ResourceBundleATSIICore.GetResourceBundle().GetString(((ESheetState)dataReader.GetInt32(dataReader.GetOrdinal("shState"))).ToString());
		}

		/// <summary>
		/// Returns empty string if shMemo is null
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns></returns>
		private static string GetSheetMemo(System.Data.IDataRecord dataReader)
		{
			// Like the other sheet-level readers, this reads from whatever row is current, which
			// Generate makes the first row.
			int index = dataReader.GetOrdinal("shMemo");
			if (!dataReader.IsDBNull(index))
				return dataReader.GetString(index);

			return string.Empty;
		}

		/// <summary>
		/// Returns barcode as a string or empty string if null
		/// </summary>
		/// <param name="dataReader"></param>
		/// <returns></returns>
		private static string GetSheetBarcode(System.Data.IDataRecord dataReader)
		{
			int index = dataReader.GetOrdinal("shBarcode");
			if (!dataReader.IsDBNull(index))
				return dataReader.GetString(index);

			return string.Empty;
		}

		/// <summary>
		/// Returns the calibration standard as string
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		private static string GetCalibrationStandardString(System.Data.IDataRecord reader)
		{
			// A null pjCalSpaceType falls back to the legacy calibration space. Otherwise the
			// stored byte is cast to ECalSpaceType before its description is looked up.
			int index = reader.GetOrdinal("pjCalSpaceType");
			AlraLio.ColorEnumerations.ECalSpaceType calSpace = AlraLio.ColorEnumerations.CalSpaceTypeUtility.GetLegacyCalSpace();
			if (!reader.IsDBNull(index))
				calSpace = (AlraLio.ColorEnumerations.ECalSpaceType)reader.GetByte(index);

			return CalibrationSpaceTypeStrings.GetCalSpaceDescription(calSpace);

		}

		/// <summary>
		/// Writes the translated labels under a Text element. Most element names equal their
		/// resource keys, but SheetReport is read from SheetSummaryReport and SolidInkLab from
		/// SolidsAndOverprints.
		/// </summary>
		private void CreateLocalizedElement(System.Xml.XmlNode xmlRoot)
		{
			System.Xml.XmlElement xmlText = _xmlDocument.CreateElement("Text");
			xmlRoot.AppendChild(xmlText);

			xmlText.AppendChild(CreateValueElement("SheetReport", _resources.GetTranslatedString("SheetSummaryReport")));
			xmlText.AppendChild(CreateValueElement("JobSummary", _resources.GetTranslatedString("JobSummary")));
			xmlText.AppendChild(CreateValueElement("ProjectName", _resources.GetTranslatedString("ProjectName")));
			xmlText.AppendChild(CreateValueElement("JobName", _resources.GetTranslatedString("JobName")));
			xmlText.AppendChild(CreateValueElement("PressName", _resources.GetTranslatedString("PressName")));
			xmlText.AppendChild(CreateValueElement("SheetNumber", _resources.GetTranslatedString("SheetNumber")));
			xmlText.AppendChild(CreateValueElement("SheetState", _resources.GetTranslatedString("SheetState")));
			xmlText.AppendChild(CreateValueElement("StartDate", _resources.GetTranslatedString("StartDate")));
			xmlText.AppendChild(CreateValueElement("StartTime", _resources.GetTranslatedString("StartTime")));
			xmlText.AppendChild(CreateValueElement("EndDate", _resources.GetTranslatedString("EndDate")));
			xmlText.AppendChild(CreateValueElement("EndTime", _resources.GetTranslatedString("EndTime")));
			xmlText.AppendChild(CreateValueElement("Configuration", _resources.GetTranslatedString("Configuration")));
			xmlText.AppendChild(CreateValueElement("CalibrationStandard", _resources.GetTranslatedString("CalibrationStandard")));
			xmlText.AppendChild(CreateValueElement("DensityMode", _resources.GetTranslatedString("DensityMode")));
			xmlText.AppendChild(CreateValueElement("ColorMode", _resources.GetTranslatedString("ColorMode")));
			xmlText.AppendChild(CreateValueElement("DensityStatus", _resources.GetTranslatedString("DensityStatus")));
			xmlText.AppendChild(CreateValueElement("IllumObs", _resources.GetTranslatedString("IllumObs")));
			xmlText.AppendChild(CreateValueElement("JobSide", _resources.GetTranslatedString("JobSide")));
			xmlText.AppendChild(CreateValueElement("Inks", _resources.GetTranslatedString("Inks")));
			xmlText.AppendChild(CreateValueElement("Paper", _resources.GetTranslatedString("Paper")));
			xmlText.AppendChild(CreateValueElement("Name", _resources.GetTranslatedString("Name")));
			xmlText.AppendChild(CreateValueElement("Library", _resources.GetTranslatedString("Library")));
			xmlText.AppendChild(CreateValueElement("SheetMemo", _resources.GetTranslatedString("SheetMemo")));
			xmlText.AppendChild(CreateValueElement("SheetBarcode", _resources.GetTranslatedString("SheetBarcode")));
			xmlText.AppendChild(CreateValueElement("DataDisplayed", _resources.GetTranslatedString("DataDisplayed")));
			xmlText.AppendChild(CreateValueElement("StatusOverview", _resources.GetTranslatedString("StatusOverview")));
			xmlText.AppendChild(CreateValueElement("SolidInkDensity", _resources.GetTranslatedString("SolidInkDensity")));
			xmlText.AppendChild(CreateValueElement("Trapping", _resources.GetTranslatedString("Trapping")));
			xmlText.AppendChild(CreateValueElement("DotGain", _resources.GetTranslatedString("DotGain")));
			xmlText.AppendChild(CreateValueElement("TVI", _resources.GetTranslatedString("TVI")));
			xmlText.AppendChild(CreateValueElement("CTV", _resources.GetTranslatedString("CTV")));
			xmlText.AppendChild(CreateValueElement("GrayBalance", _resources.GetTranslatedString("GrayBalance")));
			xmlText.AppendChild(CreateValueElement("SolidInkLab", _resources.GetTranslatedString("SolidsAndOverprints")));
			xmlText.AppendChild(CreateValueElement("Ink", _resources.GetTranslatedString("Ink")));
			xmlText.AppendChild(CreateValueElement("Measured", _resources.GetTranslatedString("Measured")));
			xmlText.AppendChild(CreateValueElement("Lab", _resources.GetTranslatedString("Lab")));
			xmlText.AppendChild(CreateValueElement("Min", _resources.GetTranslatedString("Min")));
			xmlText.AppendChild(CreateValueElement("Max", _resources.GetTranslatedString("Max")));
			xmlText.AppendChild(CreateValueElement("Mean", _resources.GetTranslatedString("Mean")));
			xmlText.AppendChild(CreateValueElement("Target", _resources.GetTranslatedString("Target")));
			xmlText.AppendChild(CreateValueElement("Tolerance", _resources.GetTranslatedString("Tolerance")));
			xmlText.AppendChild(CreateValueElement("PercentInTolerance", _resources.GetTranslatedString("PercentInTolerance")));
			xmlText.AppendChild(CreateValueElement("Nominal", _resources.GetTranslatedString("Nominal")));
			xmlText.AppendChild(CreateValueElement("Delta", _resources.GetTranslatedString("Delta")));
			xmlText.AppendChild(CreateValueElement("PercentTint", _resources.GetTranslatedString("PercentTint")));
		}


		/// <summary>
		/// Writes the Sheet header from the job information and the current reader row. Generate
		/// appends the failure flags to the returned element once all rows are processed.
		/// </summary>
		private System.Xml.XmlNode CreateSheetElement(System.Xml.XmlNode xmlRoot, System.Data.IDataRecord dataReader, IJobInformationRow jobInfoRow, bool bIsFront, int iSheetNumber, bool bActualMode, int iMinPrintedZone, int iMaxPrintedZone)
		{
			System.Xml.XmlElement xmlSheet = _xmlDocument.CreateElement("Sheet");
			xmlRoot.AppendChild(xmlSheet);

			xmlSheet.AppendChild(MakeTextElement("Project", jobInfoRow.ProjectName));
			xmlSheet.AppendChild(MakeTextElement("JobName", jobInfoRow.JobName));
			xmlSheet.AppendChild(MakeTextElement("PressName", jobInfoRow.PressName));
			xmlSheet.AppendChild(MakeTextElement("SheetNumber", iSheetNumber.ToString()));
			xmlSheet.AppendChild(MakeTextElement("State", GetSheetTypeString(dataReader)));
			xmlSheet.AppendChild(MakeTextElement("Paper", this.PaperDisplayName(jobInfoRow.PaperName)));
			xmlSheet.AppendChild(MakeTextElement("PaperLibrary", jobInfoRow.PaperGroupName));

			DateTime createdDate = jobInfoRow.CreationTime;
			// The date is the part of DateTime.Date.ToString() before the first space, so its
			// format follows the current culture. The time is TimeOfDay without fractional
			// seconds; for example, 14:05:09.1234567 becomes 14:05:09.
			string sDate = createdDate.Date.ToString().Split(' ')[0];
			string sTime = createdDate.TimeOfDay.ToString().Split('.')[0];
			xmlSheet.AppendChild(MakeTextElement("StartDate", sDate));
			xmlSheet.AppendChild(MakeTextElement("StartTime", sTime));

			// End date and time come from the sheet's scan time, while start date and time use the
			// job's creation time.
			DateTime scannedDate = dataReader.GetDateTime(dataReader.GetOrdinal("shScanningDateTime"));
			sDate = scannedDate.Date.ToString().Split(' ')[0];
			sTime = scannedDate.TimeOfDay.ToString().Split('.')[0];
			xmlSheet.AppendChild(MakeTextElement("EndDate", sDate));
			xmlSheet.AppendChild(MakeTextElement("EndTime", sTime));

			xmlSheet.AppendChild(MakeTextElement("CalibrationStandard", GetCalibrationStandardString(dataReader)));
			xmlSheet.AppendChild(MakeTextElement("DensityMode", jobInfoRow.DensitometricMeasurementCondition.ToString()));
			xmlSheet.AppendChild(MakeTextElement("ColorMode", jobInfoRow.ColorimetricMeasurementCondition.ToString()));
			xmlSheet.AppendChild(MakeTextElement("DensityStatus", jobInfoRow.DensityStatus.ToString()));
			// The illuminant/observer label is always produced from the fixed D50_2 value.
			xmlSheet.AppendChild(MakeTextElement("IllumObs", ATSIICore.OutputGenerator.FileWriterUtil.GetIllumName(AlraLio.ColorEnumerations.EIllumObs.D50_2)));
			xmlSheet.AppendChild(MakeTextElement("JobSide", GetJobSideString(bIsFront)));

			xmlSheet.AppendChild(MakeTextElement("Memo", GetSheetMemo(dataReader)));
			xmlSheet.AppendChild(MakeTextElement("Barcode", GetSheetBarcode(dataReader)));

			// The zone range computed before reading is written as given, which is -1 when no
			// range was found.
			xmlSheet.AppendChild(MakeTextElement("MinPrintedZone", iMinPrintedZone.ToString()));
			xmlSheet.AppendChild(MakeTextElement("MaxPrintedZone", iMaxPrintedZone.ToString()));

			xmlSheet.AppendChild(MakeTextElement("IsPL", this._isPL.ToString()));
			xmlSheet.AppendChild(MakeTextElement("IsNP", this._isNP.ToString()));
			
			// DataMode is the translated Actual or Difference label, chosen by bActualMode.
			if (bActualMode) {
				xmlSheet.AppendChild(MakeTextElement("DataMode", _resources.GetTranslatedString("Actual")));
			} else {
				xmlSheet.AppendChild(MakeTextElement("DataMode", _resources.GetTranslatedString("Difference")));
			}

			return xmlSheet;
		}

		
		/// <summary>
		/// Reports whether any ink well row of the job side has a non-null codPLGUID. It takes its
		/// own connection from ATSIIAppsHelper instead of _connection, picks the front or back
		/// procedure, allows 60 seconds, and reads every row even after a match is found. It is
		/// virtual, so a derived class can supply the flag without a database.
		/// </summary>
		public virtual bool HasPantoneLiveColors(int jobID, bool isFront)
		{
			using (new ThreadSafeSql()) {
				bool hasPL = false;
				System.Data.SqlClient.SqlConnection dbconn = ATSIIAppsHelper.GetSqlConnection();
				System.Data.SqlClient.SqlCommand command = null;
				if (isFront) {
					command = new System.Data.SqlClient.SqlCommand("sp_InkWellsFrontSelect", dbconn);
				} else {
					command = new System.Data.SqlClient.SqlCommand("sp_InkWellsBackSelect", dbconn);
				}

				command.CommandType = System.Data.CommandType.StoredProcedure;
				command.Parameters.Add("@jbID", System.Data.SqlDbType.Int).Value = jobID;
				command.CommandTimeout = 60;

				System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();

				try {
					int guidIndex = reader.GetOrdinal("codPLGUID");
					while (reader.Read()) {
						if (reader.GetValue(guidIndex) != System.DBNull.Value) {
							hasPL = true;
						}
					}
				} finally {
					if (reader != null)
						reader.Close();
				}

				return hasPL;
			}
		}


		/// <summary>
		/// Writes one Ink element with its number, its display name and, as Library, the group name
		/// from cogrName. Generate calls it once for each new solid ink, in row order.
		/// </summary>
		private void CreateInkElement(System.Xml.XmlNode xmlRoot, int Number, string Name, string Library)
		{
			System.Xml.XmlElement xmlInk = _xmlDocument.CreateElement("Ink");
			xmlRoot.AppendChild(xmlInk);

			xmlInk.AppendChild(MakeTextElement("Number", Number.ToString()));
			xmlInk.AppendChild(MakeTextElement("Name", Name));
			xmlInk.AppendChild(MakeTextElement("Library", Library));
		}

		/// <summary>
		/// Front maps to the translated Top label and back to the translated Bottom label.
		/// </summary>
		private static string GetJobSideString(bool bIsFront)
		{
			// Gets job side as string
			if (bIsFront) {
				return ResourceBundleATSIICore.GetResourceBundle().GetString("Top");
			} else {
				return ResourceBundleATSIICore.GetResourceBundle().GetString("Bottom");
			}
		}
		/// <summary>
		/// Joins the translated names of the attribute types with a comma and a space, skipping
		/// null entries; for example, two types give their two names separated by ", ".
		/// </summary>
		private static string GetComputation(System.Collections.ICollection setAttTypes)
		{
			// Gets comps as comma seperated string
			System.Collections.IEnumerator enumAttTypes = setAttTypes.GetEnumerator();
			System.Text.StringBuilder Text = new System.Text.StringBuilder();
			int counter = 0;

			while (enumAttTypes.MoveNext()) {
				if (enumAttTypes.Current != null) {
					Text.Append(ResourceBundleEAttributeType.GetResourceBundle().GetString((EAttributeType)enumAttTypes.Current));
					if (counter + 1 < setAttTypes.Count) {
						Text.Append(", ");
					}
					counter++;
				}
			}

			return Text.ToString();
		}


		/// <summary>
		/// Creates an element with a single text child from the report document. The element is not
		/// attached, so callers append it where needed.
		/// </summary>
		private System.Xml.XmlElement MakeTextElement(string strElementName, string strElementValue)
		{
			System.Xml.XmlElement newElement = _xmlDocument.CreateElement(strElementName);
			newElement.AppendChild(_xmlDocument.CreateTextNode(strElementValue));
			return newElement;
		}

		/// <summary>
		/// Runs sp_SheetReport for the job, side and sheet with a 600-second timeout. ReportHelper
		/// builds select and where fragments from the requested attribute types, and they are
		/// passed as NVarChar parameters for the procedure to put into its query, so the returned
		/// columns depend on them. The method is virtual so the row source can be replaced.
		/// </summary>
		protected virtual System.Data.IDataReader GetDataFromDatabase(int ijbID, bool bIsFront, int iSheetNumber, Set setAttTypes, AttributeToFieldMapper attributeToFieldMapper)
		{
			using (new ThreadSafeSql()) {
				System.Data.SqlClient.SqlCommand command;

				//Command
				command = new System.Data.SqlClient.SqlCommand("sp_SheetReport", _connection);
				command.CommandType = System.Data.CommandType.StoredProcedure;
				command.CommandTimeout = 600;

				//Parameters
				command.Parameters.Add("@jbID", System.Data.SqlDbType.Int).Value = ijbID;
				command.Parameters.Add("@pssISFront", System.Data.SqlDbType.Bit).Value = bIsFront ? 1 : 0;
				command.Parameters.Add("@snNumber", System.Data.SqlDbType.Int).Value = iSheetNumber;


				ReportHelper reportHelper = new ReportHelper(attributeToFieldMapper);
				// The stored procedure will populate SELECT statement
				string strSelectAttributes = reportHelper.GetSelectQueryByAttributeType(setAttTypes);
				command.Parameters.Add("@strSelectAttributes", System.Data.SqlDbType.NVarChar).Value = strSelectAttributes;

				// The stored procedure will populate WHERE statement
				string whereAtributes = reportHelper.GetWhereQueryByAttributeType(setAttTypes);
				command.Parameters.Add("@strWhereAttributes", System.Data.SqlDbType.NVarChar).Value = whereAtributes;

				return command.ExecuteReader();
			}


		}


		/// <summary>
		/// Built the same way as MakeTextElement; used for the localized labels under Text.
		/// </summary>
		private System.Xml.XmlElement CreateValueElement(string elementName, string value)
		{
			System.Xml.XmlElement newElement = _xmlDocument.CreateElement(elementName);
			newElement.AppendChild(_xmlDocument.CreateTextNode(value));
			return newElement;
		}


		/// <summary>
		/// Searches the named colors linearly using the CIEDE2000 difference from GetLabToDE2000.
		/// The first color with the smallest difference wins, because only a strictly smaller value
		/// replaces it, and an exact match ends the search. The result is the KnownColor name, such
		/// as "Maroon".
		/// </summary>
		private string FindClosestKnownColor(ColorStructs.CIELABCOORD lab)
		{
			double deltaE = 0;
			double minDeltaE = 100000000;
			int indexColor = 0;
			for (int count = 0; count < knownColors.Length; count++)
			{
				ColorStructs.CIELABCOORD refLab = new ColorStructs.CIELABCOORD(knownColorLab[count, 0],
						knownColorLab[count, 1],
						knownColorLab[count, 2]);

				deltaE = _colorCalculator.GetLabToDE2000(ref lab, ref refLab, 3.0, 1, 1);

				if (deltaE < minDeltaE)
				{
					minDeltaE = deltaE;
					indexColor = count;
				}

				if (deltaE == 0)
					break;
			}

			return knownColors[indexColor].ToString();
		}

		/// <summary>
		/// Holds the data for each sheet report element
		/// </summary>
		private class AttributeData
		{
			#region Data Members

			/// <summary>
			/// Only the group name can change after construction. It starts empty, and
			/// CreateAllAttributeElements sets it when placing the entry in a section.
			/// </summary>
			private string _groupName;

			private readonly EAttributeType _attributeType;

			private readonly string _colorName;

			private readonly int _colorNumber;

			private readonly ColorBar.EPatchType _patchType;

			private readonly double _actual;

			private readonly double _target;

			private readonly double _tolerance;

			private readonly ColorStructs.CIELABCOORD _targetLab;

			private readonly ColorStructs.CIELABCOORD _measuredLab;
			#endregion

			#region Properties
			public string GroupName
			{
				get { return _groupName; }
				set { _groupName = value; }
			}

			public EAttributeType AttributeType
			{
				get { return _attributeType; }
			}

			public string ColorName
			{
				get { return _colorName; }
			}

			public int ColorNumber
			{
				get { return _colorNumber; }
			}

			public ColorBar.EPatchType PatchType
			{
				get { return _patchType; }
			}

			public double Actual
			{
				get { return _actual; }
			}

			public double Target
			{
				get { return _target; }
			}

			public double Tolerance
			{
				get { return _tolerance; }
			}

			public ColorStructs.CIELABCOORD TargetLab
			{
				get { return _targetLab; }
			}

			public ColorStructs.CIELABCOORD MeasuredLab
			{
				get { return _measuredLab; }
			}
			#endregion

			#region Constructor
			/// <summary>
			/// Actual, target and tolerance are stored as given. For primary delta E entries,
			/// Generate passes the delta E as the actual value and 0 as the target.
			/// </summary>
			public AttributeData(EAttributeType AttributeType, string ColorName, int ColorNumber, ColorBar.EPatchType PatchType, double dActual, double dTarget, double dTolerance, ColorStructs.CIELABCOORD targetLab, ColorStructs.CIELABCOORD measuredLab)
			{
				_groupName = "";
				_attributeType = AttributeType;
				_colorName = ColorName;
				_colorNumber = ColorNumber;
				_patchType = PatchType;
				_actual = dActual;
				_target = dTarget;
				_tolerance = dTolerance;
				_targetLab = targetLab;
				_measuredLab = measuredLab;
			}
			#endregion

		}

		/// <summary>
		/// Running sums and extremes for one run of entries. The mean fields hold sums until
		/// CreateAllAttributeElements divides them by totalCount.
		/// </summary>
		private class Statistics
		{
			public string groupName;	// big section
			public string colorName;	// smaller section
			public int colorNumber;		// smaller section #
			public EAttributeType attributeType;

			/// <summary>
			/// Set when any entry's target differs from the run's first entry.
			/// </summary>
			public bool usesOKSheet;
			public int totalCount;
			public int failCount;
			/// <summary>
			/// Tolerance of the run's first entry, not an average.
			/// </summary>
			public double tolerance;

			//Mean of the target values of this attribute
			public double meanTarget;
			public double maxMeasured;
			public double meanMeasured;
			/// <summary>
			/// Mean Delta is the average Delta amongst all of the patches of this type and colorName
			/// </summary>
			public double meanDelta;
			/// <summary>
			/// Starts at 1000 so that the first Math.Min takes any actual value below it;
			/// maxMeasured and maxDelta start at 0.
			/// </summary>
			public double minMeasured = 1000;
			/// <summary>
			/// Max Delta is the largest Delta amongst all of the patches of this type and colorName
			/// </summary>
			public double maxDelta;

			/// <summary>
			/// Lab sums start at zero and are divided by the count like the other means.
			/// </summary>
			public ColorStructs.CIELABCOORD meanMeasuredLab = new ColorStructs.CIELABCOORD(0, 0, 0);
			public ColorStructs.CIELABCOORD meanTargetLab = new ColorStructs.CIELABCOORD(0, 0, 0);
		}
	}
}
