/*
 * Turns stored job records back into in-memory Job objects. It also creates new jobs from template
 * projects and re-uploads jobs as run-again copies. Every load goes through LoadJobFromCurrent,
 * which looks up the job ID, builds the job from its project data, and rejects jobs that don't fit
 * the running mode. It then fills in the current mode, job flags, measurement conditions, ink-key
 * on/off states and sheets, in that order. Sheets pull in their zones, measured patches and zone
 * averages through stored procedures on the shared SqlConnection. Target/tolerance data is loaded
 * last by the static LoadTarTols, which callers can also run on their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using AlraLio.Utility;
using AlraLio.Utility.DB;

using AlraLio.Utility.Application;

using PressInterface;

using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

using ColorBar;

using Handheld;

using ProjectLibrary;

using JobData;

using ATSIICore.Jobs;
using ATSIICore.JobList;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ATSIICore.ColorLibrary;
using ATSIICore.Util;

namespace ATSIICore.JobLoading
{
	/// <summary>
	/// Job loader backed by the SQL database. The public entry points each end with LoadTarTols, so
	/// a returned job always has its targets and tolerances filled in.
	/// </summary>
	public class JobLoaderFromDB : JobLoader
	{
		// create one of these and reuse it for efficiency
		private readonly SheetsDataSourceFactory _sheetsDataSourceFactory;
		/// <summary>
		/// Supplies DBJobDataSource instances for job-level lookups such as density-only mode,
		/// sheet length, locks and measurement conditions.
		/// </summary>
		private readonly JobDataSourceFactory _jobDataSourceFactory;
		/// <summary>
		/// Checks a template job in UploadJob before any uploader is built.
		/// </summary>
		private readonly JobValidator _jobValidator;

		/// <summary>
		/// Consulted only in CreateJobFromProject, for whether ink bump is enabled.
		/// </summary>
		private readonly IInkShiftOptions _inkShiftOptions;
		/// <summary>
		/// Loads the current mode into a job as the first step after the job is built and
		/// optionally locked.
		/// </summary>
		private readonly IJobCurrentModeLoader _jobCurrentModeLoader;
		/// <summary>
		/// Passed through to every project data source so it can build color data.
		/// </summary>
		private readonly ColorDataSourceFactory _colorDataSourceFactory;
		/// <summary>
		/// Handed to project data sources and uploaders so they share one default calibration space
		/// choice.
		/// </summary>
		private readonly IDefaultSystemCalSpaceType _defaultSystemCalSpaceType;
		
		/// <summary>
		/// The sheet and job data source factories are built here, while the other collaborators
		/// are injected.
		/// </summary>
		public JobLoaderFromDB(JobValidator jobValidator, IInkShiftOptions inkShiftOptions, IJobCurrentModeLoader jobCurrentModeLoader, ColorDataSourceFactory colorDataSourceFactory, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
		{
			_jobValidator = jobValidator;
			_inkShiftOptions = inkShiftOptions;

			// Kept for the life of the loader, per the note on the field, instead of being created
			// per call.
			_sheetsDataSourceFactory = new SheetsDataSourceFactory();
			_jobDataSourceFactory = new JobDataSourceFactory();
			_jobCurrentModeLoader = jobCurrentModeLoader;
			_colorDataSourceFactory = colorDataSourceFactory;
			_defaultSystemCalSpaceType = defaultSystemCalSpaceType;
		}
		
		/// <summary>
		/// Builds a job from a template project, renames it, writes it to the database and reads it
		/// back. The returned object is therefore the database copy, loaded and locked through
		/// LoadExistingJob, not the template instance.
		/// </summary>
		public override Job CreateJob(string strProject, string strNewProjectName, string strJobName, bool bIsAppDensityOnlyMode, EApplicationType applicationType, IConfigurationSettings configurationSettings, IInstrumentOpticsType opticsType, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
		{
			Job job = CreateJobFromProject(strProject, strNewProjectName, bIsAppDensityOnlyMode, applicationType, configurationSettings, opticsType, pressToolIniFile, ats2INIFile);
			// The name must be set before uploading, because LoadExistingJob then finds the job by
			// this name inside the project.
			job.SetJobName(strJobName);

			// Passing the same configuration objects as the reload keeps the stored job and the
			// reloaded job consistent.
			UploadJob(job, configurationSettings, pressToolIniFile, ats2INIFile);

			return LoadExistingJob(job.GetProjectName(), job.GetJobName(), bIsAppDensityOnlyMode, applicationType, configurationSettings, opticsType, pressToolIniFile, ats2INIFile);
		}

		/// <summary>
		/// Validation comes before the uploader is constructed, so a job that Validate rejects
		/// reaches no database call from here.
		/// </summary>
		public override void UploadJob(Job templateJob, IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
		{
			_jobValidator.Validate(templateJob);

			JobUploaderToDB jobUploader = new JobUploaderToDB(configurationSettings, pressToolIniFile, ats2INIFile, _defaultSystemCalSpaceType);
			jobUploader.Upload(templateJob);
		}
		
		/// <summary>
		/// Opens a stored job for use. The job is locked, zones are extracted for every sheet, and
		/// targets and tolerances are filled in afterwards.
		/// </summary>
		public override Job LoadExistingJob(string strProject, string strJobName, bool bIsAppDensityOnlyMode, EApplicationType applicationType, IConfigurationSettings configurationSettings, IInstrumentOpticsType opticsType, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
		{
			// Flag order is lock=true, extract zones for all sheets=true, zone averages for the OK
			// sheet=false.
			Job job = LoadJobFromCurrent(strProject, strJobName, true, bIsAppDensityOnlyMode, true, false, applicationType, configurationSettings, opticsType, pressToolIniFile, ats2INIFile);

			// Runs after the sheets are loaded and uses the job ID already set on the loaded job.
			LoadTarTols(job);

			return job;
		}

		/// <summary>
		/// Copies an existing job into a new job name and project. The copy keeps the source's
		/// setup and its OK sheets, but not its other sheets.
		/// </summary>
		public override Job LoadRunAgainJob(string strProject, string strJobName, string strRunAgainInProjectName, string strRunAgainJobName, bool bIsAppDensityOnlyMode, EApplicationType applicationType, IConfigurationSettings configurationSettings, IInstrumentOpticsType opticsType, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
		{
			// The source is not locked, and only OK sheets get their zones extracted, since all
			// other sheets are dropped below.
			Job job = LoadJobFromCurrent(strProject, strJobName, false, bIsAppDensityOnlyMode, false, true, applicationType, configurationSettings, opticsType, pressToolIniFile, ats2INIFile);
			// The copy never inherits the scorecard-server lock read from the source job.
			job.ScorecardServerJobLocked = false;

			// The OK sheets are taken before RemoveAllSheets is called, so they can still be
			// handed to the uploader below.
			Sheet frontOk = job.GetSheetsModelVisitor().GetOKSheet(true);
			Sheet backOk = job.GetSheetsModelVisitor().GetOKSheet(false);

			// After this, the job carries no sheets, only its setup; the new name and project are
			// applied next.
			job.GetSheetsModelVisitor().RemoveAllSheets();
			job.SetJobName(strRunAgainJobName);
			// set project name
			job.Project = strRunAgainInProjectName;

			// This uploader variant takes the saved front and back OK sheets along with the
			// renamed job.
			var jobUploader = new JobUploaderToDBFromCurrent(configurationSettings, pressToolIniFile, ats2INIFile, _defaultSystemCalSpaceType);
			jobUploader.Upload(job, frontOk, backOk);

			// The uploaded OK sheets are read back as imported OK sheets. Zone averages are not
			// extracted here, unlike in LoadSheetsForAJob.
			LoadImportedOKSheetForAJob(job, true, false, applicationType);
			// Only perfecting jobs have a back side, so only they read a back imported OK sheet.
			if (job is JobPerfecting)
			{
				LoadImportedOKSheetForAJob(job, false, false, applicationType);
			}

			// The copy's targets and tolerances come from the database after the upload, matching
			// what LoadExistingJob does.
			LoadTarTols(job);

			return job;
		}

		/// <summary>
		/// Builds a fresh job from a template project through a template project data source. It
		/// uses DBTemplatePressLoader and the app's density-only flag rather than any stored job's
		/// flag.
		/// </summary>
		protected virtual Job CreateJobFromProject(string strProject, string strNewProjectName, bool bIsAppDensityOnlyMode, EApplicationType applicationType, IConfigurationSettings configurationSettings, IInstrumentOpticsType opticsType, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
		{
			ProjectDataSourceFactory projectDataSourceFactory = new ProjectDataSourceFactory();
			ProjectDataSource projectDataSource = projectDataSourceFactory.CreateTemplateProjectDataSource(configurationSettings, pressToolIniFile, ats2INIFile, _colorDataSourceFactory, _defaultSystemCalSpaceType);

			// Ink bump comes from the ink shift options, keyed by whether the application is
			// Belrero. The make-ready density setting is read for the source project.
			Job job = projectDataSource.CreateJobFromProject(strProject, strNewProjectName, new DBTemplatePressLoader(), LoadUseDensityOnlyDuringMakeReady(strProject), bIsAppDensityOnlyMode, _inkShiftOptions.GetInkBumpEnabled(ApplicationOptions.IsBelrero()), applicationType, opticsType);
			// New jobs always start with centred sheet lay and a zero offset.
			job.SetPressSheetAlignment(ESheetAlignment.ESheetLay_CENTER, 0.0);

			return job;
		}

		/// <summary>
		/// Shared loader for existing jobs. It resolves the job ID by name within the project and
		/// builds the job from its project data. It then checks the job against the software mode
		/// and QI_PRO6 limits, and loads the per-job state and sheets. Any check failure throws
		/// ApplicationException before the job is locked or any sheets are read.
		/// </summary>
		private Job LoadJobFromCurrent(string strProjectName, string strJobName, bool bLock, bool bIsDensityMode, bool bExtractZonesForAllSheets, bool bLoadZoneAveragesForOKSheet, EApplicationType applicationType, IConfigurationSettings configurationSettings, IInstrumentOpticsType opticsType, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile)
		{
			JobListFromDB jobList = new JobListFactory().CreateJobListFromDB();
			ProjectDataSourceFactory projectDataSourceFactory = new ProjectDataSourceFactory();

			// This ID drives every later lookup, for the project data source, density-only flag,
			// sheet length, origin type, scorecard lock and measured data.
			int iJbID = jobList.GetJobIDForJobName(strJobName, strProjectName);

			Hashtable hashUsedTints = new Hashtable();
			Hashtable hashssID = new Hashtable();
			DBProjectDataSource projectDataSource = projectDataSourceFactory.CreateCurrentProjectDataSource(strJobName, iJbID, -1, hashUsedTints, hashssID, configurationSettings, pressToolIniFile, ats2INIFile, _colorDataSourceFactory, _defaultSystemCalSpaceType);

			DBJobDataSource jobDataSource = _jobDataSourceFactory.CreateDBJobDataSource();
			// The density-only flag comes from the stored job, not from the running software. The
			// mode checks below compare the two.
			bool bIsJobDensityOnly = jobDataSource.IsJobDensityOnlyJob(iJbID);
			double dJobSheetLength = jobDataSource.GetJobSheetLength(iJbID);
			EJobOriginType jobOriginType = jobDataSource.GetJobOriginType(iJbID);

			// Unlike the template path, ink bump is passed as false. The stored sheet length and
			// origin type are supplied.
			Job job = projectDataSource.CreateJobFromProject(strProjectName, strProjectName, new DBCurrentPressLoader(iJbID), LoadUseDensityOnlyDuringMakeReady(strProjectName), bIsJobDensityOnly, false, dJobSheetLength, applicationType, opticsType, jobOriginType);

			// The first two checks make the job's density-only flag and the software's mode agree.
			// For example, density software with a spectral job throws here, and spectral software
			// with a density-only job throws on the next check.
			if (bIsDensityMode && !job.DensityOnlyJob)
				throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Cannot load a job that contains spectral measurement data with a density version of software."));

			if (!bIsDensityMode && job.DensityOnlyJob)
				throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Cannot load a job that only contains density data with a spectral version of software."));

			// Even a density-only job is rejected in density mode if it has inks with Spot Density
			// Response targets.
			if (bIsDensityMode && job.ContainsMaxDensityInks())
				throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Cannot load a job that contains Spot Density Response targets with a density-only version of software."));

			// QI_PRO6 only: null bar definitions are skipped. Every remaining bar must have no
			// segment over 1200 mm and uniform patch widths, or loading stops.
			if (applicationType == EApplicationType.QI_PRO6)
			{
				// check all bar lengths
				IEnumerable<ColorBarDefinition> cbDefs = job.GetAllColorBarDefinitions().Where(cbDef => cbDef != null);

				foreach (var cbDef in cbDefs)
				{
					// The limit passed and the number in the message are both 1200, so they must
					// be changed together.
					if (cbDef.ColorBarSegment.IsAnyColorbarSegmentTooLong(1200.0))
						throw new ApplicationException(string.Format(ResourceBundleATSIICore.GetResourceBundle().GetString("Color bar is longer than {0}mm"), 1200));

					// Any non-zero result counts as inconsistent widths.
					if (cbDef.ColorBarSegment.IsAnyPatchDifferentWidth() != 0)
						throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Color bar contains inconsistent patch widths."));
				}
			}

			// The lock flag is always refreshed from the database. LoadRunAgainJob clears it again
			// after this returns.
			bool scorecardServerLock = jobDataSource.GetScorecardServerLock(iJbID);
			job.ScorecardServerJobLocked = scorecardServerLock;

			// Only LoadExistingJob asks for the lock. Run-again loads read the source job without
			// locking it.
			if (bLock)
				jobDataSource.LockJob(job);

			// Measurement conditions and ink-key states must be loaded before the sheets. The
			// sheet loading below passes job.ColorimetricMeasurementCondition and
			// job.DensitometricMeasurementCondition into color data, and sets up each sheet's
			// patch enabler from the ink-well key tracker.
			_jobCurrentModeLoader.LoadCurrentModeForAJob(job);
			LoadSubstrateCompensationForJob(job);
			LoadNetProfilerForJob(job);
			LoadMeasurementConditionsForAJob(job);
			LoadKeysOnOffStatusForAJob(job);
			LoadSheetsForAJob(job, true, bExtractZonesForAllSheets, bLoadZoneAveragesForOKSheet, applicationType);

			// Perfecting jobs load their back side sheets with the same flags as the front.
			if (job is JobPerfecting)
			{
				LoadSheetsForAJob(job, false, bExtractZonesForAllSheets, bLoadZoneAveragesForOKSheet, applicationType);
			}

			return job;
		}
		
		/// <summary>
		/// Starts from the key status of a freshly built tracker for the job's zone count and ink
		/// wells. It marks the keys stored as off, then installs the result on the job's tracker.
		/// Perfecting jobs do the same for the back side.
		/// </summary>
		private void LoadKeysOnOffStatusForAJob(Job job)
		{
			SqlConnection connection = DataBaseConnectionSingleton.GetSqlConnection();
			int[] iaSheetSideID = job.GetSheetSideIDs();
			
			// The tracker is used only as a source of the starting status arrays.
			InkWellKeyStatusTracker tracker = new InkWellKeyStatusTracker(job.Press.ZoneCount, job.GetInkWellsInterface());
			// The status is indexed [ink well][zone]. ExtractKeysOnOff only sets cells to
			// Disabled, so cells not stored as off keep the starting value.
			EPatchManagedStatus[][] keysOnOffStatus = (EPatchManagedStatus[][]) tracker.GetInkKeyStatus().Clone();

			// Side ID index 0 is the front sheet side, and index 1 is the back.
			ExtractKeysOnOff(connection, iaSheetSideID[0], ref keysOnOffStatus);
			job.GetInkWellKeyStatusTracker().SetInkKeyStatus(keysOnOffStatus);

			// The back side starts from its own copy of the same starting status, not from the
			// front result.
			if (job is JobPerfecting)
			{
				EPatchManagedStatus[][] keysOnOffStatus2 = (EPatchManagedStatus[][]) tracker.GetInkKeyStatus().Clone();

				ExtractKeysOnOff(connection, iaSheetSideID[1], ref keysOnOffStatus2);
				(job as JobPerfecting).GetInkWellKeyStatusTracker(false).SetInkKeyStatus(keysOnOffStatus2);				
			}
		}

		/// <summary>
		/// Runs the caller's command and maps each row's coID to its coName. The caller supplies
		/// the command and its parameters. No rows gives an empty table.
		/// </summary>
		public static Hashtable GetColorIDs(SqlCommand cmd)
		{
			using (new ThreadSafeSql())
			{
				SqlDataReader reader = cmd.ExecuteReader();

				Hashtable hashColors = new Hashtable();
				try
				{
					while (reader.Read())
					{
						// Uses the indexer rather than Add, so a repeated coID keeps the last name
						// read instead of throwing.
						hashColors[reader.GetInt32(reader.GetOrdinal("coID"))] = reader.GetString(reader.GetOrdinal("coName"));
					}
				}
				finally
				{
					if (reader != null) reader.Close();
				}

				return hashColors;
			}
		}

		/// <summary>
		/// For each color ID in hashColors, reads its target/tolerance rows and adds them to the
		/// wrapper for one side. Rows are picked by comparing each row's stored measurement
		/// condition with the job's condition for that attribute.
		/// </summary>
		private static void SetTarTolToTarTolWrapper(SqlConnection connection, IDictionary hashColors, TarTolsWrapper ttWrapper, bool bFront, DeviceMeasurementCondition jobColorMc, DeviceMeasurementCondition jobDensMC)
		{
			using (new ThreadSafeSql())
			{
				System.Collections.IEnumerator enumColors = hashColors.Keys.GetEnumerator();
				while (enumColors.MoveNext())
				{
					// A new command is built for each color, because each one runs the procedure
					// with a different @coID.
					SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_TarTolsSelectForColor");
					// Keys that come from GetColorIDs are coID ints, so the cast below expects
					// boxed ints.
					if (enumColors.Current != null)
					{
						command.Parameters.AddWithValue("@coID", (int)enumColors.Current);

						SqlDataReader reader = command.ExecuteReader();
						try
						{
							List<EAttributeType> attributes = new List<EAttributeType>();

							// reader is sorted so that target tolerance already used is first
							while (reader.Read())
							{
								EAttributeType attrType = (EAttributeType)reader.GetValue(reader.GetOrdinal("attType"));
								// An attribute is closed only after a row whose condition matches
								// the job's. Default or Multiple rows are still added but leave it
								// open. Example: rows for density with conditions Default, then
								// the job's own condition, then the job's own condition again. The
								// first two are added, and the third is skipped.
								if (!attributes.Contains(attrType)) // only add it once, this fixes colors with multiple DeviceMeasurementConditions for the same attribute
								{
									DeviceMeasurementCondition attrMc = MeasurementConditionUtility.GetMeasurementConditionForAttributeType(attrType, jobColorMc, jobDensMC);

									// TTCSD can be null if it's from a previous version, in which case we'll save it as "M0"
									int ordinal = reader.GetOrdinal("ttcsdType");
									var ttcsdType = (DeviceMeasurementCondition)(reader.IsDBNull(ordinal) ? 0 : reader.GetByte(ordinal));

									// make sure target/tolerance did not come from background default for this attribute
									// "MCNA" or Default? means it does come from a different attribute type
									if (attrMc == ttcsdType || ttcsdType == DeviceMeasurementCondition.Default || ttcsdType == DeviceMeasurementCondition.Multiple)
									{
										// Matching and background rows are both added. Only a
										// match stops further rows for this attribute.
										if (attrMc == ttcsdType)
										{
											attributes.Add(attrType);
										}

										// The wrapper always receives the job's condition for the
										// attribute (attrMc), not the condition stored in the row.
										ttWrapper.AddTarTol((string)hashColors[enumColors.Current],
										                    attrType,
										                    reader.GetDouble(reader.GetOrdinal("ttTarget")),
										                    reader.GetDouble(reader.GetOrdinal("ttActionTolerance")),
										                    reader.GetDouble(reader.GetOrdinal("ttControlTolerance")),
										                    (EPatchType) reader.GetValue(reader.GetOrdinal("cotType")),
										                    reader.GetInt32(reader.GetOrdinal("iwNumber")),
															bFront,
															attrMc);
									}
								}
							}
						}
						finally
						{
							if (reader != null) reader.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills the job's target/tolerance wrapper from the database. It reads every color of the
		/// job, splits them into front and back by name, adds the tolerance rows for each side, and
		/// then adds density specific-key targets. It is static, so it uses only the job passed in.
		/// </summary>
		public static void LoadTarTols(Job job)
		{
			SqlConnection connection = DataBaseConnectionSingleton.GetSqlConnection();

			TarTolsWrapper ttWrapper = job.GetTarTolsWrapper();

			SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_ColorsSelectAllForJob");
			command.Parameters.AddWithValue("@jbID", job.GetJobID());
			// The map is keyed by coID with the color name as value. The split below uses only the
			// name.
			Hashtable allColors = GetColorIDs(command);

			Hashtable frontColors = new Hashtable();
			Hashtable backColors = new Hashtable();

			// Each color goes to exactly one side. Any name that IsColorFromFront rejects is
			// treated as back, even on a non-perfecting job.
			foreach (int iColorKey in allColors.Keys)
			{
				string strColor = allColors[iColorKey].ToString();

				if (TargetColorNamer.IsColorFromFront(strColor))
				{
					frontColors[iColorKey] = strColor;
				}
				else
				{
					backColors[iColorKey] = strColor;
				}
			}

			// Both sides use the job's measurement conditions, so those must already be set, as
			// LoadJobFromCurrent does before this is called.
			SetTarTolToTarTolWrapper(connection, frontColors, ttWrapper, true, job.ColorimetricMeasurementCondition, job.DensitometricMeasurementCondition);
			SetTarTolToTarTolWrapper(connection, backColors, ttWrapper, false, job.ColorimetricMeasurementCondition, job.DensitometricMeasurementCondition);

			// Specific key targets are applied after the tolerance rows, so each one is attached
			// to a target/tolerance for that color and side.
			SetSpecificKeyTargets(frontColors, job.JobID, ttWrapper, true);
			SetSpecificKeyTargets(backColors, job.JobID, ttWrapper, false);
		}

		/// <summary>
		/// For each color on one side, reads its specific key targets for the density attribute
		/// only and attaches them under the color's name.
		/// </summary>
		private static void SetSpecificKeyTargets(Hashtable hashColors, int jbID, TarTolsWrapper ttWrapper, bool isFront)
		{
			DBSpecificKeyTargetsDataSource dataSource = new SpecificKeyTargetsDataSourceFactory().BuildDBSpecificKeyTargetsDataSource();

			foreach (int coID in hashColors.Keys)
			{
				SpecificKeyTargets specificKeyTargetsDB = dataSource.RetrieveSpecificKeyTargets(coID, jbID, EAttributeType.ATTRIBUTE_DENSITY);
				ttWrapper.SetSpecificKeyTargetsForTarTol((string)hashColors[coID], specificKeyTargetsDB, isFront, EAttributeType.ATTRIBUTE_DENSITY);
			}
		}
		
		/// <summary>
		/// Reloads the front sheets, plus the back sheets for perfecting jobs. Zone data is
		/// extracted only for OK sheets, and zone averages for every sheet.
		/// </summary>
		public virtual void ReLoadCurrentSheetFromDB(Job job, bool bIsFront, EApplicationType applicationType)
		{
			LoadSheetsForAJob(job, true, false, false, applicationType);
			if (job is JobPerfecting)
			{
				LoadSheetsForAJob(job, false, false, false, applicationType);
			}
		}

		/// <summary>
		/// Loads the side's imported OK sheet, if the database says one exists. It reads exactly
		/// one sheet row by ID, then its zones and optionally its zone averages, and adds the sheet
		/// to the job as the imported OK sheet. It does nothing when no imported OK sheet exists.
		/// </summary>
		protected virtual void LoadImportedOKSheetForAJob(Job job, bool bIsFront, bool bExtractZoneAverages, EApplicationType applicationType)
		{
			using (new ThreadSafeSql())
			{
				IDBSheetsDataSource dataSource = _sheetsDataSourceFactory.CreateDBSheetsDataSource();
				// Returns with nothing added when no imported OK sheet is recorded for this side.
				if (dataSource.IsOKSheetImported(job, bIsFront))
				{
					int okSheetId = dataSource.GetOKSheetID(job, bIsFront);

					SqlConnection connection = DataBaseConnectionSingleton.GetSqlConnection();

					SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_SheetSelect");
					command.Parameters.AddWithValue("@shID", okSheetId);

					Sheet sheet;
					SqlDataReader reader = command.ExecuteReader();
					try
					{
						// Column ordinals are taken once, before reading, from the result schema.
						int ordState = reader.GetOrdinal("shState");
						int ordScanDateTime = reader.GetOrdinal("shScanningDateTime");
						int ordIsEmpty = reader.GetOrdinal("shIsEmpty");
						int ordMemo = reader.GetOrdinal("shMemo");
						int ordBarcode = reader.GetOrdinal("shBarcode");
						int ordScoresJson = reader.GetOrdinal("shScoresJson");
						int ordVisualScoresJson = reader.GetOrdinal("shVisualScoresJson");

						// An empty result throws. Together with the check after building the
						// sheet, exactly one row must come back.
						if (!reader.Read())
							throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("Could not read imported ok sheet information."));

						ESheetState state = (ESheetState) reader.GetValue(ordState);
						DateTime scanDateTime = (DateTime) reader.GetValue(ordScanDateTime);
						bool isEmpty = reader.GetBoolean(ordIsEmpty);

						// Nullable text columns become empty strings, so the Sheet constructor
						// never receives null for them.
						string memo = string.Empty;
						if (!reader.IsDBNull(ordMemo))
							memo = reader.GetString(ordMemo);

						string barcode = string.Empty;
						if (!reader.IsDBNull(ordBarcode))
							barcode = reader.GetString(ordBarcode);

						string scoresJson = string.Empty;
						if (!reader.IsDBNull(ordScoresJson))
							scoresJson = reader.GetString(ordScoresJson);

						string visualScoresJson = string.Empty;
						if (!reader.IsDBNull(ordVisualScoresJson))
							visualScoresJson = reader.GetString(ordVisualScoresJson);

						sheet = new Sheet(state, scanDateTime, isEmpty, memo, barcode, scoresJson, visualScoresJson);

						// A second row is rejected too, so the sheet ID must be unique.
						if (reader.Read())
							throw new ApplicationException("More than one row was returned from loading the imported OK sheet.");
					}
					finally
					{
						if (reader != null) reader.Close();
					}					
					
					// The reader is closed before this call, so the zone queries run on the shared
					// connection with no reader still open.
					ExtractZonesForASheet(connection, job.Press, sheet, okSheetId,
										  job.GetColorBarDefinitions(bIsFront),
										  job.GetIllumOBS(), job.GetDensityStatus(),
										  job.GetCalibrationSpaceType(), job.IsPolarized,
										  applicationType,
										  job.ColorimetricMeasurementCondition,
										  job.DensitometricMeasurementCondition);

					// LoadSheetsForAJob passes true here, and the run-again path passes false.
					if (bExtractZoneAverages)
					{
						ExtractZoneAveragesForASheet(connection, sheet, okSheetId);
					}

					// The patch enabler must be set up before the sheet is added, using the job's
					// key tracker loaded earlier.
					sheet.InitializePatchEnablerWithKeysOnOffStatus(job.GetInkWellKeyStatusTracker());
					job.GetSheetsModelVisitor().AddImportedOKSheet(sheet, bIsFront);
				}
			}
		}

		/// <summary>
		/// Loads every sheet of one side in two passes. First it reads all sheet rows into parallel
		/// lists and closes the reader. Then, for each sheet, it extracts zones where asked, reads
		/// zone averages, sets up the patch enabler and adds the sheet under its number. The side's
		/// imported OK sheet is loaded last.
		/// </summary>
		protected virtual void LoadSheetsForAJob(Job job, bool bIsFront, bool bExtractZonesForAllSheets, bool bLoadZoneAveragesForOKSheet, EApplicationType applicationType)
		{
			using (new ThreadSafeSql())
			{
				int[] sheetSideIDs = job.GetSheetSideIDs();
				SqlConnection connection = DataBaseConnectionSingleton.GetSqlConnection();

				SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_SheetsSelect");
				// Side IDs come from the job, with index 0 for front and 1 for back.
				command.Parameters.AddWithValue("@ssID", sheetSideIDs[bIsFront ? 0 : 1]);

				// The three lists are filled together, so the same index refers to one sheet's
				// object, database ID and number.
				ArrayList listIDs = new ArrayList();
				ArrayList listSheets = new ArrayList();
				ArrayList listSheetNumbers = new ArrayList();

				SqlDataReader reader = command.ExecuteReader();
				try
				{
					int ordID = reader.GetOrdinal("shID");
					int ordSheetNumber = reader.GetOrdinal("snNumber");
					int ordState = reader.GetOrdinal("shState");
					int ordScanDateTime = reader.GetOrdinal("shScanningDateTime");
					int ordIsEmpty = reader.GetOrdinal("shIsEmpty");
					int ordMemo = reader.GetOrdinal("shMemo");
					int ordBarcode = reader.GetOrdinal("shBarcode");
					int ordScoresJson = reader.GetOrdinal("shScoresJson");
					int ordVisualScoresJson = reader.GetOrdinal("shVisualScoresJson");

					while (reader.Read())
					{
						int iSheetNumber = reader.GetInt32(ordSheetNumber);

						ESheetState state = (ESheetState)reader.GetValue(ordState);
						DateTime scanDateTime = (DateTime)reader.GetValue(ordScanDateTime);
						bool isEmpty = reader.GetBoolean(ordIsEmpty);

						string memo = string.Empty;
						if (!reader.IsDBNull(ordMemo))
							memo = reader.GetString(ordMemo);

						string barcode = string.Empty;
						if (!reader.IsDBNull(ordBarcode))
							barcode = reader.GetString(ordBarcode);

						string scoresJson = string.Empty;
						if (!reader.IsDBNull(ordScoresJson))
							scoresJson = reader.GetString(ordScoresJson);

						string visualScoresJson = string.Empty;
						if (!reader.IsDBNull(ordVisualScoresJson))
							visualScoresJson = reader.GetString(ordVisualScoresJson);

						listSheets.Add(new Sheet(state, scanDateTime, isEmpty, memo, barcode, scoresJson, visualScoresJson));
						listIDs.Add((int) reader.GetValue(ordID));
						listSheetNumbers.Add(iSheetNumber);
					}
				}
				finally
				{
					if (reader != null) reader.Close();
				}

				// Runs only after the reader above is closed. Each step issues its own query on
				// the same connection.
				for (int iSheet = 0; iSheet < listSheets.Count; iSheet++)
				{
					Sheet sheet = (Sheet)listSheets[iSheet];
 
					// OK sheets always get their zones. Other sheets get them only when all sheets
					// are requested. Example: with false, a job with sheets in states OK, Normal,
					// Normal extracts zones only for the first.
					if (bExtractZonesForAllSheets || sheet.GetState() == ESheetState.EOKSheet)
					{
						ExtractZonesForASheet(connection, job.Press, sheet, (int)listIDs[iSheet],
											  job.GetColorBarDefinitions(bIsFront),
											  job.GetIllumOBS(), job.GetDensityStatus(),
											  job.GetCalibrationSpaceType(), job.IsPolarized,
											  applicationType,
											  job.ColorimetricMeasurementCondition,
											  job.DensitometricMeasurementCondition);
					}
					// Zone averages are read for every sheet, whatever the zone flag says.
					ExtractZoneAveragesForASheet(connection, sheet, (int)listIDs[iSheet]);

					sheet.InitializePatchEnablerWithKeysOnOffStatus(job.GetInkWellKeyStatusTracker());
					job.GetSheetsModelVisitor().AddSheet(sheet, bIsFront, (int)listSheetNumbers[iSheet]);
				}
				// The imported OK sheet is added after the normal sheets, with zone averages.
				LoadImportedOKSheetForAJob(job, bIsFront, true, applicationType);
			}
		}

		
        /// <summary>
        /// Reads the zone IDs and numbers of one sheet, then fills each zone with its measured
        /// patches and appends it to the sheet. cbDefs must hold at least one definition, because
        /// its first height is used as the patch height.
        /// </summary>
        protected virtual void ExtractZonesForASheet(SqlConnection connection, Press press, Sheet sheet, int isheetId, ColorBarDefinition[] cbDefs, EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType, bool bIsJobPolarized, EApplicationType applicationType, DeviceMeasurementCondition colorimetricMeasurementCondition, DeviceMeasurementCondition densitometricMeasurementCondition)
		{
			using (new ThreadSafeSql())
			{
				SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_ZonesSelect");
				command.Parameters.AddWithValue("@zoshID", isheetId);
				Hashtable hashZones = new Hashtable();
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					int ordZoID = reader.GetOrdinal("zoID");
					int ordZoNumber = reader.GetOrdinal("zoNumber");

					while (reader.Read())
					{
						// Hashtable.Add throws ArgumentException if a zoID appears twice.
						hashZones.Add((int) reader.GetValue(ordZoID), (int) reader.GetValue(ordZoNumber));
					}
				}
				finally
				{
					if (reader != null) reader.Close();
				}
				
				// Zones are appended in Hashtable key order, which is not sorted by zone number or
				// by ID.
				foreach (int iZoID in hashZones.Keys)
				{
					int iZoneNumber = (int) hashZones[iZoID];

					// Each zone gets two segment slots. Only slot 0 is filled, and slot 1 stays
					// null.
					MeasuredColorBarSegment[] zone = new MeasuredColorBarSegment[2];
					zone[0] = new MeasuredColorBarSegment();
					zone[1] = null;
					// Patches go into slot 0 (iCB 0) with reflectances requested, and the first
					// color bar definition's height is used as the patch height.
					ExtractMeasuredPatchesForAZone(connection, ref zone, iZoID, 0, cbDefs[0].Height, iZoneNumber, illumObs, densityStatus, calSpaceType, true, bIsJobPolarized, applicationType, colorimetricMeasurementCondition, densitometricMeasurementCondition);

					sheet.AppendNewZone(iZoneNumber, zone);
				}
			}
		}
		
		/// <summary>
		/// Marks as Disabled each ink key stored as off for the given sheet side. All other entries
		/// of the passed array stay as they are.
		/// </summary>
		protected virtual void ExtractKeysOnOff(SqlConnection connection, int iSheetSideID, ref EPatchManagedStatus[][] keysOnOffStatus)
		{
			using (new ThreadSafeSql())
			{
				SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_InkWellKeysOffStatusPerSheetSideSelect");
				command.Parameters.AddWithValue("@iwksiwssID", iSheetSideID);

				SqlDataReader reader = command.ExecuteReader();
				try
				{
					int ordZoNumber = reader.GetOrdinal("iwkszoNumber");
					int ordInkWellNumber = reader.GetOrdinal("iwksiwNumber");

					while (reader.Read())
					{
						int iZoneNumber = reader.GetInt32(ordZoNumber);
						int iInkWellNumber = reader.GetInt32(ordInkWellNumber);

						// Ink well and zone numbers are 1-based. For example, ink well 2 and zone
						// 5 set [1][4]. A number outside the array size throws
						// IndexOutOfRangeException.
						keysOnOffStatus[iInkWellNumber - 1][iZoneNumber - 1] = EPatchManagedStatus.Disabled;
					}
				}
				finally
				{
					if (reader != null) reader.Close();
				}
			}
		}

		/// <summary>
		/// Reads each measured patch of one zone and adds a PatchMeasured to zone[iCB]. The color
		/// data for each patch comes from reflectances, from Lab, or from densities alone, in that
		/// order of preference, depending on which columns hold data.
		/// </summary>
		protected virtual void ExtractMeasuredPatchesForAZone(SqlConnection connection, ref MeasuredColorBarSegment[] zone, int iZoID, int iCB, double dPatchHeight, int iZoneNumber, EIllumObs illumObs, EDensityStatus eDensityStatus, ECalSpaceType calSpaceType, bool bExtractRefls, bool bIsJobPolarized, EApplicationType applicationType, DeviceMeasurementCondition colorimetricMeasurementCondition, DeviceMeasurementCondition densitometricMeasurementCondition)
		{
			using (new ThreadSafeSql())
			{
				SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_MeasuredPatchesSelect");
				command.Parameters.AddWithValue("@mpchZoID", iZoID);

				SqlDataReader reader = command.ExecuteReader();
				try
				{
					if (reader != null)
					{
						int ordWidth = reader.GetOrdinal("mpchWidth");
						int ordLocationFromBeginSheet = reader.GetOrdinal("mpchLocationFromBeginSheet");
						int ordIsDud = reader.GetOrdinal("mpchIsDud");

						int ordpchType = reader.GetOrdinal("pchType");
						int ordpchEnabled = reader.GetOrdinal("pchEnabled");
						int ordpchInkWell1 = reader.GetOrdinal("pchInkWell1");
						int ordpchTint1 = reader.GetOrdinal("pchTint1");
						int ordpchInkWell2 = reader.GetOrdinal("pchInkWell2");
						int ordpchTint2 = reader.GetOrdinal("pchTint2");
						int ordpchInkWell3 = reader.GetOrdinal("pchInkWell3");
						int ordpchTint3 = reader.GetOrdinal("pchTint3");
						int ordpchNumber = reader.GetOrdinal("pchNumber");

						// The 31 reflectance columns run from 400 to 700 in steps of 10, matching
						// darrRefls indexes 0 to 30.
						int ordcodRefls400 = reader.GetOrdinal("codRefls400");
						int ordcodRefls410 = reader.GetOrdinal("codRefls410");
						int ordcodRefls420 = reader.GetOrdinal("codRefls420");
						int ordcodRefls430 = reader.GetOrdinal("codRefls430");
						int ordcodRefls440 = reader.GetOrdinal("codRefls440");
						int ordcodRefls450 = reader.GetOrdinal("codRefls450");
						int ordcodRefls460 = reader.GetOrdinal("codRefls460");
						int ordcodRefls470 = reader.GetOrdinal("codRefls470");
						int ordcodRefls480 = reader.GetOrdinal("codRefls480");
						int ordcodRefls490 = reader.GetOrdinal("codRefls490");
						int ordcodRefls500 = reader.GetOrdinal("codRefls500");
						int ordcodRefls510 = reader.GetOrdinal("codRefls510");
						int ordcodRefls520 = reader.GetOrdinal("codRefls520");
						int ordcodRefls530 = reader.GetOrdinal("codRefls530");
						int ordcodRefls540 = reader.GetOrdinal("codRefls540");
						int ordcodRefls550 = reader.GetOrdinal("codRefls550");
						int ordcodRefls560 = reader.GetOrdinal("codRefls560");
						int ordcodRefls570 = reader.GetOrdinal("codRefls570");
						int ordcodRefls580 = reader.GetOrdinal("codRefls580");
						int ordcodRefls590 = reader.GetOrdinal("codRefls590");
						int ordcodRefls600 = reader.GetOrdinal("codRefls600");
						int ordcodRefls610 = reader.GetOrdinal("codRefls610");
						int ordcodRefls620 = reader.GetOrdinal("codRefls620");
						int ordcodRefls630 = reader.GetOrdinal("codRefls630");
						int ordcodRefls640 = reader.GetOrdinal("codRefls640");
						int ordcodRefls650 = reader.GetOrdinal("codRefls650");
						int ordcodRefls660 = reader.GetOrdinal("codRefls660");
						int ordcodRefls670 = reader.GetOrdinal("codRefls670");
						int ordcodRefls680 = reader.GetOrdinal("codRefls680");
						int ordcodRefls690 = reader.GetOrdinal("codRefls690");
						int ordcodRefls700 = reader.GetOrdinal("codRefls700");
						int ordcodDensityStatus = reader.GetOrdinal("codDensityStatus");
						int ordcodDensityV = reader.GetOrdinal("codDensityV");
						int ordcodDensityC = reader.GetOrdinal("codDensityC");
						int ordcodDensityM = reader.GetOrdinal("codDensityM");
						int ordcodDensityY = reader.GetOrdinal("codDensityY");
						int ordcodDensityMax = reader.GetOrdinal("codDensityMax");
						int ordcodL = reader.GetOrdinal("codL");
						int ordcodA = reader.GetOrdinal("codA");
						int ordcodB = reader.GetOrdinal("codB");
						int ordcodIllumObs = reader.GetOrdinal("codIllumObs");
						int ordcodCalSpaceType = reader.GetOrdinal("codCalSpaceType");

						while (reader.Read())
						{
							// Width and location are stored as decimals and converted to double.
							// The same width is used for both the patch and the measurement.
							double dWidth = (double)reader.GetDecimal(ordWidth);
							double dLocationFromBeginSheet = (double)reader.GetDecimal(ordLocationFromBeginSheet);
							bool bIsDud = (bool)reader.GetValue(ordIsDud);

							byte bpchType = reader.GetByte(ordpchType);
							bool bpchEnabled = (bool)reader.GetValue(ordpchEnabled);
							// illumObs is a parameter reused across rows, so a row with a null
							// value keeps the previous row's value, or the caller's value for the
							// first row.
							if (!reader.IsDBNull(ordcodIllumObs))
								illumObs = (EIllumObs)reader.GetByte(ordcodIllumObs);

							eDensityStatus = (EDensityStatus)reader.GetByte(ordcodDensityStatus);

							// Rows with no stored calibration space fall back to the legacy space.
							// The flag passed is true for every application type except QI_PRO.
							if (reader.IsDBNull(ordcodCalSpaceType))
							{
								calSpaceType = CalSpaceTypeUtility.GetLegacyCalSpace(applicationType != EApplicationType.QI_PRO);
							}
							else
							{
								calSpaceType = (ECalSpaceType)reader.GetByte(ordcodCalSpaceType);
							}

							ColorData colorData = null;
							// Without reflectance extraction, the array stays all zeros and is
							// never tested, because the condition below checks bExtractRefls
							// first.
							double[] darrRefls = new double[31];
							if (bExtractRefls)
							{
								if (!reader.IsDBNull(ordcodRefls400))
								{
									darrRefls[0] = (double) reader.GetDecimal(ordcodRefls400);
								}
								else // this is a hack, misses and readings with no refls values are overly complicated for now, use a special value so literally NO errors occur this way
								{
									// This -1.0 at index 0 is the marker that IsReflsSet tests.
									// Other null wavelengths stay 0.0 and do not affect that test.
									darrRefls[0] = -1.0;
								}
								if (!reader.IsDBNull(ordcodRefls410))
								{
									darrRefls[1] = (double) reader.GetDecimal(ordcodRefls410);
								}
								if (!reader.IsDBNull(ordcodRefls420))
								{
									darrRefls[2] = (double) reader.GetDecimal(ordcodRefls420);
								}
								if (!reader.IsDBNull(ordcodRefls430))
								{
									darrRefls[3] = (double) reader.GetDecimal(ordcodRefls430);
								}
								if (!reader.IsDBNull(ordcodRefls440))
								{
									darrRefls[4] = (double) reader.GetDecimal(ordcodRefls440);
								}
								if (!reader.IsDBNull(ordcodRefls450))
								{
									darrRefls[5] = (double) reader.GetDecimal(ordcodRefls450);
								}
								if (!reader.IsDBNull(ordcodRefls460))
								{
									darrRefls[6] = (double) reader.GetDecimal(ordcodRefls460);
								}
								if (!reader.IsDBNull(ordcodRefls470))
								{
									darrRefls[7] = (double) reader.GetDecimal(ordcodRefls470);
								}
								if (!reader.IsDBNull(ordcodRefls480))
								{
									darrRefls[8] = (double) reader.GetDecimal(ordcodRefls480);
								}
								if (!reader.IsDBNull(ordcodRefls490))
								{
									darrRefls[9] = (double) reader.GetDecimal(ordcodRefls490);
								}
								if (!reader.IsDBNull(ordcodRefls500))
								{
									darrRefls[10] = (double) reader.GetDecimal(ordcodRefls500);
								}
								if (!reader.IsDBNull(ordcodRefls510))
								{
									darrRefls[11] = (double) reader.GetDecimal(ordcodRefls510);
								}
								if (!reader.IsDBNull(ordcodRefls520))
								{
									darrRefls[12] = (double) reader.GetDecimal(ordcodRefls520);
								}
								if (!reader.IsDBNull(ordcodRefls530))
								{
									darrRefls[13] = (double) reader.GetDecimal(ordcodRefls530);
								}
								if (!reader.IsDBNull(ordcodRefls540))
								{
									darrRefls[14] = (double) reader.GetDecimal(ordcodRefls540);
								}
								if (!reader.IsDBNull(ordcodRefls550))
								{
									darrRefls[15] = (double) reader.GetDecimal(ordcodRefls550);
								}
								if (!reader.IsDBNull(ordcodRefls560))
								{
									darrRefls[16] = (double) reader.GetDecimal(ordcodRefls560);
								}
								if (!reader.IsDBNull(ordcodRefls570))
								{
									darrRefls[17] = (double) reader.GetDecimal(ordcodRefls570);
								}
								if (!reader.IsDBNull(ordcodRefls580))
								{
									darrRefls[18] = (double) reader.GetDecimal(ordcodRefls580);
								}
								if (!reader.IsDBNull(ordcodRefls590))
								{
									darrRefls[19] = (double) reader.GetDecimal(ordcodRefls590);
								}
								if (!reader.IsDBNull(ordcodRefls600))
								{
									darrRefls[20] = (double) reader.GetDecimal(ordcodRefls600);
								}
								if (!reader.IsDBNull(ordcodRefls610))
								{
									darrRefls[21] = (double) reader.GetDecimal(ordcodRefls610);
								}
								if (!reader.IsDBNull(ordcodRefls620))
								{
									darrRefls[22] = (double) reader.GetDecimal(ordcodRefls620);
								}
								if (!reader.IsDBNull(ordcodRefls630))
								{
									darrRefls[23] = (double) reader.GetDecimal(ordcodRefls630);
								}
								if (!reader.IsDBNull(ordcodRefls640))
								{
									darrRefls[24] = (double) reader.GetDecimal(ordcodRefls640);
								}
								if (!reader.IsDBNull(ordcodRefls650))
								{
									darrRefls[25] = (double) reader.GetDecimal(ordcodRefls650);
								}
								if (!reader.IsDBNull(ordcodRefls660))
								{
									darrRefls[26] = (double) reader.GetDecimal(ordcodRefls660);
								}
								if (!reader.IsDBNull(ordcodRefls670))
								{
									darrRefls[27] = (double) reader.GetDecimal(ordcodRefls670);
								}
								if (!reader.IsDBNull(ordcodRefls680))
								{
									darrRefls[28] = (double) reader.GetDecimal(ordcodRefls680);
								}
								if (!reader.IsDBNull(ordcodRefls690))
								{
									darrRefls[29] = (double) reader.GetDecimal(ordcodRefls690);
								}
								if (!reader.IsDBNull(ordcodRefls700))
								{
									darrRefls[30] = (double) reader.GetDecimal(ordcodRefls700);
								}
							}

							// The four density columns are read without null checks. Only the max
							// density column has a 0.0 fallback.
							double dDensityV = (double) reader.GetDecimal(ordcodDensityV);
							double dDensityC = (double) reader.GetDecimal(ordcodDensityC);
							double dDensityM = (double) reader.GetDecimal(ordcodDensityM);
							double dDensityY = (double) reader.GetDecimal(ordcodDensityY);

							double dDensityMax = 0.0;
							if (!reader.IsDBNull(ordcodDensityMax))
							{
								dDensityMax = (double) reader.GetDecimal(ordcodDensityMax);
							}

							// Example: if codRefls400 is null, index 0 is -1.0, so IsReflsSet is
							// false. The row then uses Lab if codL is present, and otherwise
							// densities alone.
							if (bExtractRefls && IsReflsSet(darrRefls))
							{
								colorData = CreateReflBasedColorData(darrRefls, dDensityV, dDensityC, dDensityM, dDensityY,
																	 illumObs, eDensityStatus, bIsJobPolarized,
																	 applicationType,
																	 calSpaceType,
																	 colorimetricMeasurementCondition,
																	 densitometricMeasurementCondition);
							}
							else if (!reader.IsDBNull(ordcodL))
							{
								// Only codL is checked for null. codA and codB are read as if they
								// are present whenever codL is.
								colorData = new ColorData(new CIELABCOORD((double)reader.GetDecimal(ordcodL),
																		  (double)reader.GetDecimal(ordcodA),
																		  (double)reader.GetDecimal(ordcodB)),
														  dDensityV, dDensityC, dDensityM, dDensityY, dDensityMax,
														  illumObs,
														  eDensityStatus,
														  calSpaceType,
														  colorimetricMeasurementCondition,
														  densitometricMeasurementCondition);
							}
							else
							{
								// The density-only constructor receives no illuminant/observer and
								// no colorimetric condition.
								colorData = new ColorData(dDensityV, dDensityC, dDensityM, dDensityY, dDensityMax,
														  eDensityStatus,
														  calSpaceType,
														  densitometricMeasurementCondition);
							}

							// -1 means no ink well or tint. A tint is read only when its ink well
							// is present, so a tint with a null ink well stays -1.
							int ipchInkWell1 = -1;
							int ipchInkWell2 = -1;
							int ipchInkWell3 = -1;
							int ipchTint1 = -1;
							int ipchTint2 = -1;
							int ipchTint3 = -1;

							if (!reader.IsDBNull(ordpchInkWell1))
							{
								ipchInkWell1 = reader.GetInt32(ordpchInkWell1);
								if (!reader.IsDBNull(ordpchTint1))
								{
									ipchTint1 = reader.GetInt32(ordpchTint1);
								}
							}

							if (!reader.IsDBNull(ordpchInkWell2))
							{
								ipchInkWell2 = reader.GetInt32(ordpchInkWell2);
								if (!reader.IsDBNull(ordpchTint2))
								{
									ipchTint2 = reader.GetInt32(ordpchTint2);
								}
							}
						
							if (!reader.IsDBNull(ordpchInkWell3))
							{
								ipchInkWell3 = reader.GetInt32(ordpchInkWell3);
								if (!reader.IsDBNull(ordpchTint3))
								{
									ipchTint3 = (int) reader.GetInt32(ordpchTint3);
								}
							}

							int iPatchNumber = reader.GetInt32(ordpchNumber);
							// The patch is rebuilt from its stored type, ink wells, tints, width
							// and enabled flag. It is combined with the measurement's color data,
							// location, dud flag and zone number.
							PatchMeasured patch = new PatchMeasured(Patch.CreatePatch((EPatchType) bpchType, ipchInkWell1, ipchInkWell2, ipchInkWell3, ipchTint1, ipchTint2, ipchTint3, dWidth, dPatchHeight, bpchEnabled, iPatchNumber), colorData, dLocationFromBeginSheet, dWidth, bIsDud, iZoneNumber);
							// Callers pass iCB 0 with slot 0 already created. The other slot may
							// be null.
							zone[iCB].AddPatchMeasured(patch);
						}
					}
				}
				finally
				{
					if (reader != null) reader.Close();
				}
			}
		}

		/// <summary>
		/// Picks a ColorData constructor for reflectance data. Stored densities and the
		/// densitometric condition are passed only for polarized jobs that are not QI_PRO, or that
		/// use ANSI Status T. In every other case only reflectances and the colorimetric condition
		/// are passed.
		/// </summary>
		internal static ColorData CreateReflBasedColorData(double[] dRefls, double dDensityV, double dDensityC, double dDensityM, double dDensityY, EIllumObs illumObs, EDensityStatus densityStatus, bool bIsJobPolarized, EApplicationType applicationType, ECalSpaceType calSpaceType, DeviceMeasurementCondition colorimetricMeasurementCondition, DeviceMeasurementCondition densitometricMeasurementCondition)
		{
			ColorData colorData;
			if (bIsJobPolarized)
			{
				// Example: a polarized QI_PRO job with a status other than T takes the else
				// branch, while the same job with Status T keeps the stored densities.
				if (applicationType != EApplicationType.QI_PRO || densityStatus == EDensityStatus.EDS_ANSIStatusT)
				{
					colorData = new ColorData(dRefls, dDensityV,
											  dDensityC, dDensityM,
											  dDensityY, illumObs,
											  densityStatus,
											  calSpaceType,
											  colorimetricMeasurementCondition,
											  densitometricMeasurementCondition);
				}
				else
				{
					colorData = new ColorData(dRefls, illumObs,
											  densityStatus,
											  calSpaceType,
											  colorimetricMeasurementCondition);
				}
			}
			else
			{
				// Non-polarized jobs never pass the stored densities, whatever the application
				// type.
				colorData = new ColorData(dRefls, illumObs, densityStatus,
										  calSpaceType,
										  colorimetricMeasurementCondition);
			}
			return colorData;
		}

		/// <summary>
		/// True only for a 31-element array whose first value is not the -1.0 marker. Null or
		/// wrong-length arrays count as unset.
		/// </summary>
		private static bool IsReflsSet(double[] darrRefls)
		{
			if (darrRefls == null || darrRefls.Length != 31)
			{
				return false;
			}
			if (!Compare.IsEqual(darrRefls[0], -1.0))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds one zone average cell for an attribute. A null column is recorded as a null record
		/// rather than skipped. Otherwise the decimal value is converted to double.
		/// </summary>
		private static void AddZoneAverageRecord(ZoneAveragesCreator zoneAverageCreator, int iZoneNumber, EAttributeType attr, string strColorName, string strColorGroupName, int iOrdinal, IDataRecord reader)
		{
			if (reader.IsDBNull(iOrdinal))
			{
				zoneAverageCreator.AddNullRecord(iZoneNumber, attr, strColorName, strColorGroupName);
			}
			else
			{
				zoneAverageCreator.AddRecord(iZoneNumber, attr, strColorName, strColorGroupName, Convert.ToDouble(reader.GetDecimal(iOrdinal)));
			}
		}
		
		/// <summary>
		/// Reads all zone average rows of one sheet and turns them into the sheet's ZoneAverages.
		/// Each row contributes one record for each of 15 attributes, for a zone, color and color
		/// group.
		/// </summary>
		private static void ExtractZoneAveragesForASheet(SqlConnection connection, Sheet current, int iSheetId)
		{
			using (new ThreadSafeSql())
			{
				ZoneAveragesCreator zoneAverageCreator = new ZoneAveragesCreator();
				SqlCommand command = DBDataSourceHelper.CreateAndGetCommand(connection, "sp_ZoneAveragesSelect");
				command.Parameters.AddWithValue("@shID", iSheetId);
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					int ordZoNumber = reader.GetOrdinal("zoNumber");
					int ordcoName = reader.GetOrdinal("coName");
					int ordcogrName = reader.GetOrdinal("cogrName");
					int ordzaDensity = reader.GetOrdinal("zaDensity");
					int ordzaDotGain = reader.GetOrdinal("zaDotGain");
					int ordzaCTV = reader.GetOrdinal("zaCTV");
					int ordzaTrapping = reader.GetOrdinal("zaTrapping");
					int ordzaPrintContrast = reader.GetOrdinal("zaPrintContrast");
					int ordzaHueError = reader.GetOrdinal("zaHueError");
					int ordzaGrayBalance = reader.GetOrdinal("zaGrayBalance");
					int ordzaGrayness = reader.GetOrdinal("zaGrayness");
					int ordzaBrightness = reader.GetOrdinal("zaBrightness");
					int ordzaL = reader.GetOrdinal("zaL");
					int ordzaA = reader.GetOrdinal("zaA");
					int ordzaB = reader.GetOrdinal("zaB");
					int ordzaG7NeutralDensity = reader.GetOrdinal("zaG7NeutralDensity");
					int ordzaG7DeltaEAB = reader.GetOrdinal("zaG7DeltaEAB");
					int ordzaG7NeutralTintDensity = reader.GetOrdinal("zaG7NeutralTintDensity");

					// coName and cogrName are read with GetString without null checks, while every
					// attribute column may be null.
					while (reader.Read())
					{
						int iZoneNumber = reader.GetInt32(ordZoNumber);
						string strColorName = reader.GetString(ordcoName);
						string strColorGroupName = reader.GetString(ordcogrName);

						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_DENSITY, strColorName, strColorGroupName, ordzaDensity, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_DOT_GAIN, strColorName, strColorGroupName, ordzaDotGain, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_CTV, strColorName, strColorGroupName, ordzaCTV, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_TRAPPING, strColorName, strColorGroupName, ordzaTrapping, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_PRINT_CONTRAST, strColorName, strColorGroupName, ordzaPrintContrast, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_HUE_ERROR, strColorName, strColorGroupName, ordzaHueError, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_GRAY_BALANCE, strColorName, strColorGroupName, ordzaGrayBalance, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_GRAYNESS, strColorName, strColorGroupName, ordzaGrayness, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_BRIGHTNESS, strColorName, strColorGroupName, ordzaBrightness, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_L, strColorName, strColorGroupName, ordzaL, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_A, strColorName, strColorGroupName, ordzaA, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_B, strColorName, strColorGroupName, ordzaB, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, strColorName, strColorGroupName, ordzaG7NeutralDensity, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_G7_DELTAE_AB, strColorName, strColorGroupName, ordzaG7DeltaEAB, reader);
						AddZoneAverageRecord(zoneAverageCreator, iZoneNumber, EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY, strColorName, strColorGroupName, ordzaG7NeutralTintDensity, reader);
					}
				}
				finally
				{
					if (reader != null) reader.Close();
				}
				// Assigned even when no rows were read, so the sheet's earlier zone averages are
				// replaced.
				current.ZoneAverages = zoneAverageCreator.CreateZoneAverages();
			}
		}
		
		/// <summary>
		/// Sets the job's colorimetric condition as stored. The densitometric condition is stored
		/// too, but when it is Multiple, the job's polarized flag decides between PolarizedStatusT
		/// and NotPolarized.
		/// </summary>
		private void LoadMeasurementConditionsForAJob(Job job)
		{
			DBJobDataSource dataSource = _jobDataSourceFactory.CreateDBJobDataSource();

			job.ColorimetricMeasurementCondition = dataSource.GetJobColorimetricMeasurementCondition(job.JobID);

			DeviceMeasurementCondition densMC = dataSource.GetJobDensitometricMeasurementCondition(job.JobID);
            if (densMC == DeviceMeasurementCondition.Multiple)
            {
                bool polarized = dataSource.GetPolarizedModeForAJob(job.JobID);

                // the polarized mode boolean is more specific so it determines the value
                job.DensitometricMeasurementCondition = polarized ? DeviceMeasurementCondition.PolarizedStatusT : DeviceMeasurementCondition.NotPolarized;
            }
			else
			{
				job.DensitometricMeasurementCondition = densMC;
			}
		}
        
        /// <summary>
        /// Copies the stored G7 substrate-compensation flag onto the job.
        /// </summary>
        private void LoadSubstrateCompensationForJob(Job job)
        {
            DBJobDataSource dataSource = _jobDataSourceFactory.CreateDBJobDataSource();
            job.IsG7SubstrateCompJob = dataSource.IsG7SubstrateCompJob(job.JobID);
        }

        /// <summary>
        /// Copies the stored NetProfiler flag onto the job.
        /// </summary>
        private void LoadNetProfilerForJob(Job job)
        {
            DBJobDataSource dataSource = _jobDataSourceFactory.CreateDBJobDataSource();
            job.IsNetProfilerJob = dataSource.IsNetProfilerJob(job.JobID);
        }
    }
}
