/*
 * Writes a Job and everything attached to it into the database within one SQL transaction. The
 * public Upload opens the transaction, and the protected Upload runs the steps in order. It
 * inserts the job row and takes its new ID, locks it, and stores color bars, press, ink colors and
 * papers with their targets and tolerances. It then stores the project, per-side standard types,
 * ink key states and finally the tolerances through the uploader. Two hashtables collect the
 * database IDs of stored colors and color bars and are handed to the project data source.
 * Perfecting jobs repeat each side-dependent step for the back side, and two virtual hooks let
 * subclasses change where tolerances come from.
 */
using System;
using System.Data.SqlClient;
using AlraLio.Utility.DB;
using ATSIICore.Jobs;
using ColorBar;
using ColorBarEditor;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ATSIICore.ColorLibrary;
using ATSIICore.DefaultSettings;
using JobData;
using PressLibrary.Data;
using ProjectLibrary;
using ATSIICore.Sheets;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using ATSIICore.Inks;
using ATSIICore.Util;
using AlraLio.Utility;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore
{
    public class JobUploaderToDB : IJobUploader
    {
		/// <summary>
		/// These configuration objects are only passed through to the project data source when the
		/// project is stored.
		/// </summary>
		private readonly IConfigurationSettings _configurationSettings;
		private readonly PressToolOptionsFromIniFile _pressToolINIFile;
		private readonly ATS2IniFile _ats2INIFile;
		private readonly IDefaultSystemCalSpaceType _defaultSystemCalSpaceType;
		#region Variable and Object Members

		/// <summary>
		/// Shared connection from the singleton; every command and transaction in this class runs
		/// on it.
		/// </summary>
		protected SqlConnection Connection;
        protected PressDataSourceFactory PressFactory;
        protected ATSIICore.ColorLibrary.ColorDataSourceFactory ColorFactory;
        protected ColorBarDataSourceFactory ColorBarFactory;
        protected ProjectDataSourceFactory ProjectFactory;
        protected TarTolDataSourceFactory TarTolFactory;
        protected SheetsDataSourceFactory SheetsDataSourceFactory;
        protected JobDataSourceFactory JobDataSourceFactory;
		protected DefaultSettingsDataSourceFactory DefaultSettingsFactory;
		#endregion

		#region Constructors

		public JobUploaderToDB(IConfigurationSettings configurationSettings, PressToolOptionsFromIniFile pressToolIniFile, ATS2IniFile ats2INIFile, IDefaultSystemCalSpaceType defaultSystemCalSpaceType)
		{
			_configurationSettings = configurationSettings;
			_pressToolINIFile = pressToolIniFile;
			_ats2INIFile = ats2INIFile;
			_defaultSystemCalSpaceType = defaultSystemCalSpaceType;
            // The connection must already be open; otherwise construction fails with
            // ArgumentException before any factory is created.
            Connection = DataBaseConnectionSingleton.GetSqlConnection();
            if (Connection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException("A connection must be opened first before using the database.");
            }
            PressFactory = new PressDataSourceFactory();
            ColorFactory = new ATSIICore.ColorLibrary.ColorDataSourceFactory();
            ColorBarFactory = new ColorBarDataSourceFactory();
            ProjectFactory = new ProjectDataSourceFactory();
            TarTolFactory = new TarTolDataSourceFactory();
            SheetsDataSourceFactory = new SheetsDataSourceFactory();
            JobDataSourceFactory = new JobDataSourceFactory();
	        DefaultSettingsFactory = new DefaultSettingsDataSourceFactory();
		}

        #endregion

		#region Methods
        // should only be called by Upload, which cleans things up if an error occurs
        protected virtual DBTarTolDataSource GetTarTolDataSourceToLoadFrom()
        {
            // Base behaviour loads tolerances for colors that lack their own from the template
            // tables. Upload calls it once per upload, before any color is stored.
            return TarTolFactory.CreateTemplateTarTolDataSource();
        }

        /// <summary>
        /// Builds the generator used at the end of Upload. It receives the job's ID after the new
        /// ID has been assigned, so the generated tolerances belong to the new job.
        /// </summary>
        protected virtual ITarTolGenerator GetTarTolGenerator(Job job)
        {
            return new DBTarTolGeneratorTemplateToCurrent(job.JobID, job.GetDensityStatus(), job.GetIllumOBS(), 
                job.GetCompensationFactorForDotGain(), job.GetCalibrationSpaceType());
        }

        /// <summary>
        /// Does the work of an upload inside a transaction the caller owns; it neither commits nor
        /// rolls back, so any exception leaves the partial writes for the caller to undo. The step
        /// order matters, because later steps use job.JobID, the ID hashtables and the sheet-side
        /// IDs that earlier steps produce.
        /// </summary>
        protected virtual void Upload(Job job, SqlTransaction sqlTrans)
        {
            String sJobName = job.GetJobName();
            // upload job information
            SqlCommand cmdInsertJob = DBDataSourceHelper.CreateAndGetCommandInATransaction(Connection, "sp_JobsInsert", sqlTrans);
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbName", sJobName));
            // Actual mode is taken from a shared status rather than from the job.
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbIsActualMode", ActualDifferenceStatusContainer.IsActual()));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbSheetLength", job.GetSheetLength()));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbIsDensityOnly", job.DensityOnlyJob));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbIsPolarized", job.IsPolarized));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbJobOriginType", job.JobOriginType));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbIsSubstrateComp", job.IsG7SubstrateCompJob));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbIsNetProfiler", job.IsNetProfilerJob));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbColorMeasCond", job.ColorimetricMeasurementCondition));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbDensMeasCond", job.DensitometricMeasurementCondition));
            cmdInsertJob.Parameters.Add(new SqlParameter("@jbSCSLock", job.ScorecardServerJobLocked));
            DBDataSourceHelper.AddRetValParamToCommand(cmdInsertJob);
            cmdInsertJob.ExecuteNonQuery();
            // The stored procedure returns the new job's ID through @RetVal, and the cast requires
            // it to be an int.
            int iJobID = (int)cmdInsertJob.Parameters["@RetVal"].Value;
            // Overwrites the job's ID in place. From here on, every data source created below and
            // the caller's Job object refer to the new row.
            job.JobID = iJobID;
            DBJobDataSource jobDataSource = JobDataSourceFactory.CreateDBJobDataSource();
            // The lock is taken within the same transaction, so a rollback also undoes it.
            jobDataSource.LockJob(job, sqlTrans);
            // upload color bars
            DBColorBarDataSource cbDataSource = ColorBarFactory.CreateCurrentColorBarDataSource(job.JobID);
            // htCoIds maps ColorKey (final color name, color group name) to the stored color ID.
            // htColorBarIds maps TColorBarIdentifier (name, tier, side) to the stored bar ID. Both
            // are filled below and then passed to the project data source.
            Hashtable htCoIds = new Hashtable();
            Hashtable htColorBarIds = new Hashtable();
            StoreColorBarDefinitions(job.GetColorBarDefinitions(), sqlTrans, cbDataSource, htColorBarIds, true);
            if (job is JobPerfecting)
            {
                // Back-side bars go to the same data source and are told apart by the side flag in
                // the key.
                StoreColorBarDefinitions(((JobPerfecting)job).GetColorBarDefinitionsBack(), sqlTrans, cbDataSource, htColorBarIds, false);
            }

            // upload press
            int iPressId = PressFactory.CreateCurrentPressDataSource(job.JobID).StorePress(job.Press, sqlTrans);
            // upload colors
            DBColorDataSource coDataSource = ColorFactory.CreateCurrentColorDataSource(job.JobID, job.GetIllumOBS(), job.GetDensityStatus(), ApplicationOptions.ApplicationType);
            DBTarTolDataSource currentTarTolDataSource = TarTolFactory.CreateCurrentTarTolDataSource(job.JobID);
            // Chosen through the virtual hook, so a subclass can load tolerances from another job
            // instead of the templates.
            DBTarTolDataSource templateTarTolDataSource = GetTarTolDataSourceToLoadFrom();

            // Front paper, passed as the reference paper when default tolerances are generated for
            // the front inks.
            TargetColor paperTc = job.GetPaper();

            TarTolTargetCalculator targetCalculator = new TarTolTargetCalculator(job.GetCompensationFactorForDotGain());            
            // Fallback generator, used when a color's tolerances are neither in the job nor
            // loadable from the source.
            DBTarTolGeneratorUtility tarTolGeneratorUtility = new DBTarTolGeneratorUtility(DefaultSettingsFactory.CreateDefaultSettingsDataSource(), targetCalculator);

            if (job is JobPerfecting)
            {
                // The true argument selects the front side. Wells are numbered per side, and the
                // side flag goes into each name, so front and back colors get distinct names.
                Ink[] arrInkWells = ((JobPerfecting)job).GetInkWellsInterface(true).GetAllInks();
                StoreColors(job.GetTarTolsWrapper(), arrInkWells, sqlTrans, coDataSource, htCoIds, currentTarTolDataSource, templateTarTolDataSource, job.GetDefaultDeltaECalculation(), ((JobPerfecting)job).GetValidPrintContrast(true),
                    ((JobPerfecting)job).GetSideStandardType(true), paperTc, tarTolGeneratorUtility, true);
                Ink[] arrInkWells2 = ((JobPerfecting)job).GetInkWellsInterface(false).GetAllInks();
                // Back inks use the back paper as the reference for generated defaults.
                StoreColors(job.GetTarTolsWrapper(), arrInkWells2, sqlTrans, coDataSource, htCoIds, currentTarTolDataSource, templateTarTolDataSource, job.GetDefaultDeltaECalculation(),
                    ((JobPerfecting)job).GetValidPrintContrast(false), ((JobPerfecting)job).GetSideStandardType(false), job.GetPaperBack(), tarTolGeneratorUtility, false);
            }
            else
            {
                Ink[] arrInkWells = job.GetInkWellsInterface().GetAllInks();
                StoreColors(job.GetTarTolsWrapper(), arrInkWells, sqlTrans, coDataSource, htCoIds, currentTarTolDataSource, templateTarTolDataSource, job.GetDefaultDeltaECalculation(), job.GetValidPrintContrast(), 
                    job.CurrentSideStandardType, paperTc, tarTolGeneratorUtility, true);
            }
            // Papers are stored after the inks, each side's paper under its own side-tagged name.
            if (job is JobPerfecting)
            {
                StorePaper(job.GetTarTolsWrapper(), paperTc, sqlTrans, coDataSource, htCoIds, currentTarTolDataSource, templateTarTolDataSource, job.GetDefaultDeltaECalculation(), ((JobPerfecting)job).GetValidPrintContrast(true),
                    ((JobPerfecting)job).GetSideStandardType(true), tarTolGeneratorUtility, true);
                TargetColor paperTcBack = job.GetPaperBack();
                StorePaper(job.GetTarTolsWrapper(), paperTcBack, sqlTrans, coDataSource, htCoIds, currentTarTolDataSource, templateTarTolDataSource, job.GetDefaultDeltaECalculation(),
                    ((JobPerfecting)job).GetValidPrintContrast(false), ((JobPerfecting)job).GetSideStandardType(false), tarTolGeneratorUtility, false);
            }
            else
            {
                StorePaper(job.GetTarTolsWrapper(), paperTc, sqlTrans, coDataSource, htCoIds, currentTarTolDataSource, templateTarTolDataSource, job.GetDefaultDeltaECalculation(), job.GetValidPrintContrast(), 
                    job.CurrentSideStandardType, tarTolGeneratorUtility, true);
            }
            // upload projects
            DBProjectDataSource projDataSource = ProjectFactory.CreateCurrentProjectDataSource(
				sJobName,
				job.JobID,
				iPressId,
				htCoIds,
				htColorBarIds,
				_configurationSettings,
				_pressToolINIFile,
				_ats2INIFile,
				ColorFactory,
				_defaultSystemCalSpaceType);
            PressToolGraphOptions psgo = new PressToolGraphOptions(_pressToolINIFile);
            JobToProjectConverter converter = new JobToProjectConverter(psgo);
            Project proj = converter.Convert(job);
			// Renames each front ink that has a color library name into the same side-tagged form
			// that StoreColors used, so project names match the htCoIds keys; slot i becomes well
			// i + 1. The library-name array is indexed using the length of the ink-name array.
			for (int i = 0; i < proj.ArrStrFrontInkColorNames.Length; i++)
			{
				if (proj.ArrStrFrontColorLibraryNames[i] != null)
				{
					proj.ArrStrFrontInkColorNames[i] = TargetColorNamer.CreateSheetSideInkWellSolidColorName(TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(proj.ArrStrFrontInkColorNames[i]), true, i + 1);
				}
			}
			// Same renaming for back inks, using the back side flag.
			for (int i = 0; i < proj.ArrStrBackInkColorNames.Length; i++)
			{
				if(proj.ArrStrBackColorLibraryNames[i] != null)
					proj.ArrStrBackInkColorNames[i] = TargetColorNamer.CreateSheetSideInkWellSolidColorName(TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(proj.ArrStrBackInkColorNames[i]), false, i+1);
			}
			
			// The front paper name is always retagged, and the back paper name only when present,
			// following StorePaper's naming.
			proj.StrPaperReflColName = TargetColorNamer.CreateSheetSidePaperColorName(TargetColorNamer.RemoveSheetSideFromPaperName(proj.StrPaperReflColName), true);
			if(proj.StrBackPaperReflColName != null)
				proj.StrBackPaperReflColName = TargetColorNamer.CreateSheetSidePaperColorName(TargetColorNamer.RemoveSheetSideFromPaperName(proj.StrBackPaperReflColName), false);

			projDataSource.StoreProject(proj, sqlTrans);
			// Copies onto the job the sheet-side IDs that the project holds after StoreProject.
			job.SetSheetSideID(proj.iSheetSideIDFront);
			if (job is JobPerfecting)
		    {
			    (job as JobPerfecting).SetSheetSideID(proj.iSheetSideIDBack, false);
		    }

			// Each sheet side records its own standard type; a single-sided job has only the
			// front.
			if (job is JobPerfecting)
			{
                jobDataSource.SetStandardType(proj.iSheetSideIDFront, (job as JobPerfecting).GetSideStandardType(true), sqlTrans);
                jobDataSource.SetStandardType(proj.iSheetSideIDBack, (job as JobPerfecting).GetSideStandardType(false), sqlTrans);
			}
			else
			{
                jobDataSource.SetStandardType(proj.iSheetSideIDFront, job.CurrentSideStandardType, sqlTrans);
			}

            // This is the upload of unique and specific InkWellKeOffStatus of currnet job's SheetSides
            IDBSheetsDataSource sheetsDataSource = SheetsDataSourceFactory.CreateDBSheetsDataSource();
		    // Ink key off states are written per sheet side, keyed by the sheet-side IDs just
		    // obtained.
		    jobDataSource.AddInkWellKeysOffStatus(sqlTrans, proj.iSheetSideIDFront, job.GetInkWellKeyStatusTracker().GetInkKeyStatus());
		    if (job is JobPerfecting)
		    {
		        jobDataSource.AddInkWellKeysOffStatus(sqlTrans, proj.iSheetSideIDBack, (job as JobPerfecting).GetInkWellKeyStatusTracker(false).GetInkKeyStatus());
		    }

            // Obtained through the virtual hook, so subclasses control where generated tolerances
            // are copied from.
            ITarTolGenerator tarTolGenerator = GetTarTolGenerator(job);
            // upload tartols
            DBTarTolsUploader tolsUploader = new DBTarTolsUploader(job.JobID, tarTolGenerator, job.ColorimetricMeasurementCondition);
            if (job is JobPerfecting)
		    {
		        // The front call uses the job's general color bar, ink well and paper accessors,
		        // while the back call uses the back-specific ones.
		        tolsUploader.UploadTarTols(job.GetColorBarDefinitions(), job.GetInkWellsInterface(), job.GetPaper(), job.GetDefaultDeltaECalculation(),
                    ((JobPerfecting)job).GetValidPrintContrast(true), ((JobPerfecting)job).GetSideStandardType(true), true, sqlTrans, null);
		        tolsUploader.UploadTarTols(((JobPerfecting)job).GetColorBarDefinitionsBack(), ((JobPerfecting)job).GetInkWellsInterfaceBack(), ((JobPerfecting)job).GetPaperBack(), job.GetDefaultDeltaECalculation(),
		            ((JobPerfecting)job).GetValidPrintContrast(false), ((JobPerfecting)job).GetSideStandardType(false), false,  sqlTrans, null);
			}
			else
		    {
		        tolsUploader.UploadTarTols(job.GetColorBarDefinitions(), job.GetInkWellsInterface(), job.GetPaper(), job.GetDefaultDeltaECalculation(), 
                    job.GetValidPrintContrast(), job.CurrentSideStandardType, true, sqlTrans, null);
		    }
		}

        public virtual void Upload(Job job)
        {		    
            // Public entry point: all writes share one named transaction, which is committed only
            // if every step succeeds.
            SqlTransaction trans = Connection.BeginTransaction("UploadTransaction");
            try
            {
                Upload(job, trans);
                trans.Commit();
            }
            catch
            {
                // Any failure undoes every write of this upload, and the bare throw keeps the
                // original stack trace. job.JobID still holds the new ID if the failure came after
                // it was assigned.
                trans.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Stores each ink as a solid target color, then stores its tolerances. Null slots are
        /// skipped but still use up their index, so well numbers keep their positions: inks [A,
        /// null, C] become wells 1 and 3. A duplicate ColorKey overwrites the earlier ID in
        /// htCoIds.
        /// </summary>
        protected static void StoreColors(TarTolsWrapper tarTolsWrapper, Ink[] inks, SqlTransaction sqlTrans, DBColorDataSource colorDataSource, Hashtable htCoIds,
            DBTarTolDataSource currentTarTolDataSource, DBTarTolDataSource templateTarTolDataSource, EDeltaECalculation deltaECalculation, IValidPrintContrast validPrintContrast, EStandardType jobStandardType,
            TargetColor paperTc, DBTarTolGeneratorUtility tarTolGeneratorUtility, bool bIsFrontSide) 
		{
            for (int i = 0; i < inks.Length; i++)
            {
	            if (inks[i] != null)
	            {
	                Ink ctg = inks[i];
	                String sColorName = ctg.InkUniqueName;
					// Removes any existing side and well part from the name first, then adds this
					// side and the 1-based well number.
					String sFinalColorName = TargetColorNamer.CreateSheetSideInkWellSolidColorName(TargetColorNamer.RemoveSheetSideInkWellStringFromColorName(sColorName), bIsFrontSide, i + 1);
	                TemplateColorGroup tg = ctg.GetColorGroup();
                    TargetColor tc = TargetColor.CreateSolid(sFinalColorName, tg, ctg.PLVersion, ctg.PLGUID, ctg.GetInkColorList(),
                        ctg.DensityResponse, ctg.StandardType);
	                int iColorID = colorDataSource.StoreTargetColor(tc, sqlTrans);
					htCoIds[new ColorKey(sFinalColorName, tg.Name)] = iColorID;
                    // Passes the original ink name for source lookup and the final name for lookup
                    // in the job's own tolerances.
                    StoreTarTols(tarTolsWrapper, currentTarTolDataSource, templateTarTolDataSource, iColorID, tc, paperTc, sColorName, 
                        tg.Name, tarTolGeneratorUtility, validPrintContrast, jobStandardType, sqlTrans, sFinalColorName, bIsFrontSide);
	            }
            }
        }

        /// <summary>
        /// For each attribute type valid for this color, chooses tolerance data in this order: the
        /// job's own entry under the unique name, else data loaded from the source data source,
        /// else a generated default if loading throws. It then stores the result under the color
        /// ID.
        /// </summary>
        protected static void StoreTarTols(TarTolsWrapper tarTolsWrapper, DBTarTolDataSource currentTarTolDataSource, DBTarTolDataSource templateTarTolDataSource, int iColorID, TargetColor currentTc, TargetColor paperTc,
            String strTemplateColorName, String strColorGroupName, DBTarTolGeneratorUtility tarTolGeneratorUtility, IValidPrintContrast validPrintContrast, EStandardType jobStandardType, SqlTransaction sqlTrans, 
            String uniqueTarTolColorName, bool isFront)
        {
            foreach (EAttributeType dbAt in currentTc.GetValidAttributeTypes(validPrintContrast, jobStandardType))
            {
                List<TarTolData> ttds;
                if (tarTolsWrapper.HasTarTol(uniqueTarTolColorName, dbAt, isFront)) {
                    ttds = tarTolsWrapper.GetTarTol(uniqueTarTolColorName, dbAt, isFront).GetTarTolDataClone();
                } else {
                    try
                    {
                        ttds = templateTarTolDataSource.LoadTarTolData(strTemplateColorName, strColorGroupName, dbAt, sqlTrans);
                    }
                    catch (Exception)
                    {
                        // Every exception from loading is caught here and replaced by a generated
                        // default that uses the paper color as its reference.
                        ttds = tarTolGeneratorUtility.GenerateDefaultTarTol(currentTc, dbAt, paperTc, sqlTrans);
                    }
                }

                // For PantoneLive colors, the L, a, b and density targets are replaced by the
                // color's own values for each tolerance entry's measurement condition. Other
                // attributes keep their loaded or generated targets.
                if (currentTc.IsFromPantoneLive)
                {
                    if (dbAt == EAttributeType.ATTRIBUTE_L ||
                        dbAt == EAttributeType.ATTRIBUTE_A ||
                        dbAt == EAttributeType.ATTRIBUTE_B ||
                        dbAt == EAttributeType.ATTRIBUTE_DENSITY)
                    {
                        foreach (TarTolData ttdItem in ttds)
                        {
                            // First throws InvalidOperationException when no color data has the
                            // entry's condition, which aborts the upload and rolls back the
                            // caller's transaction.
                            ColorData colorData = currentTc.ColorDataList.First(m => m.ColorimetricMeasurementCondition == ttdItem.MeasurementCondition);
                            CIELABCOORD cielab = colorData.GetLab();
                            switch (dbAt)
                            {
                                case EAttributeType.ATTRIBUTE_L:
                                    ttdItem.Target = cielab.L;
                                    break;
                                case EAttributeType.ATTRIBUTE_A:
                                    ttdItem.Target = cielab.a;
                                    break;
                                case EAttributeType.ATTRIBUTE_B:
                                    ttdItem.Target = cielab.b;
                                    break;
                                case EAttributeType.ATTRIBUTE_DENSITY:
                                    // Density is read with the color's own density response.
                                    ttdItem.Target = colorData.GetDensity(currentTc.DensityResponse);
                                    break;
                            }
                        }
                    }
                }

                currentTarTolDataSource.StoreTarTolData(ttds, iColorID, dbAt, sqlTrans);
            }
        }

		/// <summary>
		/// Stores one side's paper as a paper color along with its tolerances; a null paper is
		/// skipped entirely.
		/// </summary>
		protected static void StorePaper(TarTolsWrapper tarTolsWrapper, TargetColor paper, SqlTransaction sqlTrans, DBColorDataSource colorDataSource,
			Hashtable htCoIds, DBTarTolDataSource currentTarTolDataSource, DBTarTolDataSource templateTarTolDataSource, EDeltaECalculation deltaECalculation, IValidPrintContrast validPrintContrast,
            EStandardType jobStandardType, DBTarTolGeneratorUtility tarTolGeneratorUtility, bool bIsFrontSide)
		{
            if (paper != null)
            {
                String sColorName = paper.ColorName;
				// The stored color name has its old side tag removed before the new one is added.
				String sFinalColorName = TargetColorNamer.CreateSheetSidePaperColorName(TargetColorNamer.RemoveSheetSideFromPaperName(sColorName), bIsFrontSide);
                TemplateColorGroup tg = paper.ColorGroup;
                TargetColor tc = TargetColor.CreatePaper(sFinalColorName, tg, paper.PLVersion, paper.PLGUID, paper.ColorDataList,
                    paper.DensityResponse, paper.StandardType);
                int iColorID = colorDataSource.StoreTargetColor(tc, sqlTrans);
				htCoIds[new ColorKey(sFinalColorName, tg.Name)] = iColorID;
                // The lookup name for the job's own tolerances is built from the unstripped name,
                // unlike the stored color name above.
                String sTarTolColorName = TargetColorNamer.CreateSheetSidePaperColorName(sColorName, bIsFrontSide);
                // The paper itself is passed as the reference paper for any generated defaults.
                StoreTarTols(tarTolsWrapper, currentTarTolDataSource, templateTarTolDataSource, iColorID, tc, paper, sColorName, 
                    tg.Name, tarTolGeneratorUtility, validPrintContrast, jobStandardType, sqlTrans, sTarTolColorName, bIsFrontSide);
            }
        }
        
        /// <summary>
        /// Stores the bottom bar from index 0, which must not be null, and the top bar from index 1
        /// only when it is not null. An array with fewer than two elements throws. Each ID is keyed
        /// by bar name, tier and side.
        /// </summary>
        protected static void StoreColorBarDefinitions(ColorBarDefinition[] cbDef, SqlTransaction sqlTrans, DBColorBarDataSource cbDataSource, 
            Hashtable htColorBarIds, bool bIsFront)
        {
            htColorBarIds[new TColorBarIdentifier(cbDef[0].Name, EColorBarTier.BOTTOM, bIsFront)] = cbDataSource.StoreColorBarDefinition(cbDef[0], sqlTrans);
            if (cbDef[1] != null)
            {
                htColorBarIds[new TColorBarIdentifier(cbDef[1].Name, EColorBarTier.TOP, bIsFront)] = cbDataSource.StoreColorBarDefinition(cbDef[1], sqlTrans);
            }
        }
        #endregion
    }
}
