/*
 * Stores project (job) settings as rows of a typed JobDataSet kept in a single XML file, and
 * rebuilds Project objects from those rows. Every read goes through ReloadData, which reopens and
 * parses the file on each call, so no data set is cached between calls; writes hand a whole data
 * set to IO.WriteDataSetToFileInUnicode. LoadProject and StoreProject mirror each other: each
 * scalar, ink slot and tag of a Project maps to one column of the Job row. Profiling data travels
 * through LoadProfilingInformation and StoreProfilingInformation, which translate a profiling
 * target ID to its name and back through the injected profiling target data source. A nested NUnit
 * fixture exercises loading, storing, merging, overwriting, listing and removing against sample
 * files, with mocks for the surrounding data sources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using NUnit.Framework;
using ProxyPort;

using AlraLio.ColorEnumerations;
using AlraLio.Utility;
using AlraLio.Utility.Application;
using AlraLio.Utility.IniFile;

using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Profiling;
using ATSIICore.Targets;
using ATSIICore.Util;

#nullable enable

namespace JobData
{	
	/// <summary>
	/// Implements access to a project data source that is backed by a file.
	///
	/// Since it can't use a stored procedure to store projects, or to get a list of project names, all of these are
	/// implemented here on the local file using .NET's DataSet functionality.
	/// </summary>
	/// <remarks>
	/// Certain methods of <see cref="ProjectDataSource"/> are not supported due to the file-based implementation; the
	/// GUI should avoid showing them by using <see cref="ProjectDataSource.CanRenameProject"/> and
	/// <see cref="ProjectDataSource.CanRemoveProject"/> to test for availability.
	/// </remarks>
	/// <seealso cref="ProjectDataSource"/>
	/// <seealso cref="JobDataSchema.JobDataSet"/>
	public abstract class XMLProjectDataSource : ProjectDataSource
	{
		/// <summary>
		/// The real name of the projects file -- the <code>.jtl</code> file.
		/// </summary>
		public static string PROJECTS_FILENAME = @".\projects.jtl";

		/// <summary>
		/// The file name backing this data source.
		/// </summary>
		private readonly string m_strFileName;
		
		/// <summary>
		/// Resolves profiling target IDs to names when storing, and names back to IDs when loading;
		/// it is also what GetProfilingTargetDataSource returns. The constructor rejects null, so
		/// LoadProfilingInformation and StoreProfilingInformation call it without a check of their
		/// own.
		/// </summary>
		private readonly IProfilingTargetDataSource m_profilingTargetDataSource;

		/// <summary>
		/// Standard constructor that does dependency injection on all of the neeeded data sources.
		/// </summary>
		/// <param name="fName">the name of the file backing this data source</param>
		/// <param name="profilingTargetDataSource">profiling target data source functionality</param>
		/// <param name="configurationSettings">configuration settings</param>
		/// <param name="pressToolIniFile">press tool options</param>
		/// <param name="ats2INIFile">application ini file</param>
		/// <param name="defaultSystemCalSpaceType">default calibration space type of the system</param>
		/// <exception cref="ArgumentNullException">if
		/// <paramref name="fName"/> or <paramref name="profilingTargetDataSource"/> is <c>null</c></exception>
		protected XMLProjectDataSource(string fName,
		                               IProfilingTargetDataSource profilingTargetDataSource,
		                               IConfigurationSettings configurationSettings,
		                               PressToolOptionsFromIniFile pressToolIniFile,
		                               ATS2IniFile ats2INIFile,
		                               IDefaultSystemCalSpaceType defaultSystemCalSpaceType) :
			base(configurationSettings, pressToolIniFile, ats2INIFile, defaultSystemCalSpaceType)
		{
			// Only the file name and the profiling target source are checked here; the other four
			// arguments go straight to the base constructor. The file itself is not opened or
			// tested, so a path that does not exist yet is accepted and is first touched on the
			// first load, list, remove or store.
			if (fName == null)
				throw new ArgumentNullException(nameof(fName));

			if (profilingTargetDataSource == null)
				throw new ArgumentNullException(nameof(profilingTargetDataSource));

			// Both fields are readonly, so every call on this instance works on this one path and
			// this one profiling target source for its whole lifetime.
			m_strFileName = fName;			
			m_profilingTargetDataSource = profilingTargetDataSource;
		}
		
		/// <summary>
		/// XML databases cannot rename projects.
		/// </summary>
		/// <exception cref="NotSupportedException">always, since changing the project names is not supported
		/// for XML databases</exception>
		public override int RenameProject(string strCurrentName, string strNewName)
		{
			// Throws before touching the file, whatever the arguments are, so a rename attempt
			// never changes the projects file.
			throw new NotSupportedException(ResourceBundleATSIICore.GetResourceBundle().GetString(
				"This is not supported in the xml version."));
		}

		/// <summary>
		/// The profiling target data source the projects of the file name their profiling targets in.
		/// </summary>
		protected override IProfilingTargetDataSource GetProfilingTargetDataSource()
		{
			// Hands back the instance injected at construction, which the constructor guarantees
			// is not null.
			return m_profilingTargetDataSource;
		}

		/// <summary>
		/// XML databases keep the profiling options in the project row of the file; there is no data source for them.
		/// </summary>
		/// <returns><c>null</c></returns>
		protected override IProfilingOptionsDataSource GetProfilingOptionsDataSource()
		{
			// Callers of this override must handle a null result; in XML mode the option values
			// live as columns of the Job row, written by StoreProfilingInformation and read by
			// LoadProfilingInformation.
			return null;
		}

		/// <summary>
		/// XML databases keep the profiling environment in the project row of the file; there is no data source for it.
		/// </summary>
		/// <returns><c>null</c></returns>
		protected override IProfilingEnvironmentDataSource GetProfilingEnvironmentDataSource()
		{
			// Same arrangement as the options: a null result, with the environment values kept as
			// ProfileEnv columns of the Job row.
			return null;
		}
		
		/// <summary>
		/// Gets the data set for performing operations on. It reloads the data from the file each time, so that changes
		/// from other sources are reflected.
		/// </summary>
		/// <returns>empty data set if the file did not exist, filled data set otherwise
		/// (depending on what's in the file)</returns>
		/// <exception cref="System.Xml.XmlException">if the file is not well formed xml</exception>
		/// <exception cref="System.Data.ConstraintException">if the file is well formed xml, but does not contain
		/// the correct dataset information.</exception>
		/// <seealso cref="JobDataSchema.JobDataSet"/>
		protected virtual JobDataSchema.JobDataSet ReloadData()
		{
			// Creates the folder of the static PROJECTS_FILENAME path if it is missing; the folder
			// of m_strFileName is not created here, which is why a store to a path under a missing
			// folder fails with DirectoryNotFoundException. The property pattern skips a null
			// Directory as well as an existing one.
			DirectoryInfo? fileDir = new FileInfo(PROJECTS_FILENAME).Directory;
			if (fileDir is { Exists: false })
				fileDir.Create();

			// A fresh, empty typed data set on every call; it already carries the Job table
			// schema, so ReadXml fills typed rows, and a missing file still yields a usable table
			// with zero rows.
			JobDataSchema.JobDataSet jobDataSet = new JobDataSchema.JobDataSet();	

			// Declared outside the try so the finally block can close it; it stays null when the
			// FileStream constructor itself throws.
			Stream? stream = null;
			bool isFileMissing = false;
			try
			{
				// FileMode.Open makes a missing file raise FileNotFoundException instead of
				// creating an empty file. FileShare.Read lets other readers open the file at the
				// same time, but the open fails while another handle holds write access. A missing
				// folder raises DirectoryNotFoundException, which is not caught here and reaches
				// the caller.
				stream = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				
				// Malformed XML surfaces as XmlException and XML that breaks the data set's
				// constraints as ConstraintException; both propagate to the caller after the
				// finally block closes the stream.
				jobDataSet.ReadXml(stream);
			}
			catch (FileNotFoundException e)
			{
				// if the file was not here, so we'll try to open the data with an empty data set
				// (not needed, probably, but it doesn't hurt)
				isFileMissing = true;
			}
			finally
			{
				// Runs on success, on the caught missing-file case and when ReadXml throws, so a
				// failed parse never leaves the file handle open.
				if (stream != null)
					stream.Close();
			}
					
			// Either the parsed content or, when the file did not exist, the empty data set
			// created above.
			return jobDataSet;
		}
		
		/// <summary>
		/// Loads the project data. Converts from the XML to a useful Project
		/// </summary>
		public override Project LoadProject(string strName)
		{
			// A null name is rejected before the file is read; FindByName is the typed primary-key
			// lookup on the Name column, so the name must match a stored Name.
			if (strName == null)
				throw new ArgumentNullException(nameof(strName));
			// Each load rereads the whole file, so a project stored by another instance since the
			// last call is seen here.
			JobDataSchema.JobDataSet dataSet						= ReloadData();
			// The project starts from its constructor defaults; each optional column below
			// overwrites a default only when the column holds a value, so a null column leaves
			// that default in place.
			Project                  projectToReturn           = new Project(new PressToolGraphOptions(PressToolINIFile));
			JobDataSchema.JobDataSet.JobRow? desiredProjectRow       = dataSet.Job.FindByName(strName);
			// An unknown name, and also a missing file (which yields an empty table), both end
			// here with an ApplicationException.
			if (desiredProjectRow == null)
			{
				throw new ApplicationException(string.Format(
					ResourceBundleATSIICore.GetResourceBundle().GetString("Could not find project template for name [{0}]."),
					strName));
			}
			
			// These five columns are read without a null check; a typed DataSet property throws
			// StrongTypingException when the cell is DBNull, so every project row must carry a
			// name, a press, a sheet length and the front paper color and library names.
			projectToReturn.StrName             = desiredProjectRow.Name;
			projectToReturn.StrPress            = desiredProjectRow.PressName;
			projectToReturn.DSheetLength        = desiredProjectRow.SheetLength;
			projectToReturn.StrPaperReflColName = desiredProjectRow.PaperReflsColorName;
			projectToReturn.StrPaperReflLibName = desiredProjectRow.PaperReflsLibraryName;

			// The front paper palette OID and GUID are optional; when absent the project keeps
			// whatever its constructor set.
			if (!desiredProjectRow.IsPaperReflsPLPaletteOIDNull())
				projectToReturn.PaperReflPLPaletteOID = desiredProjectRow.PaperReflsPLPaletteOID;

			// Checked separately from the OID, so a row may carry one of the two without the
			// other.
			if (!desiredProjectRow.IsPaperReflsPLGUIDNull())
				projectToReturn.PaperReflPLGUID = desiredProjectRow.PaperReflsPLGUID;

			// Handle back paper
			if (!desiredProjectRow.IsBackPaperReflsColorNameNull())
				projectToReturn.StrBackPaperReflColName = desiredProjectRow.BackPaperReflsColorName;

			// All four back-paper values are optional, unlike the front paper names, so a row
			// written without back paper data loads with the project's back-side defaults.
			if (!desiredProjectRow.IsBackPaperReflsLibraryNameNull())
				projectToReturn.StrBackPaperReflLibName = desiredProjectRow.BackPaperReflsLibraryName;

			// Same optional pattern for the back paper palette OID.
			if (!desiredProjectRow.IsBackPaperReflsPLPaletteOIDNull())
				projectToReturn.BackPaperReflPLPaletteOID = desiredProjectRow.BackPaperReflsPLPaletteOID;

			// And for the back paper GUID, again independent of the other three back-paper
			// columns.
			if (!desiredProjectRow.IsBackPaperReflsPLGUIDNull())
				projectToReturn.BackPaperReflPLGUID = desiredProjectRow.BackPaperReflsPLGUID;

			// handle back color bar names
			if (!desiredProjectRow.IsBackColorBarTopNull())
				projectToReturn.StrColorBarBackTop = desiredProjectRow.BackColorBarTop;
			// The four color bar names, two per side, are independent; any of them may be null
			// without affecting the others.
			if (!desiredProjectRow.IsBackColorBarBottomNull())
				projectToReturn.StrColorBarBackBottom = desiredProjectRow.BackColorBarBottom;

			// Handle front col bar names
			if (!desiredProjectRow.IsFrontColorBarTopNull())
				projectToReturn.StrColorBarFrontTop = desiredProjectRow.FrontColorBarTop;
			// Front bottom color bar, the last of the four optional color bar names.
			if (!desiredProjectRow.IsFrontColorBarBottomNull())
				projectToReturn.StrColorBarFrontBottom = desiredProjectRow.FrontColorBarBottom;

			// Front inks up until there is no more data
			if (!desiredProjectRow.IsTopColorNameInk1Null())
				projectToReturn.ArrStrFrontInkColorNames[0] = desiredProjectRow.TopColorNameInk1;
			// Front ink slot 1 of 16. Each ink column with suffix N feeds array index N-1, e.g.
			// TopLibraryNameInk1 goes to ArrStrFrontColorLibraryNames[0] and TopPLGUIDInk16 to
			// FrontInkPLGUIDs[15]. The four parallel arrays (color name, library name, palette
			// OID, GUID) share that index, so a slot stays consistent only if all four use the
			// same number.
			if (!desiredProjectRow.IsTopLibraryNameInk1Null())
				projectToReturn.ArrStrFrontColorLibraryNames[0] = desiredProjectRow.TopLibraryNameInk1;
			// The palette OID of a slot is tested on its own, so a slot may have a name and
			// library but no OID.
			if (!desiredProjectRow.IsTopPLPaletteOIDInk1Null())
				projectToReturn.FrontInkPLPaletteOIDs[0] = desiredProjectRow.TopPLPaletteOIDInk1;
			if (!desiredProjectRow.IsTopPLGUIDInk1Null())
				projectToReturn.FrontInkPLGUIDs[0] = desiredProjectRow.TopPLGUIDInk1;
	
			// Slot 2, index 1. Each column is tested on its own and nothing stops at the first
			// empty slot, so a row may fill later slots while leaving earlier ones empty.
			if (!desiredProjectRow.IsTopColorNameInk2Null())
				projectToReturn.ArrStrFrontInkColorNames[1] = desiredProjectRow.TopColorNameInk2;
			if (!desiredProjectRow.IsTopLibraryNameInk2Null())
				projectToReturn.ArrStrFrontColorLibraryNames[1] = desiredProjectRow.TopLibraryNameInk2;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk2Null())
				projectToReturn.FrontInkPLPaletteOIDs[1] = desiredProjectRow.TopPLPaletteOIDInk2;
			if (!desiredProjectRow.IsTopPLGUIDInk2Null())
				projectToReturn.FrontInkPLGUIDs[1] = desiredProjectRow.TopPLGUIDInk2;

			if (!desiredProjectRow.IsTopColorNameInk3Null())
				projectToReturn.ArrStrFrontInkColorNames[2] = desiredProjectRow.TopColorNameInk3;
			if (!desiredProjectRow.IsTopLibraryNameInk3Null())
				projectToReturn.ArrStrFrontColorLibraryNames[2] = desiredProjectRow.TopLibraryNameInk3;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk3Null())
				projectToReturn.FrontInkPLPaletteOIDs[2] = desiredProjectRow.TopPLPaletteOIDInk3;
			if (!desiredProjectRow.IsTopPLGUIDInk3Null())
				projectToReturn.FrontInkPLGUIDs[2] = desiredProjectRow.TopPLGUIDInk3;
			
			// Slot 4 goes to index 3, following the same suffix-minus-one rule.
			if (!desiredProjectRow.IsTopColorNameInk4Null())
				projectToReturn.ArrStrFrontInkColorNames[3] = desiredProjectRow.TopColorNameInk4;
			if (!desiredProjectRow.IsTopLibraryNameInk4Null())
				projectToReturn.ArrStrFrontColorLibraryNames[3] = desiredProjectRow.TopLibraryNameInk4;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk4Null())
				projectToReturn.FrontInkPLPaletteOIDs[3] = desiredProjectRow.TopPLPaletteOIDInk4;
			if (!desiredProjectRow.IsTopPLGUIDInk4Null())
				projectToReturn.FrontInkPLGUIDs[3] = desiredProjectRow.TopPLGUIDInk4;

			if (!desiredProjectRow.IsTopColorNameInk5Null())
				projectToReturn.ArrStrFrontInkColorNames[4] = desiredProjectRow.TopColorNameInk5;
			if (!desiredProjectRow.IsTopLibraryNameInk5Null())
				projectToReturn.ArrStrFrontColorLibraryNames[4] = desiredProjectRow.TopLibraryNameInk5;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk5Null())
				projectToReturn.FrontInkPLPaletteOIDs[4] = desiredProjectRow.TopPLPaletteOIDInk5;
			if (!desiredProjectRow.IsTopPLGUIDInk5Null())
				projectToReturn.FrontInkPLGUIDs[4] = desiredProjectRow.TopPLGUIDInk5;

			if (!desiredProjectRow.IsTopColorNameInk6Null())
				projectToReturn.ArrStrFrontInkColorNames[5] = desiredProjectRow.TopColorNameInk6;
			if (!desiredProjectRow.IsTopLibraryNameInk6Null())
				projectToReturn.ArrStrFrontColorLibraryNames[5] = desiredProjectRow.TopLibraryNameInk6;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk6Null())
				projectToReturn.FrontInkPLPaletteOIDs[5] = desiredProjectRow.TopPLPaletteOIDInk6;
			if (!desiredProjectRow.IsTopPLGUIDInk6Null())
				projectToReturn.FrontInkPLGUIDs[5] = desiredProjectRow.TopPLGUIDInk6;

			if (!desiredProjectRow.IsTopColorNameInk7Null())
				projectToReturn.ArrStrFrontInkColorNames[6] = desiredProjectRow.TopColorNameInk7;
			if (!desiredProjectRow.IsTopLibraryNameInk7Null())
				projectToReturn.ArrStrFrontColorLibraryNames[6] = desiredProjectRow.TopLibraryNameInk7;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk7Null())
				projectToReturn.FrontInkPLPaletteOIDs[6] = desiredProjectRow.TopPLPaletteOIDInk7;
			if (!desiredProjectRow.IsTopPLGUIDInk7Null())
				projectToReturn.FrontInkPLGUIDs[6] = desiredProjectRow.TopPLGUIDInk7;

			if (!desiredProjectRow.IsTopColorNameInk8Null())
				projectToReturn.ArrStrFrontInkColorNames[7] = desiredProjectRow.TopColorNameInk8;
			if (!desiredProjectRow.IsTopLibraryNameInk8Null())
				projectToReturn.ArrStrFrontColorLibraryNames[7] = desiredProjectRow.TopLibraryNameInk8;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk8Null())
				projectToReturn.FrontInkPLPaletteOIDs[7] = desiredProjectRow.TopPLPaletteOIDInk8;
			if (!desiredProjectRow.IsTopPLGUIDInk8Null())
				projectToReturn.FrontInkPLGUIDs[7] = desiredProjectRow.TopPLGUIDInk8;

			// Slot 9 goes to index 8.
			if (!desiredProjectRow.IsTopColorNameInk9Null())
				projectToReturn.ArrStrFrontInkColorNames[8] = desiredProjectRow.TopColorNameInk9;
			if (!desiredProjectRow.IsTopLibraryNameInk9Null())
				projectToReturn.ArrStrFrontColorLibraryNames[8] = desiredProjectRow.TopLibraryNameInk9;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk9Null())
				projectToReturn.FrontInkPLPaletteOIDs[8] = desiredProjectRow.TopPLPaletteOIDInk9;
			if (!desiredProjectRow.IsTopPLGUIDInk9Null())
				projectToReturn.FrontInkPLGUIDs[8] = desiredProjectRow.TopPLGUIDInk9;

			if (!desiredProjectRow.IsTopColorNameInk10Null())
				projectToReturn.ArrStrFrontInkColorNames[9] = desiredProjectRow.TopColorNameInk10;
			if (!desiredProjectRow.IsTopLibraryNameInk10Null())
				projectToReturn.ArrStrFrontColorLibraryNames[9] = desiredProjectRow.TopLibraryNameInk10;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk10Null())
				projectToReturn.FrontInkPLPaletteOIDs[9] = desiredProjectRow.TopPLPaletteOIDInk10;
			if (!desiredProjectRow.IsTopPLGUIDInk10Null())
				projectToReturn.FrontInkPLGUIDs[9] = desiredProjectRow.TopPLGUIDInk10;

			if (!desiredProjectRow.IsTopColorNameInk11Null())
				projectToReturn.ArrStrFrontInkColorNames[10] = desiredProjectRow.TopColorNameInk11;
			if (!desiredProjectRow.IsTopLibraryNameInk11Null())
				projectToReturn.ArrStrFrontColorLibraryNames[10] = desiredProjectRow.TopLibraryNameInk11;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk11Null())
				projectToReturn.FrontInkPLPaletteOIDs[10] = desiredProjectRow.TopPLPaletteOIDInk11;
			if (!desiredProjectRow.IsTopPLGUIDInk11Null())
				projectToReturn.FrontInkPLGUIDs[10] = desiredProjectRow.TopPLGUIDInk11;

			if (!desiredProjectRow.IsTopColorNameInk12Null())
				projectToReturn.ArrStrFrontInkColorNames[11] = desiredProjectRow.TopColorNameInk12;
			if (!desiredProjectRow.IsTopLibraryNameInk12Null())
				projectToReturn.ArrStrFrontColorLibraryNames[11] = desiredProjectRow.TopLibraryNameInk12;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk12Null())
				projectToReturn.FrontInkPLPaletteOIDs[11] = desiredProjectRow.TopPLPaletteOIDInk12;
			if (!desiredProjectRow.IsTopPLGUIDInk12Null())
				projectToReturn.FrontInkPLGUIDs[11] = desiredProjectRow.TopPLGUIDInk12;

			if (!desiredProjectRow.IsTopColorNameInk13Null())
				projectToReturn.ArrStrFrontInkColorNames[12] = desiredProjectRow.TopColorNameInk13;
			if (!desiredProjectRow.IsTopLibraryNameInk13Null())
				projectToReturn.ArrStrFrontColorLibraryNames[12] = desiredProjectRow.TopLibraryNameInk13;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk13Null())
				projectToReturn.FrontInkPLPaletteOIDs[12] = desiredProjectRow.TopPLPaletteOIDInk13;
			if (!desiredProjectRow.IsTopPLGUIDInk13Null())
				projectToReturn.FrontInkPLGUIDs[12] = desiredProjectRow.TopPLGUIDInk13;

			// Slot 14 goes to index 13.
			if (!desiredProjectRow.IsTopColorNameInk14Null())
				projectToReturn.ArrStrFrontInkColorNames[13] = desiredProjectRow.TopColorNameInk14;
			if (!desiredProjectRow.IsTopLibraryNameInk14Null())
				projectToReturn.ArrStrFrontColorLibraryNames[13] = desiredProjectRow.TopLibraryNameInk14;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk14Null())
				projectToReturn.FrontInkPLPaletteOIDs[13] = desiredProjectRow.TopPLPaletteOIDInk14;
			if (!desiredProjectRow.IsTopPLGUIDInk14Null())
				projectToReturn.FrontInkPLGUIDs[13] = desiredProjectRow.TopPLGUIDInk14;

			if (!desiredProjectRow.IsTopColorNameInk15Null())
				projectToReturn.ArrStrFrontInkColorNames[14] = desiredProjectRow.TopColorNameInk15;
			if (!desiredProjectRow.IsTopLibraryNameInk15Null())
				projectToReturn.ArrStrFrontColorLibraryNames[14] = desiredProjectRow.TopLibraryNameInk15;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk15Null())
				projectToReturn.FrontInkPLPaletteOIDs[14] = desiredProjectRow.TopPLPaletteOIDInk15;
			if (!desiredProjectRow.IsTopPLGUIDInk15Null())
				projectToReturn.FrontInkPLGUIDs[14] = desiredProjectRow.TopPLGUIDInk15;

			// Slot 16 is the last front slot; the indices used run 0 to 15, so the project's front
			// arrays need at least 16 entries or these assignments throw IndexOutOfRangeException.
			if (!desiredProjectRow.IsTopColorNameInk16Null())
				projectToReturn.ArrStrFrontInkColorNames[15] = desiredProjectRow.TopColorNameInk16;
			if (!desiredProjectRow.IsTopLibraryNameInk16Null())
				projectToReturn.ArrStrFrontColorLibraryNames[15] = desiredProjectRow.TopLibraryNameInk16;
			if (!desiredProjectRow.IsTopPLPaletteOIDInk16Null())
				projectToReturn.FrontInkPLPaletteOIDs[15] = desiredProjectRow.TopPLPaletteOIDInk16;
			if (!desiredProjectRow.IsTopPLGUIDInk16Null())
				projectToReturn.FrontInkPLGUIDs[15] = desiredProjectRow.TopPLGUIDInk16;

			// Back inks up until there is no more data
			if (!desiredProjectRow.IsBottomColorNameInk1Null())
				projectToReturn.ArrStrBackInkColorNames[0] = desiredProjectRow.BottomColorNameInk1;
			// Back (Bottom) ink columns mirror the front ones and feed the four Back arrays with
			// the same N-1 indexing, e.g. BottomColorNameInk1 goes to ArrStrBackInkColorNames[0].
			if (!desiredProjectRow.IsBottomLibraryNameInk1Null())
				projectToReturn.ArrStrBackColorLibraryNames[0] = desiredProjectRow.BottomLibraryNameInk1;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk1Null())
				projectToReturn.BackInkPLPaletteOIDs[0] = desiredProjectRow.BottomPLPaletteOIDInk1;
			if (!desiredProjectRow.IsBottomPLGUIDInk1Null())
				projectToReturn.BackInkPLGUIDs[0] = desiredProjectRow.BottomPLGUIDInk1;
	
			if (!desiredProjectRow.IsBottomColorNameInk2Null())
				projectToReturn.ArrStrBackInkColorNames[1] = desiredProjectRow.BottomColorNameInk2;
			if (!desiredProjectRow.IsBottomLibraryNameInk2Null())
				projectToReturn.ArrStrBackColorLibraryNames[1] = desiredProjectRow.BottomLibraryNameInk2;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk2Null())
				projectToReturn.BackInkPLPaletteOIDs[1] = desiredProjectRow.BottomPLPaletteOIDInk2;
			if (!desiredProjectRow.IsBottomPLGUIDInk2Null())
				projectToReturn.BackInkPLGUIDs[1] = desiredProjectRow.BottomPLGUIDInk2;

			if (!desiredProjectRow.IsBottomColorNameInk3Null())
				projectToReturn.ArrStrBackInkColorNames[2] = desiredProjectRow.BottomColorNameInk3;
			if (!desiredProjectRow.IsBottomLibraryNameInk3Null())
				projectToReturn.ArrStrBackColorLibraryNames[2] = desiredProjectRow.BottomLibraryNameInk3;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk3Null())
				projectToReturn.BackInkPLPaletteOIDs[2] = desiredProjectRow.BottomPLPaletteOIDInk3;
			if (!desiredProjectRow.IsBottomPLGUIDInk3Null())
				projectToReturn.BackInkPLGUIDs[2] = desiredProjectRow.BottomPLGUIDInk3;
			
			// Back slot 4 goes to index 3.
			if (!desiredProjectRow.IsBottomColorNameInk4Null())
				projectToReturn.ArrStrBackInkColorNames[3] = desiredProjectRow.BottomColorNameInk4;
			if (!desiredProjectRow.IsBottomLibraryNameInk4Null())
				projectToReturn.ArrStrBackColorLibraryNames[3] = desiredProjectRow.BottomLibraryNameInk4;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk4Null())
				projectToReturn.BackInkPLPaletteOIDs[3] = desiredProjectRow.BottomPLPaletteOIDInk4;
			if (!desiredProjectRow.IsBottomPLGUIDInk4Null())
				projectToReturn.BackInkPLGUIDs[3] = desiredProjectRow.BottomPLGUIDInk4;

			if (!desiredProjectRow.IsBottomColorNameInk5Null())
				projectToReturn.ArrStrBackInkColorNames[4] = desiredProjectRow.BottomColorNameInk5;
			if (!desiredProjectRow.IsBottomLibraryNameInk5Null())
				projectToReturn.ArrStrBackColorLibraryNames[4] = desiredProjectRow.BottomLibraryNameInk5;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk5Null())
				projectToReturn.BackInkPLPaletteOIDs[4] = desiredProjectRow.BottomPLPaletteOIDInk5;
			if (!desiredProjectRow.IsBottomPLGUIDInk5Null())
				projectToReturn.BackInkPLGUIDs[4] = desiredProjectRow.BottomPLGUIDInk5;

			if (!desiredProjectRow.IsBottomColorNameInk6Null())
				projectToReturn.ArrStrBackInkColorNames[5] = desiredProjectRow.BottomColorNameInk6;
			if (!desiredProjectRow.IsBottomLibraryNameInk6Null())
				projectToReturn.ArrStrBackColorLibraryNames[5] = desiredProjectRow.BottomLibraryNameInk6;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk6Null())
				projectToReturn.BackInkPLPaletteOIDs[5] = desiredProjectRow.BottomPLPaletteOIDInk6;
			if (!desiredProjectRow.IsBottomPLGUIDInk6Null())
				projectToReturn.BackInkPLGUIDs[5] = desiredProjectRow.BottomPLGUIDInk6;

			if (!desiredProjectRow.IsBottomColorNameInk7Null())
				projectToReturn.ArrStrBackInkColorNames[6] = desiredProjectRow.BottomColorNameInk7;
			if (!desiredProjectRow.IsBottomLibraryNameInk7Null())
				projectToReturn.ArrStrBackColorLibraryNames[6] = desiredProjectRow.BottomLibraryNameInk7;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk7Null())
				projectToReturn.BackInkPLPaletteOIDs[6] = desiredProjectRow.BottomPLPaletteOIDInk7;
			if (!desiredProjectRow.IsBottomPLGUIDInk7Null())
				projectToReturn.BackInkPLGUIDs[6] = desiredProjectRow.BottomPLGUIDInk7;

			if (!desiredProjectRow.IsBottomColorNameInk8Null())
				projectToReturn.ArrStrBackInkColorNames[7] = desiredProjectRow.BottomColorNameInk8;
			if (!desiredProjectRow.IsBottomLibraryNameInk8Null())
				projectToReturn.ArrStrBackColorLibraryNames[7] = desiredProjectRow.BottomLibraryNameInk8;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk8Null())
				projectToReturn.BackInkPLPaletteOIDs[7] = desiredProjectRow.BottomPLPaletteOIDInk8;
			if (!desiredProjectRow.IsBottomPLGUIDInk8Null())
				projectToReturn.BackInkPLGUIDs[7] = desiredProjectRow.BottomPLGUIDInk8;

			if (!desiredProjectRow.IsBottomColorNameInk9Null())
				projectToReturn.ArrStrBackInkColorNames[8] = desiredProjectRow.BottomColorNameInk9;
			if (!desiredProjectRow.IsBottomLibraryNameInk9Null())
				projectToReturn.ArrStrBackColorLibraryNames[8] = desiredProjectRow.BottomLibraryNameInk9;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk9Null())
				projectToReturn.BackInkPLPaletteOIDs[8] = desiredProjectRow.BottomPLPaletteOIDInk9;
			if (!desiredProjectRow.IsBottomPLGUIDInk9Null())
				projectToReturn.BackInkPLGUIDs[8] = desiredProjectRow.BottomPLGUIDInk9;

			// Back slot 10 goes to index 9.
			if (!desiredProjectRow.IsBottomColorNameInk10Null())
				projectToReturn.ArrStrBackInkColorNames[9] = desiredProjectRow.BottomColorNameInk10;
			if (!desiredProjectRow.IsBottomLibraryNameInk10Null())
				projectToReturn.ArrStrBackColorLibraryNames[9] = desiredProjectRow.BottomLibraryNameInk10;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk10Null())
				projectToReturn.BackInkPLPaletteOIDs[9] = desiredProjectRow.BottomPLPaletteOIDInk10;
			if (!desiredProjectRow.IsBottomPLGUIDInk10Null())
				projectToReturn.BackInkPLGUIDs[9] = desiredProjectRow.BottomPLGUIDInk10;

			if (!desiredProjectRow.IsBottomColorNameInk11Null())
				projectToReturn.ArrStrBackInkColorNames[10] = desiredProjectRow.BottomColorNameInk11;
			if (!desiredProjectRow.IsBottomLibraryNameInk11Null())
				projectToReturn.ArrStrBackColorLibraryNames[10] = desiredProjectRow.BottomLibraryNameInk11;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk11Null())
				projectToReturn.BackInkPLPaletteOIDs[10] = desiredProjectRow.BottomPLPaletteOIDInk11;
			if (!desiredProjectRow.IsBottomPLGUIDInk11Null())
				projectToReturn.BackInkPLGUIDs[10] = desiredProjectRow.BottomPLGUIDInk11;

			if (!desiredProjectRow.IsBottomColorNameInk12Null())
				projectToReturn.ArrStrBackInkColorNames[11] = desiredProjectRow.BottomColorNameInk12;
			if (!desiredProjectRow.IsBottomLibraryNameInk12Null())
				projectToReturn.ArrStrBackColorLibraryNames[11] = desiredProjectRow.BottomLibraryNameInk12;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk12Null())
				projectToReturn.BackInkPLPaletteOIDs[11] = desiredProjectRow.BottomPLPaletteOIDInk12;
			if (!desiredProjectRow.IsBottomPLGUIDInk12Null())
				projectToReturn.BackInkPLGUIDs[11] = desiredProjectRow.BottomPLGUIDInk12;

			if (!desiredProjectRow.IsBottomColorNameInk13Null())
				projectToReturn.ArrStrBackInkColorNames[12] = desiredProjectRow.BottomColorNameInk13;
			if (!desiredProjectRow.IsBottomLibraryNameInk13Null())
				projectToReturn.ArrStrBackColorLibraryNames[12] = desiredProjectRow.BottomLibraryNameInk13;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk13Null())
				projectToReturn.BackInkPLPaletteOIDs[12] = desiredProjectRow.BottomPLPaletteOIDInk13;
			if (!desiredProjectRow.IsBottomPLGUIDInk13Null())
				projectToReturn.BackInkPLGUIDs[12] = desiredProjectRow.BottomPLGUIDInk13;

			if (!desiredProjectRow.IsBottomColorNameInk14Null())
				projectToReturn.ArrStrBackInkColorNames[13] = desiredProjectRow.BottomColorNameInk14;
			if (!desiredProjectRow.IsBottomLibraryNameInk14Null())
				projectToReturn.ArrStrBackColorLibraryNames[13] = desiredProjectRow.BottomLibraryNameInk14;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk14Null())
				projectToReturn.BackInkPLPaletteOIDs[13] = desiredProjectRow.BottomPLPaletteOIDInk14;
			if (!desiredProjectRow.IsBottomPLGUIDInk14Null())
				projectToReturn.BackInkPLGUIDs[13] = desiredProjectRow.BottomPLGUIDInk14;

			if (!desiredProjectRow.IsBottomColorNameInk15Null())
				projectToReturn.ArrStrBackInkColorNames[14] = desiredProjectRow.BottomColorNameInk15;
			if (!desiredProjectRow.IsBottomLibraryNameInk15Null())
				projectToReturn.ArrStrBackColorLibraryNames[14] = desiredProjectRow.BottomLibraryNameInk15;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk15Null())
				projectToReturn.BackInkPLPaletteOIDs[14] = desiredProjectRow.BottomPLPaletteOIDInk15;
			if (!desiredProjectRow.IsBottomPLGUIDInk15Null())
				projectToReturn.BackInkPLGUIDs[14] = desiredProjectRow.BottomPLGUIDInk15;

			// Back slot 16, index 15; as on the front, the back arrays need at least 16 entries.
			if (!desiredProjectRow.IsBottomColorNameInk16Null())
				projectToReturn.ArrStrBackInkColorNames[15] = desiredProjectRow.BottomColorNameInk16;
			if (!desiredProjectRow.IsBottomLibraryNameInk16Null())
				projectToReturn.ArrStrBackColorLibraryNames[15] = desiredProjectRow.BottomLibraryNameInk16;
			if (!desiredProjectRow.IsBottomPLPaletteOIDInk16Null())
				projectToReturn.BackInkPLPaletteOIDs[15] = desiredProjectRow.BottomPLPaletteOIDInk16;
			// Last back column read; after this the ink arrays hold stored values in filled slots
			// and constructor defaults elsewhere.
			if (!desiredProjectRow.IsBottomPLGUIDInk16Null())
				projectToReturn.BackInkPLGUIDs[15] = desiredProjectRow.BottomPLGUIDInk16;

			//Tags:
			if (!desiredProjectRow.IsJobTag1Null())
				projectToReturn.ArrStrTags[0] = desiredProjectRow.JobTag1;

			// Tags use the same suffix-minus-one rule across 18 columns, JobTag1 to index 0
			// through JobTag18 to index 17, so ArrStrTags needs at least 18 entries.
			if (!desiredProjectRow.IsJobTag2Null())
				projectToReturn.ArrStrTags[1] = desiredProjectRow.JobTag2;

			if (!desiredProjectRow.IsJobTag3Null())
				projectToReturn.ArrStrTags[2] = desiredProjectRow.JobTag3;

			if (!desiredProjectRow.IsJobTag4Null())
				projectToReturn.ArrStrTags[3] = desiredProjectRow.JobTag4;

			if (!desiredProjectRow.IsJobTag5Null())
				projectToReturn.ArrStrTags[4] = desiredProjectRow.JobTag5;

			if (!desiredProjectRow.IsJobTag6Null())
				projectToReturn.ArrStrTags[5] = desiredProjectRow.JobTag6;

			if (!desiredProjectRow.IsJobTag7Null())
				projectToReturn.ArrStrTags[6] = desiredProjectRow.JobTag7;

			if (!desiredProjectRow.IsJobTag8Null())
				projectToReturn.ArrStrTags[7] = desiredProjectRow.JobTag8;

			if (!desiredProjectRow.IsJobTag9Null())
				projectToReturn.ArrStrTags[8] = desiredProjectRow.JobTag9;

			// JobTag10 goes to index 9.
			if (!desiredProjectRow.IsJobTag10Null())
				projectToReturn.ArrStrTags[9] = desiredProjectRow.JobTag10;

			if (!desiredProjectRow.IsJobTag11Null())
				projectToReturn.ArrStrTags[10] = desiredProjectRow.JobTag11;

			if (!desiredProjectRow.IsJobTag12Null())
				projectToReturn.ArrStrTags[11] = desiredProjectRow.JobTag12;

			if (!desiredProjectRow.IsJobTag13Null())
				projectToReturn.ArrStrTags[12] = desiredProjectRow.JobTag13;

			if (!desiredProjectRow.IsJobTag14Null())
				projectToReturn.ArrStrTags[13] = desiredProjectRow.JobTag14;

			if (!desiredProjectRow.IsJobTag15Null())
				projectToReturn.ArrStrTags[14] = desiredProjectRow.JobTag15;

			if (!desiredProjectRow.IsJobTag16Null())
				projectToReturn.ArrStrTags[15] = desiredProjectRow.JobTag16;

			if (!desiredProjectRow.IsJobTag17Null())
				projectToReturn.ArrStrTags[16] = desiredProjectRow.JobTag17;			
			
			// JobTag18 is the last tag, index 17.
			if (!desiredProjectRow.IsJobTag18Null())
				projectToReturn.ArrStrTags[17] = desiredProjectRow.JobTag18;

			// Both color bar locations are read without a null check, so every row must carry
			// them. The stored integer is cast straight to the enum with no range check, so an
			// integer outside the declared members still becomes an EColorbarLocation value.
			projectToReturn.EColorBarLocationFront     = (EColorbarLocation)desiredProjectRow.FrontColorBarLocation;
			projectToReturn.EColorBarLocationBack      = (EColorbarLocation)desiredProjectRow.BackColorBarLocation;

			// Density status and illuminant/observer keep the project defaults when missing;
			// present values are cast from int without validation.
			if (!desiredProjectRow.IsDensityStatusNull())
				projectToReturn.EDensityStatus         = (EDensityStatus)desiredProjectRow.DensityStatus;

			// Same int-to-enum cast for the illuminant/observer column.
			if (!desiredProjectRow.IsIlluminantObserverNull())
				projectToReturn.EIllObs                = (EIllumObs)desiredProjectRow.IlluminantObserver;
			
			// Rows without a CalSpaceType value fall back to
			// CalSpaceTypeUtility.GetLegacyCalSpace(); the tests set that utility's static flags
			// before loading such files and expect, e.g., the spectrophotometer type for the
			// pre-G7 file when SpectroEye is enabled. Rows written by StoreProject always carry
			// this column, so they never take the fallback.
			if (!desiredProjectRow.IsCalSpaceTypeNull())
				projectToReturn.CalSpaceType           = (ECalSpaceType)desiredProjectRow.CalSpaceType;
			else
				projectToReturn.CalSpaceType           = CalSpaceTypeUtility.GetLegacyCalSpace();

			// The remaining flags and numeric factors are each optional and keep the project
			// defaults when absent; StoreProject writes all of them, so only rows from other
			// sources can lack them.
			if (!desiredProjectRow.IsReStateAllSheetOnOKNull())
				projectToReturn.BReStateAllSheetOnOk   = desiredProjectRow.ReStateAllSheetOnOK;

			if (!desiredProjectRow.IsUseDensityOnlyDuringMakeReadyNull())
				projectToReturn.BUseDensityOnlyDuringMakeReady   = desiredProjectRow.UseDensityOnlyDuringMakeReady;

			// Each boolean column is tested and copied on its own; a missing one does not affect
			// its neighbours.
			if (!desiredProjectRow.IsAssumePaperBeforeFirstPatchNull())
				projectToReturn.bAssumePaperBeforeFirstPatch   = desiredProjectRow.AssumePaperBeforeFirstPatch;

			if (!desiredProjectRow.IsMinusPaperNull())
				projectToReturn.bMinusPaper = desiredProjectRow.MinusPaper;

			// The CMC columns copy one-to-one into the L and C fields of the project.
			if (!desiredProjectRow.IsLDeltaECMCNull())
				projectToReturn.dLDeltaECMC = desiredProjectRow.LDeltaECMC;

			if (!desiredProjectRow.IsCDeltaECMCNull())
				projectToReturn.dCDeltaECMC = desiredProjectRow.CDeltaECMC;

			// The CIE94 columns land in fields whose names carry an extra K; the mapping is fixed
			// by name, L to L and C to C.
			if (!desiredProjectRow.IsLDeltaECIE94Null())
				projectToReturn.dKLDeltaECIE94 = desiredProjectRow.LDeltaECIE94;

			if (!desiredProjectRow.IsCDeltaECIE94Null())
				projectToReturn.dKCDeltaECIE94 = desiredProjectRow.CDeltaECIE94;

			// VerbalColorType is stored as an int and cast back without validation, like the other
			// enum columns.
			if (!desiredProjectRow.IsVerbalColorTypeNull())
				projectToReturn.eVerbalColor = (EVerbalColorType)desiredProjectRow.VerbalColorType;

			// Copied only when present, so a row without it keeps the project's default dot gain
			// compensation.
			if (!desiredProjectRow.IsCompensationFactorForDotGainNull())
				projectToReturn.dCompensationFactorForDotGain = desiredProjectRow.CompensationFactorForDotGain;

			// Front and back wide tolerance factors load independently; the tests expect 1 for
			// both in the sample files and round-trip 2.3 and 4.5 through a merge store.
			if (!desiredProjectRow.IsFrontWideTolFactorNull())
				projectToReturn.dWideToleranceFactorFront  = desiredProjectRow.FrontWideTolFactor;

			if (!desiredProjectRow.IsBackWideTolFactorNull())
				projectToReturn.dWideToleranceFactorBack   = desiredProjectRow.BackWideTolFactor;

			// Profiling data is read last and may throw ApplicationException when the stored
			// target name does not resolve; in that case no project is returned even though every
			// other field was already read.
			LoadProfilingInformation(desiredProjectRow, projectToReturn);

			return projectToReturn;
		}
		
		/// <returns>the project names from the XML database. Can be empty, but never <c>null</c></returns>
		public override ArrayList ListProjectNames()
		{
			// Reads the file afresh; a missing file gives an empty table and therefore an empty
			// list.
			JobDataSchema.JobDataSet dataSet = ReloadData();
			// Select() with no filter returns all rows of the Job table.
			DataRow[] arrRows = dataSet.Job.Select();

			ArrayList listRetVal = new ArrayList();

			// Each row is cast to the typed JobRow to read Name; the list holds plain strings, one
			// per row, in the order Select returns them.
			foreach (JobDataSchema.JobDataSet.JobRow drRow in arrRows)
				listRetVal.Add(drRow.Name);

			return listRetVal;
		}

		/// <summary>
		/// Removes a project.
		/// </summary>
		public override void RemoveProject(string name)
		{
			// Rereads the file first, so rows written since the last call are kept when the file
			// is rewritten.
			JobDataSchema.JobDataSet dataSet = ReloadData();		

			// The fixture expects an IndexOutOfRangeException when the name is not in the file;
			// any exception here comes before the write, so the file is left as it was.
			dataSet.Job.RemoveJobRow(dataSet.Job.FindByName(name));

			// The whole data set, minus the removed row, replaces the file contents, so the row is
			// gone for every later reader.
			IO.WriteDataSetToFileInUnicode(dataSet, m_strFileName);
		}
		
		/// <summary> See <see cref="StoreProject(Project, EFileExistsMode)"/> using the normal merge into behaviour. </summary>
		/// <seealso cref="ProjectDataSource.StoreProject(Project)"/>
		public override void StoreProject(Project project)
		{
			// Merge is the default, so storing one project keeps the other projects already in the
			// file.
			StoreProject(project, EFileExistsMode.MERGEINTO_FILE);
		}

		/// <summary>
		/// XML mode allows users to either merge or overwrite the file with a new project.
		/// </summary>
		/// <param name="project">the project to save</param>
		/// <param name="existingFileMode">how to store the project from a file point of view</param>
		/// <seealso cref="ProjectDataSource.StoreProject(Project)"/>
		/// <exception cref="ArgumentNullException">if <paramref name="project"/> is <c>null</c></exception>
		public virtual void StoreProject(Project project, EFileExistsMode existingFileMode)
		{
			// Only the project itself is checked for null. A null name ends in
			// NoNullAllowedException, as TestStoreProject_WithoutNeededData expects, while other
			// null members are written like any other value.
			if (project == null)
				throw new ArgumentNullException(nameof(project));
			// A separate data set that will hold only this project's row; in merge mode it is
			// merged into the reloaded file contents, in overwrite mode it becomes the whole file.
			JobDataSchema.JobDataSet dataSet = new JobDataSchema.JobDataSet();
			
			// NewJobRow builds a row with the table's schema but does not add it to the table; it
			// is added only after every column and the profiling data are set.
			JobDataSchema.JobDataSet.JobRow drProjectRow = dataSet.Job.NewJobRow();
			
			// Unlike LoadProject, every column here is written without a test; the null checks on
			// load are what restore defaults for columns that hold no value.
			drProjectRow.Name             = project.StrName;
			drProjectRow.PressName        = project.StrPress;
			drProjectRow.SheetLength      = project.DSheetLength;
			drProjectRow.PaperReflsColorName = project.StrPaperReflColName;
			drProjectRow.PaperReflsLibraryName = project.StrPaperReflLibName;
			// The palette OID and GUID are written whether or not the project set them.
			drProjectRow.PaperReflsPLPaletteOID = project.PaperReflPLPaletteOID;
			drProjectRow.PaperReflsPLGUID = project.PaperReflPLGUID;

			// Handle back paper
			drProjectRow.BackPaperReflsColorName = project.StrBackPaperReflColName;
			// Back paper values are written on the same unconditional footing as the front ones.
			drProjectRow.BackPaperReflsLibraryName = project.StrBackPaperReflLibName;
			drProjectRow.BackPaperReflsPLPaletteOID = project.BackPaperReflPLPaletteOID;
			drProjectRow.BackPaperReflsPLGUID = project.BackPaperReflPLGUID;

			// handle back color bar names
			drProjectRow.BackColorBarTop = project.StrColorBarBackTop;
			// Color bar names for each side and tier are written even when the project holds no
			// name for them.
			drProjectRow.BackColorBarBottom = project.StrColorBarBackBottom;

			// Handle front col bar names
			drProjectRow.FrontColorBarTop = project.StrColorBarFrontTop;
			drProjectRow.FrontColorBarBottom = project.StrColorBarFrontBottom;

			//  Front Inks
			drProjectRow.TopColorNameInk1 = project.ArrStrFrontInkColorNames[0];
			// Front ink slot 1; as in LoadProject, index N-1 of the four parallel arrays feeds the
			// columns with suffix N, e.g. index 0 goes to TopColorNameInk1 and TopPLGUIDInk1.
			drProjectRow.TopLibraryNameInk1 = project.ArrStrFrontColorLibraryNames[0];
			drProjectRow.TopPLPaletteOIDInk1 = project.FrontInkPLPaletteOIDs[0];
			drProjectRow.TopPLGUIDInk1 = project.FrontInkPLGUIDs[0];
			
			// Index 1 goes to the Ink2 columns.
			drProjectRow.TopColorNameInk2 = project.ArrStrFrontInkColorNames[1];
			drProjectRow.TopLibraryNameInk2 = project.ArrStrFrontColorLibraryNames[1];
			drProjectRow.TopPLPaletteOIDInk2 = project.FrontInkPLPaletteOIDs[1];
			drProjectRow.TopPLGUIDInk2 = project.FrontInkPLGUIDs[1];

			drProjectRow.TopColorNameInk3 = project.ArrStrFrontInkColorNames[2];
			drProjectRow.TopLibraryNameInk3 = project.ArrStrFrontColorLibraryNames[2];
			drProjectRow.TopPLPaletteOIDInk3 = project.FrontInkPLPaletteOIDs[2];
			drProjectRow.TopPLGUIDInk3 = project.FrontInkPLGUIDs[2];

			drProjectRow.TopColorNameInk4 = project.ArrStrFrontInkColorNames[3];
			drProjectRow.TopLibraryNameInk4 = project.ArrStrFrontColorLibraryNames[3];
			drProjectRow.TopPLPaletteOIDInk4 = project.FrontInkPLPaletteOIDs[3];
			drProjectRow.TopPLGUIDInk4 = project.FrontInkPLGUIDs[3];

			drProjectRow.TopColorNameInk5 = project.ArrStrFrontInkColorNames[4];
			drProjectRow.TopLibraryNameInk5 = project.ArrStrFrontColorLibraryNames[4];
			drProjectRow.TopPLPaletteOIDInk5 = project.FrontInkPLPaletteOIDs[4];
			drProjectRow.TopPLGUIDInk5 = project.FrontInkPLGUIDs[4];
			
			drProjectRow.TopColorNameInk6 = project.ArrStrFrontInkColorNames[5];
			drProjectRow.TopLibraryNameInk6 = project.ArrStrFrontColorLibraryNames[5];
			drProjectRow.TopPLPaletteOIDInk6 = project.FrontInkPLPaletteOIDs[5];
			drProjectRow.TopPLGUIDInk6 = project.FrontInkPLGUIDs[5];
			
			drProjectRow.TopColorNameInk7 = project.ArrStrFrontInkColorNames[6];
			drProjectRow.TopLibraryNameInk7 = project.ArrStrFrontColorLibraryNames[6];
			drProjectRow.TopPLPaletteOIDInk7 = project.FrontInkPLPaletteOIDs[6];
			drProjectRow.TopPLGUIDInk7 = project.FrontInkPLGUIDs[6];
			
			drProjectRow.TopColorNameInk8 = project.ArrStrFrontInkColorNames[7];
			drProjectRow.TopLibraryNameInk8 = project.ArrStrFrontColorLibraryNames[7];
			drProjectRow.TopPLPaletteOIDInk8 = project.FrontInkPLPaletteOIDs[7];
			drProjectRow.TopPLGUIDInk8 = project.FrontInkPLGUIDs[7];
			
			drProjectRow.TopColorNameInk9 = project.ArrStrFrontInkColorNames[8];
			drProjectRow.TopLibraryNameInk9 = project.ArrStrFrontColorLibraryNames[8];
			drProjectRow.TopPLPaletteOIDInk9 = project.FrontInkPLPaletteOIDs[8];
			drProjectRow.TopPLGUIDInk9 = project.FrontInkPLGUIDs[8];
			
			// Index 9 goes to the Ink10 columns.
			drProjectRow.TopColorNameInk10 = project.ArrStrFrontInkColorNames[9];
			drProjectRow.TopLibraryNameInk10 = project.ArrStrFrontColorLibraryNames[9];
			drProjectRow.TopPLPaletteOIDInk10 = project.FrontInkPLPaletteOIDs[9];
			drProjectRow.TopPLGUIDInk10 = project.FrontInkPLGUIDs[9];
			
			drProjectRow.TopColorNameInk11 = project.ArrStrFrontInkColorNames[10];
			drProjectRow.TopLibraryNameInk11 = project.ArrStrFrontColorLibraryNames[10];
			drProjectRow.TopPLPaletteOIDInk11 = project.FrontInkPLPaletteOIDs[10];
			drProjectRow.TopPLGUIDInk11 = project.FrontInkPLGUIDs[10];
			
			drProjectRow.TopColorNameInk12 = project.ArrStrFrontInkColorNames[11];
			drProjectRow.TopLibraryNameInk12 = project.ArrStrFrontColorLibraryNames[11];
			drProjectRow.TopPLPaletteOIDInk12 = project.FrontInkPLPaletteOIDs[11];
			drProjectRow.TopPLGUIDInk12 = project.FrontInkPLGUIDs[11];
			
			drProjectRow.TopColorNameInk13 = project.ArrStrFrontInkColorNames[12];
			drProjectRow.TopLibraryNameInk13 = project.ArrStrFrontColorLibraryNames[12];
			drProjectRow.TopPLPaletteOIDInk13 = project.FrontInkPLPaletteOIDs[12];
			drProjectRow.TopPLGUIDInk13 = project.FrontInkPLGUIDs[12];
			
			drProjectRow.TopColorNameInk14 = project.ArrStrFrontInkColorNames[13];
			drProjectRow.TopLibraryNameInk14 = project.ArrStrFrontColorLibraryNames[13];
			drProjectRow.TopPLPaletteOIDInk14 = project.FrontInkPLPaletteOIDs[13];
			drProjectRow.TopPLGUIDInk14 = project.FrontInkPLGUIDs[13];
			
			drProjectRow.TopColorNameInk15 = project.ArrStrFrontInkColorNames[14];
			drProjectRow.TopLibraryNameInk15 = project.ArrStrFrontColorLibraryNames[14];
			drProjectRow.TopPLPaletteOIDInk15 = project.FrontInkPLPaletteOIDs[14];
			drProjectRow.TopPLGUIDInk15 = project.FrontInkPLGUIDs[14];
			
			drProjectRow.TopColorNameInk16 = project.ArrStrFrontInkColorNames[15];
			drProjectRow.TopLibraryNameInk16 = project.ArrStrFrontColorLibraryNames[15];
			drProjectRow.TopPLPaletteOIDInk16 = project.FrontInkPLPaletteOIDs[15];
			// Index 15 is the highest front index written; arrays shorter than 16 throw
			// IndexOutOfRangeException here, before anything reaches the file.
			drProjectRow.TopPLGUIDInk16 = project.FrontInkPLGUIDs[15];

			//  Back Inks
			drProjectRow.BottomColorNameInk1 = project.ArrStrBackInkColorNames[0];
			// Back ink slot 1, index 0, with the same four-array mapping into the Bottom columns.
			drProjectRow.BottomLibraryNameInk1 = project.ArrStrBackColorLibraryNames[0];
			drProjectRow.BottomPLPaletteOIDInk1 = project.BackInkPLPaletteOIDs[0];
			drProjectRow.BottomPLGUIDInk1 = project.BackInkPLGUIDs[0];
			
			drProjectRow.BottomColorNameInk2 = project.ArrStrBackInkColorNames[1];
			drProjectRow.BottomLibraryNameInk2 = project.ArrStrBackColorLibraryNames[1];
			drProjectRow.BottomPLPaletteOIDInk2 = project.BackInkPLPaletteOIDs[1];
			drProjectRow.BottomPLGUIDInk2 = project.BackInkPLGUIDs[1];

			drProjectRow.BottomColorNameInk3 = project.ArrStrBackInkColorNames[2];
			drProjectRow.BottomLibraryNameInk3 = project.ArrStrBackColorLibraryNames[2];
			drProjectRow.BottomPLPaletteOIDInk3 = project.BackInkPLPaletteOIDs[2];
			drProjectRow.BottomPLGUIDInk3 = project.BackInkPLGUIDs[2];

			drProjectRow.BottomColorNameInk4 = project.ArrStrBackInkColorNames[3];
			drProjectRow.BottomLibraryNameInk4 = project.ArrStrBackColorLibraryNames[3];
			drProjectRow.BottomPLPaletteOIDInk4 = project.BackInkPLPaletteOIDs[3];
			drProjectRow.BottomPLGUIDInk4 = project.BackInkPLGUIDs[3];

			drProjectRow.BottomColorNameInk5 = project.ArrStrBackInkColorNames[4];
			drProjectRow.BottomLibraryNameInk5 = project.ArrStrBackColorLibraryNames[4];
			drProjectRow.BottomPLPaletteOIDInk5 = project.BackInkPLPaletteOIDs[4];
			drProjectRow.BottomPLGUIDInk5 = project.BackInkPLGUIDs[4];
			
			drProjectRow.BottomColorNameInk6 = project.ArrStrBackInkColorNames[5];
			drProjectRow.BottomLibraryNameInk6 = project.ArrStrBackColorLibraryNames[5];
			drProjectRow.BottomPLPaletteOIDInk6 = project.BackInkPLPaletteOIDs[5];
			drProjectRow.BottomPLGUIDInk6 = project.BackInkPLGUIDs[5];
			
			drProjectRow.BottomColorNameInk7 = project.ArrStrBackInkColorNames[6];
			drProjectRow.BottomLibraryNameInk7 = project.ArrStrBackColorLibraryNames[6];
			drProjectRow.BottomPLPaletteOIDInk7 = project.BackInkPLPaletteOIDs[6];
			drProjectRow.BottomPLGUIDInk7 = project.BackInkPLGUIDs[6];
			
			drProjectRow.BottomColorNameInk8 = project.ArrStrBackInkColorNames[7];
			drProjectRow.BottomLibraryNameInk8 = project.ArrStrBackColorLibraryNames[7];
			drProjectRow.BottomPLPaletteOIDInk8 = project.BackInkPLPaletteOIDs[7];
			drProjectRow.BottomPLGUIDInk8 = project.BackInkPLGUIDs[7];
			
			drProjectRow.BottomColorNameInk9 = project.ArrStrBackInkColorNames[8];
			drProjectRow.BottomLibraryNameInk9 = project.ArrStrBackColorLibraryNames[8];
			drProjectRow.BottomPLPaletteOIDInk9 = project.BackInkPLPaletteOIDs[8];
			drProjectRow.BottomPLGUIDInk9 = project.BackInkPLGUIDs[8];
			
			// Back index 9 goes to the Bottom Ink10 columns.
			drProjectRow.BottomColorNameInk10 = project.ArrStrBackInkColorNames[9];
			drProjectRow.BottomLibraryNameInk10 = project.ArrStrBackColorLibraryNames[9];
			drProjectRow.BottomPLPaletteOIDInk10 = project.BackInkPLPaletteOIDs[9];
			drProjectRow.BottomPLGUIDInk10 = project.BackInkPLGUIDs[9];
			
			drProjectRow.BottomColorNameInk11 = project.ArrStrBackInkColorNames[10];
			drProjectRow.BottomLibraryNameInk11 = project.ArrStrBackColorLibraryNames[10];
			drProjectRow.BottomPLPaletteOIDInk11 = project.BackInkPLPaletteOIDs[10];
			drProjectRow.BottomPLGUIDInk11 = project.BackInkPLGUIDs[10];
			
			drProjectRow.BottomColorNameInk12 = project.ArrStrBackInkColorNames[11];
			drProjectRow.BottomLibraryNameInk12 = project.ArrStrBackColorLibraryNames[11];
			drProjectRow.BottomPLPaletteOIDInk12 = project.BackInkPLPaletteOIDs[11];
			drProjectRow.BottomPLGUIDInk12 = project.BackInkPLGUIDs[11];
			
			drProjectRow.BottomColorNameInk13 = project.ArrStrBackInkColorNames[12];
			drProjectRow.BottomLibraryNameInk13 = project.ArrStrBackColorLibraryNames[12];
			drProjectRow.BottomPLPaletteOIDInk13 = project.BackInkPLPaletteOIDs[12];
			drProjectRow.BottomPLGUIDInk13 = project.BackInkPLGUIDs[12];
			
			drProjectRow.BottomColorNameInk14 = project.ArrStrBackInkColorNames[13];
			drProjectRow.BottomLibraryNameInk14 = project.ArrStrBackColorLibraryNames[13];
			drProjectRow.BottomPLPaletteOIDInk14 = project.BackInkPLPaletteOIDs[13];
			drProjectRow.BottomPLGUIDInk14 = project.BackInkPLGUIDs[13];
			
			drProjectRow.BottomColorNameInk15 = project.ArrStrBackInkColorNames[14];
			drProjectRow.BottomLibraryNameInk15 = project.ArrStrBackColorLibraryNames[14];
			drProjectRow.BottomPLPaletteOIDInk15 = project.BackInkPLPaletteOIDs[14];
			drProjectRow.BottomPLGUIDInk15 = project.BackInkPLGUIDs[14];
			
			drProjectRow.BottomColorNameInk16 = project.ArrStrBackInkColorNames[15];
			drProjectRow.BottomLibraryNameInk16 = project.ArrStrBackColorLibraryNames[15];
			drProjectRow.BottomPLPaletteOIDInk16 = project.BackInkPLPaletteOIDs[15];
			// Back index 15 is the highest written, so the back arrays also need 16 entries.
			drProjectRow.BottomPLGUIDInk16 = project.BackInkPLGUIDs[15];
            
			//Tags:
			drProjectRow.JobTag1 = project.ArrStrTags[0];
			// Tag indices 0 to 17 go to JobTag1 to JobTag18, the mapping LoadProject reverses.
			drProjectRow.JobTag2 = project.ArrStrTags[1];
			drProjectRow.JobTag3 = project.ArrStrTags[2];
			drProjectRow.JobTag4 = project.ArrStrTags[3];
			drProjectRow.JobTag5 = project.ArrStrTags[4];
			drProjectRow.JobTag6 = project.ArrStrTags[5];
			drProjectRow.JobTag7 = project.ArrStrTags[6];
			drProjectRow.JobTag8 = project.ArrStrTags[7];
			drProjectRow.JobTag9 = project.ArrStrTags[8];
			drProjectRow.JobTag10 = project.ArrStrTags[9];
			drProjectRow.JobTag11 = project.ArrStrTags[10];
			drProjectRow.JobTag12 = project.ArrStrTags[11];
			drProjectRow.JobTag13 = project.ArrStrTags[12];
			drProjectRow.JobTag14 = project.ArrStrTags[13];
			drProjectRow.JobTag15 = project.ArrStrTags[14];
			drProjectRow.JobTag16 = project.ArrStrTags[15];
			drProjectRow.JobTag17 = project.ArrStrTags[16];
			// Index 17 is the last tag written, so ArrStrTags needs at least 18 entries.
			drProjectRow.JobTag18 = project.ArrStrTags[17];

			// Enums are stored as their integer values and LoadProject casts those integers back,
			// so renumbering any of these enums changes the meaning of existing files.
			drProjectRow.FrontColorBarLocation = (int)project.EColorBarLocationFront;
			drProjectRow.BackColorBarLocation  = (int)project.EColorBarLocationBack;
			drProjectRow.FrontWideTolFactor    = project.dWideToleranceFactorFront;
			drProjectRow.BackWideTolFactor     = project.dWideToleranceFactorBack;
			drProjectRow.IlluminantObserver    = (int)project.EIllObs;
			drProjectRow.DensityStatus         = (int)project.EDensityStatus;
			// CalSpaceType is written for every project, so rows from this method never use the
			// legacy fallback in LoadProject.
			drProjectRow.CalSpaceType          = (int)project.CalSpaceType;
			drProjectRow.ReStateAllSheetOnOK   = project.BReStateAllSheetOnOk;
			drProjectRow.UseDensityOnlyDuringMakeReady = project.BUseDensityOnlyDuringMakeReady;
			drProjectRow.AssumePaperBeforeFirstPatch   = project.bAssumePaperBeforeFirstPatch;
			drProjectRow.MinusPaper            = project.bMinusPaper;
			drProjectRow.LDeltaECMC            = project.dLDeltaECMC;
			drProjectRow.CDeltaECMC            = project.dCDeltaECMC;
			drProjectRow.LDeltaECIE94          = project.dKLDeltaECIE94;
			drProjectRow.CDeltaECIE94          = project.dKCDeltaECIE94;
			drProjectRow.VerbalColorType       = (int)project.eVerbalColor;
			drProjectRow.CompensationFactorForDotGain = project.dCompensationFactorForDotGain;
			// Profiling columns are filled before the row is added; StoreProfilingInformation
			// writes only the groups the project actually has.
			StoreProfilingInformation(drProjectRow, project);
			
			// The row joins the new data set only now, after all its columns are filled.
			dataSet.Job.AddJobRow(drProjectRow);

			// OVERWRITE_FILE, the only other member, replaces the file with just this project.
			if (existingFileMode == EFileExistsMode.MERGEINTO_FILE)
			{
				// The file is reread only in merge mode; a missing file gives an empty target, so
				// the result is a file holding one project.
				JobDataSchema.JobDataSet mergeTargetDataSet	       = ReloadData();
				// Looks for an existing row with the same name through the typed primary-key
				// lookup.
				JobDataSchema.JobDataSet.JobRow? aRowPossibleDup = mergeTargetDataSet.Job.FindByName(project.StrName);
				// Removing the old row first makes the stored project replace it whole and keeps
				// one row per name; e.g. storing Project2 into a file holding Project1 and
				// Project2 still leaves two rows.
				if (aRowPossibleDup != null)
					mergeTargetDataSet.Job.RemoveJobRow(aRowPossibleDup);

				// Merge copies the single new row into the reloaded data set and leaves the other
				// projects' rows as they were read.
				mergeTargetDataSet.Merge(dataSet);

				// The merged data set, the other projects plus this one, is written over the file.
				IO.WriteDataSetToFileInUnicode(mergeTargetDataSet, m_strFileName);
			}
			else
			{
				// The file ends up with this one project; e.g. two rows before become one after,
				// as TestStoreProjectMultipleProjectsOverwrite checks.
				IO.WriteDataSetToFileInUnicode(dataSet, m_strFileName);
			}
		}
		
		/// <summary>
		/// Copies profiling data from the project into the row in three independent groups: the
		/// target (as its name), the options and the environment. A group that is absent on the
		/// project (target ID -1, or a null item) leaves its columns untouched, so they keep
		/// whatever NewJobRow gave them.
		/// </summary>
		private void StoreProfilingInformation(JobDataSchema.JobDataSet.JobRow row, Project project)
		{
			// -1 marks a project without a profiling target. Any other ID is looked up with a null
			// transaction and only the target's name is stored, which LoadProfilingInformation
			// later resolves back to an ID, so in the file the name, not the ID, identifies the
			// target.
			if (project.iProfilingTargetID != -1)
			{
				ProfilingTargetItem item = m_profilingTargetDataSource.GetProfilingTargetByID(null, project.iProfilingTargetID);
				row.ProfileTargetName = item.Name;
			}

			ProfilingOptionsItem? profilingOptions = project.rProfilingOptions;
			if (profilingOptions != null)
			{
				// Enum values are narrowed with Convert.ToSByte, which throws OverflowException
				// for values outside -128 to 127; LoadProfilingInformation casts the narrowed
				// value back to the enum.
				row.ProfileOptionsBlackGenType = Convert.ToSByte(profilingOptions.BlackGenType);
				row.ProfileOptionsBlackCurveType = Convert.ToSByte(profilingOptions.BlackCurveType);
				// Numeric options are copied as they are, with no conversion.
				row.ProfileOptionsBlackGenAmount = profilingOptions.BlackGenAmount;
				row.ProfileOptionsBlackInkMax = profilingOptions.BlackInkMax;
				row.ProfileOptionsRenderingIntent = Convert.ToSByte(profilingOptions.RenderingIntent);
				row.ProfileOptionsTableResolution = profilingOptions.TableResolution;
				row.ProfileOptionsTotalInkMax = profilingOptions.TotalInkMax;
			}

			ProfilingEnvironmentItem? profilingEnv = project.rProfilingEnvironment;
			if (profilingEnv != null)
			{
				row.ProfileEnvDensityBtnDisabled = profilingEnv.DensityBtnDisabled;
				row.ProfileEnvDensityRangeTolerance = profilingEnv.DensityRangeTolerance;
				row.ProfileEnvDensityRangeWarning = profilingEnv.DensityRangeWarning;
				row.ProfileEnvDudFixReminder = profilingEnv.DudFixReminder;
				row.ProfileEnvDudMaxNumber = profilingEnv.DudMaxNumber;
				row.ProfileEnvDudShowViewer = profilingEnv.DudShowViewer;
				// FileFormat is narrowed to sbyte here but read back with Convert.ToByte, so only
				// values 0 to 127 survive a round trip; a negative value would throw
				// OverflowException on load.
				row.ProfileEnvFileFormat = Convert.ToSByte(profilingEnv.FileFormat);
				row.ProfileEnvMeasuedDataFileName = profilingEnv.ProfileMeasuredDataFileName;
				row.ProfileEnvMeasuredDataFolderName = profilingEnv.MeasuredDataFolderName;
				row.ProfileEnvSaveMeasuredData = profilingEnv.SaveProfileMeasuredData;
				row.ProfileEnvSaveProfileFile = profilingEnv.SaveProfileFile;
				row.ProfileEnvProfileFolderName = profilingEnv.ProfileFolderName;
				row.ProfileEnvProfileFileName = profilingEnv.ProfileFileName;
			}
		}
		
		/// <summary>
		/// Restores the profiling target ID, options and environment, but only when the row names a
		/// target and profiling is enabled; otherwise all three keep the project's constructor
		/// defaults, even when the row holds option or environment columns.
		/// </summary>
		private void LoadProfilingInformation(JobDataSchema.JobDataSet.JobRow row, Project project)
		{
			// Rows without a target name skip the lookup entirely, and with profiling disabled
			// even a stored name is ignored, which is why the tests expect a target ID of -1 in
			// that mode.
			if (!row.IsProfileTargetNameNull() && IsProfilingSupported())
			{
				string targetName = row.ProfileTargetName;
				// A name-to-ID lookup with no transaction; the name is the one
				// StoreProfilingInformation wrote.
				ProfilingTargetItem? item = m_profilingTargetDataSource.GetProfilingTargetByName(null, targetName);

				// An unresolved name is an error rather than a silent default, so the whole
				// LoadProject call fails.
				if (item == null)
					throw new ApplicationException($"Could not find profiling chart item {targetName}.");
				project.iProfilingTargetID = item.ID;
				
				// Option and environment columns are read without null checks inside this branch,
				// so a row with a target name must also carry all of them or the typed accessors
				// throw StrongTypingException.
				var profilingOptions = new ProfilingOptionsItem
				{
					BlackGenType = (eBlackGenerationType)Convert.ToSByte(row.ProfileOptionsBlackGenType),
					BlackCurveType = (mgBlackGeneration)Convert.ToSByte(row.ProfileOptionsBlackCurveType),
					BlackGenAmount = row.ProfileOptionsBlackGenAmount,
					BlackInkMax = row.ProfileOptionsBlackInkMax,
					RenderingIntent = (mgRenderingIntent)Convert.ToSByte(row.ProfileOptionsRenderingIntent),
					TableResolution = row.ProfileOptionsTableResolution,
					TotalInkMax = row.ProfileOptionsTotalInkMax
				};

				project.rProfilingOptions = profilingOptions;

				// FileFormat comes back through Convert.ToByte, which throws OverflowException for
				// a negative stored value.
				var profilingEnv = new ProfilingEnvironmentItem
				{
					DensityBtnDisabled = row.ProfileEnvDensityBtnDisabled,
					DensityRangeTolerance = row.ProfileEnvDensityRangeTolerance,
					DensityRangeWarning = row.ProfileEnvDensityRangeWarning,
					DudFixReminder = row.ProfileEnvDudFixReminder,
					DudMaxNumber = row.ProfileEnvDudMaxNumber,
					DudShowViewer = row.ProfileEnvDudShowViewer,
					FileFormat = Convert.ToByte(row.ProfileEnvFileFormat),
					ProfileMeasuredDataFileName = row.ProfileEnvMeasuedDataFileName,
					MeasuredDataFolderName = row.ProfileEnvMeasuredDataFolderName,
					SaveProfileMeasuredData = row.ProfileEnvSaveMeasuredData,
					SaveProfileFile = row.ProfileEnvSaveProfileFile,
					ProfileFolderName = row.ProfileEnvProfileFolderName,
					ProfileFileName = row.ProfileEnvProfileFileName
				};

				project.rProfilingEnvironment = profilingEnv;
			}
		}

		/// <summary>
		/// Reads the process-wide application options on each call, so a change of application
		/// mode, as the tests make, takes effect on the next load.
		/// </summary>
		private static bool IsProfilingSupported()
		{
			return (ApplicationOptions.IsProfilingEnabled());
		}

		#region UnitTesting
		/// <summary>
		/// NUnit-based tests for <see cref="XMLProjectDataSource"/>
		/// </summary>
		/// <seealso cref="XMLProjectDataSource"/>
		[TestFixture]
		public class XMLProjectDataSourceTest
		{
			/// <summary>
			/// where the test .jtl files live
			/// </summary>
			public string m_strTestDir;

			/// <summary>
			/// Factories, data sources and definitions are wired in SetUp as chains: each factory
			/// returns its data source, and each data source returns its definition or press.
			/// </summary>
			public ColorDataSourceFactoryMock m_colorDSFactoryMock;
			public ColorBarDataSourceFactoryMock m_colorBarDSFactoryMock;
			public PressDataSourceFactoryMock m_pressDSFactoryMock;

			public ColorDataSourceMock m_colorDSMock;
			public ColorBarDataSourceMock m_colorBarDSMock;
			public PressDataSourceMock m_pressDSMock;
			
			public PressMock m_pressMock;
			public PressPerfectedMock m_pressPerfectedMock;
			
			public ColorBarDefinitionMock m_colorBarDefnMock;
			public InkDefinitionMock m_inkDefnMock;
			
			/// <summary>
			/// One instance is shared by every XMLProjectDataSourceMock built in a test; its null
			/// flag and recorded name let a test steer and observe the profiling lookups.
			/// </summary>
			public IProfilingTargetDataSourceMock m_profilingTargetDataSourceMock;
			
			/// <summary>
			/// The shared class under test (for sequential methods)
			/// </summary>
			public XMLProjectDataSource m_source;

			/// <summary>
			/// set up before tests
			/// </summary>
			[SetUp]
			public void SetUp()
			{
				// Sample and temporary project files live under Files/Data/Projects next to the
				// test assembly; each test that creates a temp file deletes it in a finally block.
				m_strTestDir = Path.Combine(TestContext.CurrentContext.TestDirectory, "Files", "Data", "Projects");
				
				// Each chain is built inside out: definition first, then the data source that
				// returns it, then the factory that returns the data source.
				m_inkDefnMock = new InkDefinitionMock();
				m_colorDSMock = new ColorDataSourceMock
				{
					m_inkDefn = m_inkDefnMock
				};
				m_colorDSFactoryMock = new ColorDataSourceFactoryMock
				{
					m_dataSource = m_colorDSMock
				};
				
				m_colorBarDefnMock = new ColorBarDefinitionMock();
				m_colorBarDSMock = new ColorBarDataSourceMock
				{
					m_cbDefn = m_colorBarDefnMock
				};
				m_colorBarDSFactoryMock = new ColorBarDataSourceFactoryMock
				{
					m_dataSource = m_colorBarDSMock
				};
				
				m_pressMock = new PressMock();
				m_pressPerfectedMock = new PressPerfectedMock();
				m_pressDSMock = new PressDataSourceMock
				{
					m_press = m_pressMock
				};
				m_pressDSFactoryMock = new PressDataSourceFactoryMock
				{
					m_dataSource = m_pressDSMock
				};
				
				// A new mock per test, so its recorded name starts as null in every test.
				m_profilingTargetDataSourceMock = new IProfilingTargetDataSourceMock();
				
				// The constructor never opens the file, so a name that does not exist is fine for
				// the shared instance.
				m_source = new XMLProjectDataSourceMock("bogus file", m_profilingTargetDataSourceMock);
			}
			
			#region Test Construction
			/// <summary>
			/// Tests the constructor
			/// </summary>
			[Test]
			public void TestConstructor()
			{
				// Nested inside XMLProjectDataSource, the fixture can read the private
				// m_strFileName directly.
				XMLProjectDataSource source = new XMLProjectDataSourceMock("Somefile.jtl", m_profilingTargetDataSourceMock);
				
				Assert.AreEqual("Somefile.jtl", source.m_strFileName, "wrong file name");
			}

			/// <summary>
			/// Catches <see cref="ArgumentNullException"/>
			/// </summary>
			[Test, ExpectedException(typeof(ArgumentNullException))]
			public void TestConstructorNullFName()
			{
				// ExpectedException makes this test pass only when the constructor throws
				// ArgumentNullException for the null file name.
				new XMLProjectDataSourceMock(null, m_profilingTargetDataSourceMock);
			}
			#endregion
			
			#region Test ReloadData
			/// <summary>
			/// Tests ReloadData with a file that exists
			/// </summary>
			[Test]
			public void TestReloadData()
			{
				// The test expects GoodProject.xml to hold exactly one Job row.
				var source = new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProject.xml", m_profilingTargetDataSourceMock);
				
				JobDataSchema.JobDataSet dataSet = source.ReloadData();
				
				Assert.AreEqual(1, dataSet.Job.Rows.Count);
			}
			
			/// <summary>
			/// Tests ReloadData with a file that does not exist
			/// (it returns an empty data set, rather than trying to guess)
			/// </summary>
			[Test]
			public void TestReloadData_FileDoesNotExist()
			{
				// A missing file is not an error for ReloadData: the FileNotFoundException is
				// caught and an empty data set comes back.
				var source = new XMLProjectDataSourceMock(m_strTestDir + @"/FileDoesNotExist.jtl", m_profilingTargetDataSourceMock);
				
				JobDataSchema.JobDataSet dataSet = source.ReloadData();
				
				Assert.AreEqual(0, dataSet.Job.Rows.Count);
			}
			
			/// <summary>
			/// Tests ReloadData with a file that's not an xml file at all ---
			/// should thrown an exception
			/// </summary>
			[Test, ExpectedException(typeof(System.Xml.XmlException))]
			public void TestReloadData_NotXML()
			{
				// A text file that is not XML fails inside ReadXml with XmlException.
				new XMLProjectDataSourceMock(m_strTestDir + @"/NotXML.txt", m_profilingTargetDataSourceMock).ReloadData();
			}
			
			/// <summary>
			/// Tests ReloadData with a file that's an xml file, but not what we expected; thrown
			/// an exception here too
			/// </summary>
			[Test, ExpectedException(typeof(System.Data.ConstraintException))]
			public void TestReloadData_InvalidSchema()
			{
				// Well-formed XML that breaks the data set's constraints fails with
				// ConstraintException.
				new XMLProjectDataSourceMock(m_strTestDir + @"/InvalidProjectSchema.xml", m_profilingTargetDataSourceMock).ReloadData();
			}
			#endregion
		
			#region Test LoadProject
			/// <summary>
			/// Fails if profiling target name is invalid (non Null not not found)
			/// </summary>
			[Test]
			public void test_LoadProject_InvalidProfilingTargetName()
			{
				// Makes the mock return null for every name lookup, so LoadProfilingInformation
				// reaches its ApplicationException.
				m_profilingTargetDataSourceMock.m_bGetProfilingTargetByNameNull = true;

				string projectPath = m_strTestDir + @"/ThisIsATempProjectFile.xml";

				try
				{
					// The test relies on this mode to enable profiling so that LoadProject takes
					// the profiling branch; the finally block puts the mode back because it is
					// process-wide.
					ApplicationOptions.SetApplicationMode(EApplicationMode.PROFILE_ICC, true, default(EApplicationType), true, true);
					CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
					CalSpaceTypeUtility.SetSpectroEyeEnabled(false);

					XMLProjectDataSource source = new XMLProjectDataSourceMock(projectPath, m_profilingTargetDataSourceMock);

					AnotherProjectMock testProject = new AnotherProjectMock();
					// A merge store into a temp file that need not exist yet; AnotherProjectMock
					// has target ID 153, so a target name is written.
					source.StoreProject(testProject);

					try
					{
						// Fails inside LoadProfilingInformation because the name lookup returns
						// null.
						source.LoadProject("AnotherProject");
						Assert.Fail("should have thrown");
					}
					catch (ApplicationException)
					{
					}
				}
				finally
				{
					// Restores the static application mode and cal-space flags and removes the
					// temp file, whether the test passed or not.
					ApplicationOptions.SetApplicationMode(EApplicationMode.DENSITY_MODE, false, default(EApplicationType), false, true);
					CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
					CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
					if (File.Exists(projectPath))
						File.Delete(projectPath);
				}
			}
			
			/// <summary>
			/// Tests LoadProject for a project in the file
			/// </summary>
			[Test]
			public void TestLoadProject()
			{
				// CalSpaceTypeUtility holds static flags, so each load test sets them first to
				// keep the expected CalSpaceType from depending on earlier tests.
				CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
				CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProject.xml", m_profilingTargetDataSourceMock);

				Project project = source.LoadProject("Project Template Mock");

				Assert.AreEqual("Project Template Mock", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress");
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER,   project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING,  project.EColorBarLocationFront);
				Assert.AreEqual(33.33,  project.DSheetLength);
				Assert.AreEqual("Back Bottom Color Bar", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrBackPaperReflLibName);
				// With these flags the file yields the CxF type, while
				// TestLoadProjectCapricornSystem loads the same file with different flags and
				// expects the standard type.
				Assert.AreEqual(ECalSpaceType.ECalSpaceTypeCxF, project.CalSpaceType);

				// The sample file's slot values follow ProjectMock's naming, so slot i holds the
				// text ending in number i.
				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Tag " + i, project.ArrStrTags[i]);					

				Assert.AreEqual(1, project.dWideToleranceFactorFront);
				Assert.AreEqual(1, project.dWideToleranceFactorBack);
			}
			
			/// <summary>
			/// Tests LoadProject for a file that has XRGA information
			/// </summary>
			[Test]
			public void TestLoadProjectHasXRGAInformation()
			{
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProjectWithXRGA.xml", m_profilingTargetDataSourceMock);

				// The XRGA sample holds the same project name as GoodProject.xml.
				Project project = source.LoadProject("Project Template Mock");

				Assert.AreEqual("Project Template Mock", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress");
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER,   project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING,  project.EColorBarLocationFront);
				Assert.AreEqual(33.33,  project.DSheetLength);
				Assert.AreEqual("Back Bottom Color Bar", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrBackPaperReflLibName);
				// This file is expected to come back with the standard cal-space type.
				Assert.AreEqual(ECalSpaceType.ECalSpaceTypeStandard, project.CalSpaceType);

				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Tag " + i, project.ArrStrTags[i]);					

				Assert.AreEqual(1, project.dWideToleranceFactorFront);
				Assert.AreEqual(1, project.dWideToleranceFactorBack);
			}

			/// <summary>
			/// Tests LoadProject for a file that has ECalSpaceType info
			/// </summary>
			[Test]
			public void TestLoadProjectCapricornSystem()
			{
				// The same GoodProject.xml as TestLoadProject, but with the
				// Capricorn-or-zone-control flag on, the expected CalSpaceType becomes standard.
				CalSpaceTypeUtility.SetIsCapricornOrZoneControl(true);
				CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProject.xml", m_profilingTargetDataSourceMock);

				Project project = source.LoadProject("Project Template Mock");

				Assert.AreEqual("Project Template Mock", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress");
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER,   project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING,  project.EColorBarLocationFront);
				Assert.AreEqual(33.33,  project.DSheetLength);
				Assert.AreEqual("Back Bottom Color Bar", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrBackPaperReflLibName);
				Assert.AreEqual(ECalSpaceType.ECalSpaceTypeStandard, project.CalSpaceType);

				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Tag " + i, project.ArrStrTags[i]);					

				Assert.AreEqual(1, project.dWideToleranceFactorFront);
				Assert.AreEqual(1, project.dWideToleranceFactorBack);
			}
			#endregion
			
			#region Test Backwards compatibility into old Projects
			/// <summary>
			/// Tests LoadProject for a project in the file that's pre G7 Version
			/// </summary>
			[Test]
			public void TestLoadProjectOldProject()
			{
				CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
				// SpectroEye is enabled, so the pre-G7 file is expected to come back with the
				// spectrophotometer cal-space type.
				CalSpaceTypeUtility.SetSpectroEyeEnabled(true);
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProject_PreG7.xml", m_profilingTargetDataSourceMock);

				Project project = source.LoadProject("Project Template Mock");

				Assert.AreEqual("Project Template Mock", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress");
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER,   project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING,  project.EColorBarLocationFront);
				Assert.AreEqual(33.33,  project.DSheetLength);
				Assert.AreEqual(ECalSpaceType.ECalSpaceTypeSpectrophotometer, project.CalSpaceType);
				Assert.AreEqual("Back Bottom Color Bar", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrBackPaperReflLibName);

				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Tag " + i, project.ArrStrTags[i]);					

				Assert.AreEqual(1, project.dWideToleranceFactorFront);
				Assert.AreEqual(1, project.dWideToleranceFactorBack);
			}
			#endregion
			
			#region Test StoreProject
			/// <summary>
			/// does an overwrite storage into a file that already holds two projects
			/// </summary>
			[Test]
			public void TestStoreProjectMultipleProjectsOverwrite()
			{		
				FileInfo theTempProjectFile = null;
				string strTempFilePath = m_strTestDir + @"/ThisIsATempProjectFile.xml";

				try
				{
					FileInfo theTestFile = new FileInfo(m_strTestDir + @"/MultiJTFile.xml");
					// Works on a copy so the shared sample keeps its two projects; CopyTo with
					// true overwrites any leftover temp file.
					theTempProjectFile = theTestFile.CopyTo(strTempFilePath, true);

					XMLProjectDataSource source = new XMLProjectDataSourceMock(strTempFilePath, m_profilingTargetDataSourceMock);

					AnotherProjectMock testProject = new AnotherProjectMock();

					// The copied file starts with two projects.
					Assert.AreEqual(2, source.ReloadData().Job.Rows.Count);

					// Overwrite mode skips the reload and writes a data set holding only
					// AnotherProject.
					source.StoreProject(testProject, EFileExistsMode.OVERWRITE_FILE);

					// Two rows before, one after.
					Assert.AreEqual(1, source.ReloadData().Job.Rows.Count);

					Project anotherProject = source.LoadProject("AnotherProject");
					// false because profiling is off in this test, so no target ID or profiling
					// items come back.
					CheckAnotherProject(anotherProject, false);
				}
				finally
				{
					// make sure to clean up after ourselves
					if (theTempProjectFile != null && theTempProjectFile.Exists)
						theTempProjectFile.Delete();
				}
			}
			
			/// <summary>
			/// Tests the StoreProject method
			/// </summary>
			[Test]
			public void TestStoreProject()
			{
				// NewFile.jtl does not exist yet; the merge store reloads an empty set and writes
				// a new file with one row.
				ProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/NewFile.jtl", m_profilingTargetDataSourceMock);
				
				ProjectMock project = new ProjectMock();
				project.StrName = "ProjectName";

				FileInfo theTempFile = null;;

				try
				{
					// The one-argument overload, which takes the merge path.
					source.StoreProject(project);
				
					// check that the file is there
					theTempFile = new FileInfo(m_strTestDir + @"/NewFile.jtl");
					Assert.IsTrue(theTempFile.Exists);
				}
				finally
				{
					// make sure to clean up after ourselves
					if (theTempFile != null && theTempFile.Exists)
						theTempFile.Delete();
				}
			}

			/// <summary>
			/// does a merge-into-new-file storage, where the file already contains two projects and the third project
			/// must be merged into it
			/// </summary>
			[Test]
			public void TestStoreProjectMultipleProjects_ProfilingEnabled()
			{
				FileInfo theTempProjectFile = null;
				string strTempFilePath = m_strTestDir + @"/ThisIsATempFile.xml";

				try
				{
					// Profiling is switched on so the stored target name is resolved again on
					// load.
					ApplicationOptions.SetApplicationMode(EApplicationMode.PROFILE_ICC, true, default(EApplicationType), true, true);
					CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
					CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
					FileInfo theTestFile = new FileInfo(m_strTestDir + @"/MultiJTFile.xml");
					theTempProjectFile = theTestFile.CopyTo(strTempFilePath, true);

					XMLProjectDataSource source = new XMLProjectDataSourceMock(strTempFilePath, m_profilingTargetDataSourceMock);

					AnotherProjectMock testProject = new AnotherProjectMock();

					// Merging into the copied two-project file adds a third row.
					source.StoreProject(testProject);

					// we've merged in another project, so now we've got three
					Assert.AreEqual(3, source.ReloadData().Job.Rows.Count);
					
					// now we jump through the loading of everything, making sure that it was stored and read properly
					Project anotherProject = source.LoadProject("AnotherProject");
					// true: with profiling enabled, the stored target name resolves back to ID 153
					// through the mock.
					CheckAnotherProject(anotherProject, true);

					// The two original projects must still load unchanged after the merge.
					Project project1 = source.LoadProject("Project1");
					CheckProject1(project1);
					
					Project project2 = source.LoadProject("Project2");
					CheckProject2(project2);
				}
				finally
				{
					ApplicationOptions.SetApplicationMode(EApplicationMode.DENSITY_MODE, false, default(EApplicationType), false, true);
					CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
					CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
					// make sure to clean up after ourselves
					if (theTempProjectFile != null && theTempProjectFile.Exists)
						theTempProjectFile.Delete();
				}
			}
			
			/// <summary>
			/// does a merge-into-new-file storage, where the file already contains two projects and the third project
			/// must be merged into it
			/// </summary>
			[Test]
			public void TestStoreProjectMultipleProjects()
			{
				FileInfo theTempProjectFile = null;
				string strTempFilePath = m_strTestDir + @"/ThisIsATempFile.xml";
				
				try
				{
					FileInfo theTestFile = new FileInfo(m_strTestDir + @"/MultiJTFile.xml");
					theTempProjectFile = theTestFile.CopyTo(strTempFilePath, true);

					XMLProjectDataSource source = new XMLProjectDataSourceMock(strTempFilePath, m_profilingTargetDataSourceMock);

					AnotherProjectMock testProject = new AnotherProjectMock();

					source.StoreProject(testProject);

					// we've merged in another project, so now we've got three
					Assert.AreEqual(3, source.ReloadData().Job.Rows.Count);
					
					// now we jump through the loading of everything, making sure that it was stored and read properly
					Project anotherProject = source.LoadProject("AnotherProject");
					CheckAnotherProject(anotherProject, false);

					Project project1 = source.LoadProject("Project1");
					CheckProject1(project1);
					
					Project project2 = source.LoadProject("Project2");
					CheckProject2(project2);
				}
				finally
				{
					// make sure to clean up after ourselves
					if (theTempProjectFile != null && theTempProjectFile.Exists)
						theTempProjectFile.Delete();
				}
			}

			/// <summary>
			/// does a merge-into-existing-file storage that replaces an existing project of the same name
			/// </summary>
			[Test]
			public void TestStoreProjectOverwrite()
			{
				CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
				CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
				FileInfo theTempProjectFile = null;
				string strTempFilePath = m_strTestDir + @"/ThisIsATempFile.xml";

				try
				{
					FileInfo? theTestFile = new FileInfo(m_strTestDir + @"/MultiJTFile.xml");
					theTempProjectFile = theTestFile.CopyTo(strTempFilePath, true);

					XMLProjectDataSource source = new XMLProjectDataSourceMock(strTempFilePath, m_profilingTargetDataSourceMock);

					// Loads Project2, changes it and stores it with the default merge; the old
					// Project2 row is removed first, so the count stays at 2.
					Project project2 = source.LoadProject("Project2");
					project2.StrPress = "New Press Name";
					project2.dWideToleranceFactorFront = 2.3;
					project2.dWideToleranceFactorBack = 4.5;
					;
					// Same name as the existing row, so this exercises the duplicate removal in
					// StoreProject.
					source.StoreProject(project2);
				
					// now we jump through the loading of everything, making sure that it was stored and read properly

					Assert.AreEqual(2, source.ReloadData().Job.Rows.Count);
					
					Project project1 = source.LoadProject("Project1");
					CheckProject1(project1);

					project2 = source.LoadProject("Project2");
					Assert.AreEqual("Project2", project2.StrName);
					Assert.AreEqual(project2.StrPress, "New Press Name");
					Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING,  project2.EColorBarLocationBack);
					Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER,  project2.EColorBarLocationFront);
					Assert.AreEqual(44.44,  project2.DSheetLength);
					Assert.AreEqual("Back Bottom Color Bar 2",  project2.StrColorBarBackBottom);
					Assert.AreEqual("Back Top Color Bar 2",     project2.StrColorBarBackTop);
					Assert.AreEqual("Front Bottom Color Bar 2", project2.StrColorBarFrontBottom);
					Assert.AreEqual("Front Top Color Bar 2",    project2.StrColorBarFrontTop);
					Assert.AreEqual("Paper Color Name 2",         project2.StrPaperReflColName);
					Assert.AreEqual("Paper Color Library Name 2", project2.StrPaperReflLibName);
					Assert.AreEqual("Paper Color Name 2",         project2.StrBackPaperReflColName);
					Assert.AreEqual("Paper Color Library Name 2", project2.StrBackPaperReflLibName);
					// Non-default tolerance factors show that the new row, not the old one, was
					// kept.
					Assert.AreEqual(2.3,  project2.dWideToleranceFactorFront);
					Assert.AreEqual(4.5,  project2.dWideToleranceFactorBack);

					for (int i = 0; i < project2.ArrStrBackColorLibraryNames.Length; i++)
						Assert.AreEqual("Bottom Another Ink Library " + i, project2.ArrStrBackColorLibraryNames[i]);
					
					for (int i = 0; i < project2.ArrStrBackInkColorNames.Length; i++)
						Assert.AreEqual("Bottom Another Ink Color " + i, project2.ArrStrBackInkColorNames[i]);					
					
					for (int i = 0; i < project2.ArrStrFrontColorLibraryNames.Length; i++)
						Assert.AreEqual("Top Another Ink Library " + i, project2.ArrStrFrontColorLibraryNames[i]);
					
					for (int i = 0; i < project2.ArrStrFrontInkColorNames.Length; i++)
						Assert.AreEqual("Top Another Ink Color " + i, project2.ArrStrFrontInkColorNames[i]);					
					
					for (int i = 0; i < project2.ArrStrTags.Length; i++)
						Assert.AreEqual("Another Tag " + i, project2.ArrStrTags[i]);					
				}
				finally
				{
					// make sure to clean up after ourselves
					if (theTempProjectFile != null && theTempProjectFile.Exists)
						theTempProjectFile.Delete();
				}
			}

			/// <summary>
			/// does a merge-into-non-existing-file storage, where there is none of datasets already existing ---
			/// it should just behave as though no file existed
			/// </summary>
			[Test]
			public void TestStoreProject_singleProject()
			{
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/ThisIsATempFile.xml", m_profilingTargetDataSourceMock);

				Project testProject = new AnotherProjectMock();

				FileInfo theTempProjectFile = null;
				
				try
				{
					theTempProjectFile = new FileInfo(m_strTestDir + @"/ThisIsATempFile.xml");
					// The temp file must not exist beforehand; a leftover from an aborted run
					// makes this assert fail.
					Assert.IsFalse(theTempProjectFile.Exists);
					
					// A merge store with no existing file behaves like a write of a single
					// project.
					source.StoreProject(testProject);
					theTempProjectFile = new FileInfo(m_strTestDir + @"/ThisIsATempFile.xml");
					Assert.IsTrue(theTempProjectFile.Exists);

					// Exactly one row after storing into a missing file.
					Assert.AreEqual(1, source.ReloadData().Job.Rows.Count);

					testProject = source.LoadProject("AnotherProject");
					CheckAnotherProject(testProject, false);
				}
				finally
				{
					// make sure to clean up after ourselves
					if (theTempProjectFile != null && theTempProjectFile.Exists)
						theTempProjectFile.Delete();
				}
			}
			#endregion

			#region Test LoadProject
			/// <summary>
			/// Tests LoadProject for a bad jt name
			/// </summary>
			[Test, ExpectedException(typeof(ApplicationException))]
			public void TestLoadProject_badJTName()
			{
				// Whether GoodProject.jtl is missing (an empty set) or lacks the name, the lookup
				// finds nothing and LoadProject throws ApplicationException.
				new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProject.jtl", m_profilingTargetDataSourceMock).LoadProject("whereami");
			}
			#endregion

			#region Test ListProjectNames
			/// <summary>
			/// <p>
			/// Tests ListProjectNames, where the underlying file is empty -- no project information in it. Since the
			/// underlying file doesn't actually exist, this is also checking that the class only sees projects in the
			/// file, not in some nebulous global xml database.
			/// </p>
			/// </summary>
			[Test]
			public void TestListProjectNames_emptyDataSet()
			{
				// A missing file gives zero names, not an exception.
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/ImNotHere.xml", m_profilingTargetDataSourceMock);

				Assert.AreEqual(0, source.ListProjectNames().Count);
			}

			/// <summary>
			/// Tests ListProjectNames, where there is exactly one project in the file.
			/// </summary>
			[Test]
			public void TestListProjectNames_oneProject()
			{
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/SingleJTFile.xml", m_profilingTargetDataSourceMock);

				Assert.AreEqual(1, source.ListProjectNames().Count);
				// Each ListProjectNames call rereads the file.
				Assert.AreEqual("Project1", source.ListProjectNames()[0]);
			}
			
			/// <summary>
			/// Tests ListProjectNames, where there is exactly two projects in the file.
			/// </summary>
			[Test]
			public void TestListProjectNames_manyProjects()
			{
				XMLProjectDataSource source = new XMLProjectDataSourceMock(m_strTestDir + @"/MultiJTFile.xml", m_profilingTargetDataSourceMock);

				Assert.AreEqual(2, source.ListProjectNames().Count);
				Assert.IsTrue(source.ListProjectNames().Contains("Project1"));
				Assert.IsTrue(source.ListProjectNames().Contains("Project2"));
			}
			#endregion

			#region Test StoreProject Exceptions
			/// <summary>
			/// input output exception ocurrs because can't write the file
			/// </summary>
			[Test, ExpectedException(typeof(System.IO.DirectoryNotFoundException))]
			public void TestStoreProject_BadDirectory()
			{
				// The relative folder does not exist and the data source does not create it, so
				// opening or writing the file fails with DirectoryNotFoundException.
				XMLProjectDataSourceMock? source = new XMLProjectDataSourceMock(@"Strange/File/Path/That/Does/Not/Exist", m_profilingTargetDataSourceMock);
				
				ProjectMock project = new ProjectMock();
				project.StrName = "ProjectName";
				
				source.StoreProject(project);
			}
			
			/// <summary>
			/// dataset can't write the project because project is invalid
			/// </summary>
			[Test, ExpectedException(typeof(NoNullAllowedException))]
			public void TestStoreProject_WithoutNeededData()
			{
				XMLProjectDataSourceMock source = new XMLProjectDataSourceMock(m_strTestDir + @"/NewProject.jtl", m_profilingTargetDataSourceMock);
				
				ProjectMock project = new ProjectMock();
				// A null name cannot be stored; the expected exception comes from the data set's
				// non-null rule on Name.
				project.StrName = null;
				
				source.StoreProject(project);
			}
			#endregion
			
			#region Test RemoveProject
			/// <summary>
			/// Test method for a project that doesn't exist
			/// </summary>
			[Test, ExpectedException(typeof(IndexOutOfRangeException))]
			public void TestRemoveProject_BadName()
			{
				// Expects IndexOutOfRangeException when the name is not in the file.
				new XMLProjectDataSourceMock(m_strTestDir + @"/GoodProject.jtl", m_profilingTargetDataSourceMock).RemoveProject("IDoNotExist");
			}
					
			/// <summary>
			/// Tests deleting a project (one of two) from a file
			/// </summary>
			[Test]
			public void TestRemoveProject()
			{
				CalSpaceTypeUtility.SetIsCapricornOrZoneControl(false);
				CalSpaceTypeUtility.SetSpectroEyeEnabled(false);
				FileInfo theTempProjectFile = null;
				string strTempFilePath = m_strTestDir + @"/ThisIsATempFile.xml";

				try
				{
					FileInfo theTestFile = new FileInfo(m_strTestDir + @"/MultiJTFile.xml");
					theTempProjectFile = theTestFile.CopyTo(strTempFilePath, true);
	
					XMLProjectDataSource source = new XMLProjectDataSourceMock(strTempFilePath, m_profilingTargetDataSourceMock);

					// Removing Project1 leaves only Project2, which must still load unchanged.
					source.RemoveProject("Project1");

					Assert.AreEqual(1, source.ReloadData().Job.Rows.Count);

					Project project2 = source.LoadProject("Project2");
					CheckProject2(project2);
				}
				finally
				{
					// make sure to clean up after ourselves
					if (theTempProjectFile != null && theTempProjectFile.Exists)
						theTempProjectFile.Delete();
				}
			}
			#endregion
			
			/// <summary>
			/// Checks that the values in the test project match the project stored as "Project1"
			/// </summary>
			/// <param name="project">the actual value</param>
			public void CheckProject1(Project project)
			{
				// The expected values of the Project1 row in MultiJTFile.xml, matching
				// ProjectMock's naming apart from the project name.
				Assert.AreEqual("Project1", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress");
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER, project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING, project.EColorBarLocationFront);
				Assert.AreEqual(33.33, project.DSheetLength);
				Assert.AreEqual("Back Bottom Color Bar", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name", project.StrBackPaperReflLibName);
				
				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Tag " + i, project.ArrStrTags[i]);					
			}

			/// <summary>
			/// Checks that the values in the test project match the project stored as "Project2"
			/// </summary>
			/// <param name="project">the actual value</param>
			public void CheckProject2(Project project)
			{
				// The expected values of the Project2 row, which share AnotherProjectMock's ink
				// and tag naming but have their own name and press.
				Assert.AreEqual("Project2", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress 2");
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING, project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER, project.EColorBarLocationFront);
				Assert.AreEqual(44.44, project.DSheetLength);
				Assert.AreEqual("Back Bottom Color Bar 2", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar 2",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar 2", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar 2",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name 2",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name 2", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name 2", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name 2", project.StrBackPaperReflLibName);

				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Another Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Another Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
					
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Another Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Another Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Another Tag " + i, project.ArrStrTags[i]);
			}

			/// <summary>
			/// Checks that the values in the test project match the project stored, in <see cref="AnotherProjectMock"/>
			/// </summary>
			/// <param name="project">the actual value</param>
			/// <param name="profilingEnabled">true if the profiling information is in the project</param>
			public void CheckAnotherProject(Project project, bool profilingEnabled)
			{
				// The expected values of a project stored from AnotherProjectMock and loaded
				// again.
				Assert.AreEqual("AnotherProject", project.StrName);
				Assert.AreEqual(project.StrPress, "BogusPress 2");
				Assert.AreEqual(EColorbarLocation.COLORBAR_TRAILING, project.EColorBarLocationBack);
				Assert.AreEqual(EColorbarLocation.COLORBAR_GRIPPER, project.EColorBarLocationFront);
				Assert.AreEqual(44.44, project.DSheetLength);
				Assert.AreEqual(EDensityStatus.eStatusM, project.EDensityStatus);
				Assert.AreEqual(EIllumObs.Status_A_D50, project.EIllObs);
				Assert.AreEqual(ECalSpaceType.ECalSpaceTypeCxF, project.CalSpaceType);
				Assert.AreEqual("Back Bottom Color Bar 2", project.StrColorBarBackBottom);
				Assert.AreEqual("Back Top Color Bar 2",    project.StrColorBarBackTop);
				Assert.AreEqual("Front Bottom Color Bar 2", project.StrColorBarFrontBottom);
				Assert.AreEqual("Front Top Color Bar 2",    project.StrColorBarFrontTop);
				Assert.AreEqual("Paper Color Name 2",         project.StrPaperReflColName);
				Assert.AreEqual("Paper Color Library Name 2", project.StrPaperReflLibName);
				Assert.AreEqual("Paper Color Name 2", project.StrBackPaperReflColName);
				Assert.AreEqual("Paper Color Library Name 2", project.StrBackPaperReflLibName);

				for (int i = 0; i < project.ArrStrBackColorLibraryNames.Length; i++)
					Assert.AreEqual("Bottom Another Ink Library " + i, project.ArrStrBackColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrBackInkColorNames.Length; i++)
					Assert.AreEqual("Bottom Another Ink Color " + i, project.ArrStrBackInkColorNames[i]);					
					
				for (int i = 0; i < project.ArrStrFrontColorLibraryNames.Length; i++)
					Assert.AreEqual("Top Another Ink Library " + i, project.ArrStrFrontColorLibraryNames[i]);
				
				for (int i = 0; i < project.ArrStrFrontInkColorNames.Length; i++)
					Assert.AreEqual("Top Another Ink Color " + i, project.ArrStrFrontInkColorNames[i]);					
				
				for (int i = 0; i < project.ArrStrTags.Length; i++)
					Assert.AreEqual("Another Tag " + i, project.ArrStrTags[i]);

				// On store, GetProfilingTargetByID(153) sets the mock's shared item ID to 153 and
				// its Name is written; on load, GetProfilingTargetByName returns that same item,
				// so the ID read back is 153 and the recorded name is the one stored.
				if (profilingEnabled)
				{
					Assert.AreEqual(153, project.iProfilingTargetID);
					Assert.AreEqual(new ProfilingOptionsItem(), project.rProfilingOptions);
					Assert.AreEqual(new ProfilingEnvironmentItem(), project.rProfilingEnvironment);
					Assert.AreEqual("", m_profilingTargetDataSourceMock.m_GetProfilingTargetByName);
				}
				else
				{
					// With profiling disabled, LoadProfilingInformation skips the lookup entirely,
					// so the mock never records a name and the project keeps ID -1 and null items.
					Assert.AreEqual(-1, project.iProfilingTargetID);
					Assert.IsNull(project.rProfilingOptions);
					Assert.IsNull(project.rProfilingEnvironment);
					Assert.IsNull(m_profilingTargetDataSourceMock.m_GetProfilingTargetByName);
				}
			}

			#region Test Mock classes
			/// <summary>
			/// XMLProjectDataSource wrapper, so the abstract class can be tested with test settings
			/// </summary>
			class XMLProjectDataSourceMock : XMLProjectDataSource
			{
				/// <summary>
				/// passthrough constructor
				/// </summary>
				public XMLProjectDataSourceMock(string str,
				                                IProfilingTargetDataSource profilingTargetDataSource)
					: base(str,
					       profilingTargetDataSource,
					       new ConfigurationSettings(),
					       new PressToolOptionsFromIniFile(new TestingINIFileFactory()),
					       new ATS2IniFile(new TestingINIFileFactory()),
					       new DefaultSystemCalSpaceTypeMock())
				{
				}
			}
			
			/// <summary>
			/// a mock project with an odd geometry and ink combo; used to make sure that we really are getting what we
			/// expect on a load or store, and not an artifact
			/// </summary>
			public class AnotherProjectMock : Project
			{
				/// <inheritdoc/>
				public AnotherProjectMock()
					: base(false)
				{
					// Every value differs from ProjectMock, so a test can tell which project a
					// loaded row came from.
					StrName = "AnotherProject";
					StrPress = "BogusPress 2";
					DSheetLength = 44.44;
					EColorBarLocationBack = EColorbarLocation.COLORBAR_TRAILING;
					EColorBarLocationFront = EColorbarLocation.COLORBAR_GRIPPER;
					EIllObs = EIllumObs.Status_A_D50;
					EDensityStatus = EDensityStatus.eStatusM;
					CalSpaceType = ECalSpaceType.ECalSpaceTypeCxF;
					StrColorBarBackBottom = "Back Bottom Color Bar 2";
					StrColorBarBackTop = "Back Top Color Bar 2";
					StrColorBarFrontBottom = "Front Bottom Color Bar 2";
					StrColorBarFrontTop = "Front Top Color Bar 2";
					StrPaperReflColName = "Paper Color Name 2";
					StrPaperReflLibName = "Paper Color Library Name 2";
					StrBackPaperReflColName = "Paper Color Name 2";
					StrBackPaperReflLibName = "Paper Color Library Name 2";

					for (int i = 0; i < ArrStrBackColorLibraryNames.Length; i++)
						ArrStrBackColorLibraryNames[i] = "Bottom Another Ink Library " + i;
				
					for (int i = 0; i < ArrStrBackInkColorNames.Length; i++)
						ArrStrBackInkColorNames[i] = "Bottom Another Ink Color " + i;		
						
					for (int i = 0; i < ArrStrFrontColorLibraryNames.Length; i++)
						ArrStrFrontColorLibraryNames[i] = "Top Another Ink Library " + i;
					
					for (int i = 0; i < ArrStrFrontInkColorNames.Length; i++)
						ArrStrFrontInkColorNames[i] = "Top Another Ink Color " + i;					
					
					for (int i = 0; i < ArrStrTags.Length; i++)
						ArrStrTags[i] = "Another Tag " + i;					

					// 153 serves only as a marker; the profiling mock returns it on load through
					// its shared item.
					iProfilingTargetID = 153;
					rProfilingOptions = new ProfilingOptionsItem();
					rProfilingEnvironment = new ProfilingEnvironmentItem();
				}
			}
			
			/// <summary>
			/// a mock project with useful data in it; used to make sure that we really are getting what we expect on
			/// a load or store, and not an artifact
			/// </summary>
			public class ProjectMock : Project
			{
				/// <inheritdoc/>
				public ProjectMock()
					: base(false)
				{
					// The values the GoodProject and Project1 assertions look for.
					StrName = "Project Template Mock";
					StrPress = "BogusPress";
					DSheetLength = 33.33;
					EColorBarLocationBack = EColorbarLocation.COLORBAR_GRIPPER;
					EColorBarLocationFront = EColorbarLocation.COLORBAR_TRAILING;
					StrColorBarBackBottom = "Back Bottom Color Bar";
					StrColorBarBackTop = "Back Top Color Bar";
					StrColorBarFrontBottom = "Front Bottom Color Bar";
					StrColorBarFrontTop = "Front Top Color Bar";
					StrPaperReflColName = "Paper Color Name";
					StrPaperReflLibName = "Paper Color Library Name";
					StrBackPaperReflColName = "Paper Color Name";
					StrBackPaperReflLibName = "Paper Color Library Name";

					for (int i = 0; i < ArrStrBackColorLibraryNames.Length; i++)
						ArrStrBackColorLibraryNames[i] = "Bottom Ink Library " + i;
				
					for (int i = 0; i < ArrStrBackInkColorNames.Length; i++)
						ArrStrBackInkColorNames[i] = "Bottom Ink Color " + i;					
				
					for (int i = 0; i < ArrStrFrontColorLibraryNames.Length; i++)
						ArrStrFrontColorLibraryNames[i] = "Top Ink Library " + i;
				
					for (int i = 0; i < ArrStrFrontInkColorNames.Length; i++)
						ArrStrFrontInkColorNames[i] = "Top Ink Color " + i;					
				
					for (int i = 0; i < ArrStrTags.Length; i++)
						ArrStrTags[i] = "Tag " + i;					
				}
			}
			
			/// <summary>
			/// mock colorbar datasource
			/// </summary>
			public class ColorBarDataSourceMock : ColorBar.ColorBarDataSource
			{
				/// <summary>
				/// true if LoadColorBarDefinition was called
				/// </summary>
				public bool m_bLoadColorBarDefinitionCalled = false;
				
				/// <summary>
				/// a temporary list of all the cb names we've been loaded
				/// </summary>
				public ArrayList m_alCbNames = new ArrayList();
				
				/// <summary>
				/// The name of the last color bar definition that was loaded
				/// </summary>
				public string m_strColorBarName;

				/// <summary>
				/// what to return from LoadColorBarDefinition
				/// </summary>
				public ColorBar.ColorBarDefinition m_cbDefn = null;

				/// <summary>
				/// what to throw from LoadColorBarDefinition
				/// </summary>
				public Exception m_ex = null;
				
				/// <inheritdoc/>
				public override ArrayList ListColorBarNames()
				{
					// The color bar stubs return fixed values and record nothing.
					return null;
				}

				/// <inheritdoc/>
				public override int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName)
				{
					return 0;
				}

				/// <inheritdoc/>
				public override ColorBar.ColorBarDefinition LoadColorBarDefinition(string name,
				                                                                   ATSIICore.EColorBarTier eTier,
				                                                                   bool bIsFront)
				{
					// This overload returns null without recording the call.
					return null;
				}
				
				/// <inheritdoc/>
				public override bool CanRemoveColorBarDefinition(string strName)
				{
					return false;
				}
				
				/// <inheritdoc/>
				public override ColorBar.ColorBarDefinition LoadColorBarDefinition(string name)
				{
					// The call is recorded before the configured exception is thrown, so a test
					// can see that a load was attempted even when it failed.
					m_bLoadColorBarDefinitionCalled = true;

					if (m_ex != null)
						throw m_ex;

					// Each name is kept once, in first-seen order; m_strColorBarName holds only
					// the most recent one.
					if (!m_alCbNames.Contains(name))
						m_alCbNames.Add(name);
	
					m_strColorBarName = name;

					return m_cbDefn;
				}
		
				/// <inheritdoc/>
				public override void RemoveColorBarDefinition(string name)
				{
				}
				
				/// <inheritdoc/>
				public override int StoreColorBarDefinition(ColorBar.ColorBarDefinition cbd)
				{
					return -1;
				}
				
				/// <summary>
				/// creates the mock colorbar datasource factory
				/// </summary>
				protected virtual ColorBar.ColorBarDataSourceFactory CreateColorBarDataSourceFactory()
				{
					// Returns a fresh factory with no data source set, so its create call returns
					// null.
					return new ColorBarDataSourceFactoryMock();
				}

				/// <summary>
				/// creates the mock color datasource factory
				/// </summary>
				protected virtual ColorDataSourceFactory CreateColorDataSourceFactory()
				{
					return new ColorDataSourceFactoryMock();
				}

				/// <summary>
				/// creates the mock press datasource factory
				/// </summary>
				protected virtual PressLibrary.Data.PressDataSourceFactory CreatePressDataSourceFactory()
				{
					return new PressDataSourceFactoryMock();
				}
			}

			/// <summary>
			/// mock colorbar datasource factory
			/// </summary>
			public class ColorBarDataSourceFactoryMock : ColorBar.ColorBarDataSourceFactory
			{
				/// <summary>
				/// what to return for <see cref="CreateTemplateColorBarDataSource"/>, which is normally the "library" color
				/// </summary>
				public ColorBar.ColorBarDataSource? m_dataSource = null;

				/// <summary>
				/// exception to throw from <see cref="CreateTemplateColorBarDataSource"/>
				/// </summary>
				public Exception? m_exColorBarDataSourceFactory = null;
				
				/// <inheritdoc/>
				public override ColorBar.ColorBarDataSource? CreateTemplateColorBarDataSource()
				{
					// A configured exception wins over the configured data source.
					if (m_exColorBarDataSourceFactory != null)
						throw m_exColorBarDataSourceFactory;

					return m_dataSource;
				}
			}

			/// <summary>
			/// mock color datasource
			/// </summary>
			public class ColorDataSourceMock : ColorDataSource
			{
				/// <summary>
				/// true when <see cref="LoadInkDefinition"/> is called
				/// </summary>
				public bool m_bLoadInkDefinitionCalled = false;
				
				/// <summary>
				/// list of all the ink definition names we've been given
				/// </summary>
				public ArrayList m_alInkDefnNames = new ArrayList();
				
				/// <summary>
				/// the parameter passed to <see cref="LoadInkDefinition"/>
				/// </summary>
				public string? m_strInkDefnName;
				
				/// <summary>
				/// what to return from <see cref="LoadInkDefinition"/>
				/// </summary>
				public InkDefinition? m_inkDefn = null;

				/// <summary>
				/// what to throw from <see cref="LoadInkDefinition"/>
				/// </summary>
				public Exception? m_ex = null;

				/// <inheritdoc/>
				public override int AddColor(string strGroupName, Ink ink)
				{
					// The color data source stubs return -1, false or null and record nothing.
					return -1;
				}
				
				/// <inheritdoc/>
				public override int AddColorGroup(string strColorGroupName,
				                                  string? plPaletteOID,
				                                  int plVersion,
				                                  DateTime? plExpiration,
				                                  int plStatus)
				{
					return -1;
				}

				/// <inheritdoc/>
				public override void DeleteColor(string strColorGroupName, string strColorName)
				{
				}
				
				/// <inheritdoc/>
				public override bool CanDeleteColorGroup(string strColorGroupName)
				{
					return false;
				}

				/// <inheritdoc/>
				public override bool CanDeleteColor(string strColorGroupName, string strColorName)
				{
					return false;
				}

				/// <inheritdoc/>
				public override int RenameTargetColor(string strColorGroupName,
				                                      string strColorName,
				                                      string strNewColorName)
				{
					return -1;
				}

				/// <inheritdoc/>
				public override int RenameColorGroup(string strCurrentName, string strNewName)
				{
					return -1;
				}

				/// <inheritdoc/>
				public override void DeleteColorGroup(string strColorGroupName)
				{
				}

				/// <inheritdoc/>
				public override void DeletePantoneLiveColorGroups()
				{
				}
				
				/// <inheritdoc/>
				public override void InvalidatePantoneLiveColorGroups()
				{
				}

				/// <inheritdoc/>
				public override List<TemplateColorGroup>? ListColorGroups()
				{
					return null;
				}

				/// <inheritdoc/>
				public override TemplateColorGroup? LoadTemplateColorGroup(string colorGroupName)
				{
					return null;
				}

				/// <inheritdoc/>
				public override TargetColor? LoadTargetColor(string strColorName, string strColorGroupName)
				{
					return null;
				}

				/// <inheritdoc/>
				public override TargetColor? LoadTargetColor(Guid plGuid)
				{
					return null;
				}

				/// <inheritdoc/>
				public override InkDefinition? LoadInkDefinition(string name)
				{
					// Same recording scheme as the color bar mock: flag set first, then the
					// optional throw, then the name recorded.
					m_bLoadInkDefinitionCalled = true;

					if (m_ex != null)
						throw m_ex;

					// Duplicate names are stored once.
					if (!m_alInkDefnNames.Contains(name))
						m_alInkDefnNames.Add(name);
	
					m_strInkDefnName = name;

					return m_inkDefn;
				}
				
				/// <inheritdoc/>
				public override Ink? LoadInk(string strColorGroupName, string strColorName)
				{
					return null;
				}

				/// <inheritdoc/>
				public override ArrayList? ListTargetColorNames(string strColorGroupName, ColorBar.EPatchType ePatchType)
				{
					return null;
				}

				/// <inheritdoc/>
				public override ArrayList? ListInkNames(string strColorGroupName)
				{
					return null;
				}

				/// <inheritdoc/>
				public override int StoreInkDefinition(InkDefinition inkDefn)
				{
					return -1;
				}

				/// <inheritdoc/>
				public override bool HasTargetColor(string strColorName, string strColorGroupName)
				{
					// Reports every target color as present.
					return true;
				}

				/// <inheritdoc/>
				public override IList<TemplateColorGroup>? GetTemplateColorGroups()
				{
					return null;
				}

				/// <inheritdoc/>
				public override void UpdateColorGroup(int coGrId, string colorGroupName, string? plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
				{
				}
			}

			/// <summary>
			/// mock color datasource factory
			/// </summary>
			public class ColorDataSourceFactoryMock : ColorDataSourceFactory
			{
				/// <summary>
				/// what to return from <see cref="CreateTemplateColorDataSource"/>
				/// </summary>
				public ColorDataSource? m_dataSource = null;

				/// <summary>
				/// exception to throw if necessary
				/// </summary>
				public Exception? m_exColorDataSourceFactory = null;
				
				/// <inheritdoc/>
				public override ColorDataSource? CreateTemplateColorDataSource(EIllumObs eIllumObs, EDensityStatus eDensityStatus, EApplicationType applicationType)
				{
					// Throws the configured exception if any, otherwise returns the configured
					// data source, whatever the arguments.
					if (m_exColorDataSourceFactory != null)
						throw m_exColorDataSourceFactory;

					return m_dataSource;
				}
			}

			/// <summary>
			/// mock press datasource
			/// </summary>
			public class PressDataSourceMock : PressLibrary.Data.PressDataSource
			{
				/// <summary>
				/// true when <see cref="LoadPress"/> is called
				/// </summary>
				public bool m_bLoadPressCalled = false;
				
				/// <summary>
				/// name passed to <see cref="LoadPress"/>
				/// </summary>
				public string m_strPressName;
				
				/// <summary>
				/// what to return from <see cref="LoadPress"/>
				/// </summary>
				public PressInterface.Press m_press = null;

				/// <summary>
				/// what to throw from <see cref="LoadPress"/>, if anything
				/// </summary>
				public Exception m_ex = null;
				
				/// <inheritdoc/>
				public override ArrayList ListPressNames()
				{
					return null;
				}
				
				/// <inheritdoc/>
				public override int RenamePress(string strCurrentName, string strNewName)
				{
					return -1;
				}
				
				/// <inheritdoc/>
				public override bool CanRemovePress(string name)
				{
					return false;
				}
				
				/// <inheritdoc/>
				public override PressInterface.Press LoadPress(string name)
				{
					// Flag set before the optional throw, so a failed load still counts as called.
					m_bLoadPressCalled = true;

					if (m_ex != null)
						throw m_ex;

					// Only the latest press name is kept.
					m_strPressName = name;

					return m_press;
				}
		
				/// <inheritdoc/>
				public override void RemovePress(string name)
				{
				}
				
				/// <inheritdoc/>
				public override int StorePress(PressInterface.Press press)
				{
					return -1;
				}
			}

			/// <summary>
			/// mock press datasource factory
			/// </summary>
			public class PressDataSourceFactoryMock : PressLibrary.Data.PressDataSourceFactory
			{
				/// <summary>
				/// what to return from <see cref="CreateTemplatePressDataSource"/>
				/// </summary>
				public PressLibrary.Data.PressDataSource? m_dataSource = null;

				/// <summary>
				/// exception to throw if necessary
				/// </summary>
				public Exception? m_exPressDataSourceFactory = null;
				
				/// <inheritdoc/>
				public override PressLibrary.Data.PressDataSource? CreateTemplatePressDataSource()
				{
					// Same throw-or-return behaviour as the other factory mocks.
					if (m_exPressDataSourceFactory != null)
						throw m_exPressDataSourceFactory;

					return m_dataSource;
				}
			}

			/// <summary>
			/// mock <see cref="PressInterface.Press"/>
			/// </summary>
			public class PressMock : PressInterface.Press
			{
				/// <inheritdoc/>
				public PressMock() : base("PressMock", "Comment", PressInterface.EPressType.PRESS_NONPERFECTED, 16, 30.75, 55.2, 32, true)
				{
				}
			}

			/// <summary>
			/// mock <see cref="PressInterface.PressPerfected"/>
			/// </summary>
			public class PressPerfectedMock : PressInterface.PressPerfected
			{
				/// <inheritdoc/>
				public PressPerfectedMock() : base("PressMock", "Comment", PressInterface.EPressType.PRESS_PERFECTING, 32, 30.75, 55.2, 32, true, true, 16)
				{
				}
			}

			/// <summary>
			/// mock <see cref="ColorBar.ColorBarDefinition"/>
			/// </summary>
			public class ColorBarDefinitionMock : ColorBar.ColorBarDefinition
			{
				/// <inheritdoc/>
				public ColorBarDefinitionMock() : base()
				{
					// Two solid patches make a minimal color bar definition.
					Comments = "";
					Name = "AnotherColorBar";					
					
					AddPatch(ColorBar.Patch.CreateSolid(1, 4.0, 5.0, true, 0));
					AddPatch(ColorBar.Patch.CreateSolid(2, 4.0, 5.0, true, 1));
				}
			}
			
			/// <summary>
			/// mock <see cref="InkDefinition"/>
			/// </summary>
			public class InkDefinitionMock : InkDefinition
			{
				/// <inheritdoc/>
				public InkDefinitionMock() : base("InkDefinitionMock")
				{
					// we don't fill up the target color group because it's so much work

					// this is really a dummy color group, just so we've got something to refer to
					TemplateColorGroup cg = new TemplateColorGroup();
					// A single group is shared by every ink below.
					cg.Name = "whatever";

					// fill up all the blanks with bottom
					for (int i = 0; i < 16; i++)
					{
						// The ink names line up with ProjectMock's bottom slot names, index i
						// giving the name with number i.
						AddInk(new Ink("Bottom Ink Color " + i, cg, 0, null, 0, new ColorData[]{new ColorData(
						new double[]{1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
							1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1},
						(EIllumObs)4, (EDensityStatus)3,
						ECalSpaceType.ECalSpaceTypeStandard, null, 0, null, null, null)}, ATSIICore.Targets.EStandardType.NONE));
					}
					// fill up all the blanks with top
					for (int i = 0; i < 16; i++)
					{
						// And with the top slot names, built the same way.
						AddInk(new Ink("Top Ink Color " + i, cg, 0, null, 0, new ColorData[]{new ColorData(
						new double[]{1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
							1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1},
						(EIllumObs)4, (EDensityStatus)3,
						ECalSpaceType.ECalSpaceTypeStandard, null, 0, null, null, null)}, ATSIICore.Targets.EStandardType.NONE));
					}

					// and the paper
					AddInk(new Ink("Paper Color Name", cg, 0, null, 0, new ColorData[]{new ColorData(
						new double[]{1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,
							1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1},
						(EIllumObs)4, (EDensityStatus)3,
						ECalSpaceType.ECalSpaceTypeStandard, null, 0, null, null, null)}, ATSIICore.Targets.EStandardType.NONE));
				}
			}

			/// <summary>
			/// let us test something without having to include profiling
			/// </summary>
			public class IProfilingTargetDataSourceMock : IProfilingTargetDataSource
			{
				/// <inheritdoc/>
				public ATSIICore.Profiling.ProfilingTargetItem[] GetTargetList()
				{
					// Members the tests do not need throw NotSupportedException, so an unexpected
					// call fails at once.
					throw new NotSupportedException();
				}

				/// <inheritdoc/>
				public int AddProfilingTargetItem(SqlTransaction trans,
					ATSIICore.Profiling.ProfilingTargetItem item)
				{
					throw new NotSupportedException();
				}

				/// <inheritdoc/>
				public ATSIICore.Profiling.ProfilingTargetItem GetProfilingTargetByID(SqlTransaction? trans, int nTargetID)
				{
					// Writes the requested ID into the one shared item and returns it, so a later
					// name lookup returns an item carrying the last ID asked for.
					m_GetProfilingTargetByID.ID = nTargetID;
					return m_GetProfilingTargetByID;
				}

				/// <summary>
				/// The last name passed to GetProfilingTargetByName; it stays null until a name
				/// lookup happens, which the tests use to see whether LoadProfilingInformation ran.
				/// </summary>
				public string? m_GetProfilingTargetByName;

				/// <summary>
				/// When true, name lookups return null, driving LoadProfilingInformation's
				/// not-found error.
				/// </summary>
				public bool m_bGetProfilingTargetByNameNull;

				/// <inheritdoc/>
				public ATSIICore.Profiling.ProfilingTargetItem? GetProfilingTargetByName(SqlTransaction? trans, string name)
				{
					if (m_bGetProfilingTargetByNameNull)
					{
						return null;
					}

					// Records the name and returns the same shared item the ID lookup uses.
					m_GetProfilingTargetByName = name;
					return m_GetProfilingTargetByID;
				}

				/// <inheritdoc/>
				public void RenameProfilingTarget(SqlTransaction trans,
					string oldName, string newName)
				{
					throw new NotSupportedException();
				}

				/// <inheritdoc/>
				public void RemoveProfilingTarget(SqlTransaction trans,
					string name)
				{
					throw new NotSupportedException();
				}

				/// <inheritdoc/>
				public void SyncProfilingTargetItem(SqlTransaction trans,
					int nOldID, int nNewID)
				{
					throw new NotSupportedException();
				}

				/// <inheritdoc/>
				public bool CanRemoveProfilingTarget(SqlTransaction trans, string name)
				{
					throw new NotSupportedException();
				}

				/// <summary>
				/// A single item shared by both lookups; its ID is whatever was last requested by
				/// ID.
				/// </summary>
				private readonly ProfilingTargetItem m_GetProfilingTargetByID = new ProfilingTargetItem();
			}
			#endregion
		}
		#endregion
		
		
		/// <summary>
		/// Marker for the overwrite/merged-with-existing store models --- should be used with
		/// <see cref="StoreProject(Project, XMLProjectDataSource.EFileExistsMode)"/>  to affect how the underlying
		/// projects file is treated.
		/// </summary>
		public enum EFileExistsMode
		{
			/// <summary>
			/// if the file already exists, destroy the current contents, and start a new project
			/// </summary>
			OVERWRITE_FILE,
			
			/// <summary>
			/// if the file already exists, add the project to the contents (as is likely if you're writing multiple
			/// iterations of the same project)
			/// </summary>
			MERGEINTO_FILE
		};
	}
}
