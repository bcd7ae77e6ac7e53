/*
 * Copies or builds a target color for every patch on a job's color bars into the job's current
 * color database, then updates the tolerances of each newly stored color. UploadTarTols walks the
 * patch signatures and passes each one to UploadColorToCurrentDB, which branches on patch type.
 * Tint, overprint and gray patches first recurse to make sure their component solids exist, then
 * copy the combined color from a template or source job, or compute it from the current ink wells.
 * The field m_iLastStoredTargetColorID is reset before each patch and set by every store, so
 * tolerances are updated only for patches that caused a store. The file also holds delta-E
 * parameter values and checks color data against an illuminant/observer and a density status.
 */
namespace ATSIICore
{
	using System;
	using System.Collections;
	using System.Data.SqlClient;
	using System.Linq;

	using ATSIICore.ColorLibrary;
	using ATSIICore.Inks;
	using ATSIICore.TargetTolerance;
	using ATSIICore.Targets;

	using ColorBar;

	using AlraLio.ColorLibIIIExtensions;
	using AlraLio.Utility.Application;

	using global::Util;

	/// <summary>
	/// Holds no per-upload state except m_iLastStoredTargetColorID, so one instance should not run
	/// two uploads at the same time. The job ID and generator are fixed at construction.
	/// </summary>
	public class DBTarTolsUploader
	{
		/// <summary>
		/// Creates the current, template and source color data sources that each UploadTarTols call
		/// opens.
		/// </summary>
		private ATSIICore.ColorLibrary.ColorDataSourceFactory m_colorDSFactory;
		/// <summary>
		/// Decides which copy path is allowed (template, current-to-current or none). It also
		/// supplies the illuminant/observer, density status and calibration space used to open data
		/// sources and to compute combined colors.
		/// </summary>
		readonly ITarTolGenerator m_tarTolGenerator;
		/// <summary>
		/// Used only to pick the paper's color data when an overprint or gray color is computed
		/// from the ink wells rather than copied.
		/// </summary>
		readonly AlraLio.ColorEnumerations.DeviceMeasurementCondition _measCond;
		readonly int m_iJobID;
		/// <summary>
		/// Database ID of the most recent StoreTargetColor call, or -1 when nothing has been stored
		/// for the current patch. Any store sets it, including stores of component solids made
		/// during recursion.
		/// </summary>
		int m_iLastStoredTargetColorID;

		/// <summary>
		/// Throws ArgumentNullException for a null generator. The job ID and measurement condition
		/// are not checked.
		/// </summary>
		public DBTarTolsUploader(int iJobID, ITarTolGenerator tarTolGenerator, AlraLio.ColorEnumerations.DeviceMeasurementCondition measCond)
		{
			if (tarTolGenerator == null)
				throw new ArgumentNullException("tarTolGenerator");

			m_iJobID = iJobID;
			m_tarTolGenerator = tarTolGenerator;
			_measCond = measCond;

			m_colorDSFactory = new ColorDataSourceFactory();
		}


		/// <summary>
		/// Every load and store runs inside sqlTrans, so the caller controls commit or rollback. An
		/// exception from a disallowed copy propagates out and leaves earlier patches' work in the
		/// open transaction.
		/// </summary>
		public void UploadTarTols(ColorBar.ColorBarDefinition[] colorBarDefinitions, InkWellsInterface inkWells, 
								  TargetColor paperColor, EDeltaECalculation eDeltaECalculation, IValidPrintContrast validPrintContrast,
								  EStandardType jobStandardType, bool bIsFrontSheetSide, SqlTransaction sqlTrans,
								  ArrayList changedInkWells = null)
		{
			if (colorBarDefinitions == null)
				throw new ArgumentNullException("colorBarDefinitions");

			if (inkWells == null)
				throw new ArgumentNullException("inkWells");

			if (paperColor == null)
				throw new ArgumentNullException("paperColor");

			// The paper color is the fallback source for paper patches and the substrate for
			// combined-color calculations, so it must really be a paper patch.
			if (paperColor.ColorType != ColorBar.EPatchType.PAPER)
				throw new InvalidColorTypeException("ColorType must be a Paper patch.");


			// The current source is tied to this job. The template source below is not
			// job-specific.
			DBColorDataSource currentColorDS = m_colorDSFactory.CreateCurrentColorDataSource(m_iJobID, m_tarTolGenerator.GetEIllumObs(), m_tarTolGenerator.GetEDensityStatus(), EApplicationType.AT_INLINE);
			DBColorDataSource templateColorDS = m_colorDSFactory.CreateDBTemplateColorDataSource(m_tarTolGenerator.GetEIllumObs(), m_tarTolGenerator.GetEDensityStatus(), EApplicationType.AT_INLINE);
			DBColorDataSource currentSourceColorDS = null;

			// A source for another job is opened only for a current-to-current generator whose
			// destination differs. Otherwise it stays null, and most code that uses it is guarded
			// by this same test.
			if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
			{
				currentSourceColorDS = m_colorDSFactory.CreateCurrentColorDataSource((m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).GetJobFromID(),
																					 m_tarTolGenerator.GetEIllumObs(),
																					 m_tarTolGenerator.GetEDensityStatus(), EApplicationType.AT_INLINE);
			}

			// Yields one TPatchSignature per patch across all color bar definitions, resolved
			// against the ink wells.
			IEnumerator enumerator = new PatchSignatureEnumerator(colorBarDefinitions, inkWells);

			while (enumerator.MoveNext())
			{
				TPatchSignature tps = (TPatchSignature)enumerator.Current;
				ColorKey cKey = ColorKeyUtility.GetColorKeyForPatch(tps, inkWells, paperColor);
				// Reset before each patch so that the check below sees only stores made while
				// uploading this patch.
				m_iLastStoredTargetColorID = -1;
				TargetColor tc = UploadColorToCurrentDB(cKey, tps, inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
				// Tolerances are keyed by the template name derived from the stored color, not by
				// the current color name.
				string tn = ATSIIUtility.GetTemplateTargetColorName(tc);

				foreach (EAttributeType eAttributeType in tc.GetValidAttributeTypes(validPrintContrast, jobStandardType))
				{
					// A solid or paper color that already existed in the current database leaves
					// the ID at -1, so its tolerances are not touched. Tint, overprint and gray
					// paths always store, so they always reach UpdateTarTol.
					if (m_iLastStoredTargetColorID != -1)
					{
						m_tarTolGenerator.UpdateTarTol(tc, m_iLastStoredTargetColorID, tn, eAttributeType, paperColor, sqlTrans);
					}
				}
			}
		}


		/// <summary>
		/// Returns the target color as it now exists in the current database. Solid and paper
		/// colors are loaded first and copied only when the load throws. The other types are built
		/// and stored by helpers that return a name, which is then reloaded at the end.
		/// </summary>
		private TargetColor UploadColorToCurrentDB(ColorKey cKey, TPatchSignature tps, InkWellsInterface inkWells, TargetColor paperColor, 
												   DBColorDataSource templateColorDS, DBColorDataSource currentColorDS, DBColorDataSource currentSourceColorDS,
												   bool bIsFrontSheetSide, SqlTransaction sqlTrans)
		{
			string cn;
			TargetColor tc = null;

			switch (tps.PatchType)
			{
			case EPatchType.SOLID:
				// Rename Requirement when doing a Template To Current
				if (m_tarTolGenerator is DBTarTolGeneratorTemplateToCurrent && (m_tarTolGenerator as DBTarTolGeneratorTemplateToCurrent).IsRenameRequired())
				{
					// With a template-to-current generator that requires renaming, the current
					// name is built from the key's color name, the sheet side and the ink well
					// index. The template lookup below still uses the unrenamed key name.
					cn = AlraLio.Utility.TargetColorNamer.CreateSheetSideInkWellSolidColorName(cKey.ColorName, bIsFrontSheetSide, tps.IInkWell1);
				}
				else
				{
					cn = cKey.ColorName;
				}
				try
				{
					// Any exception from this load counts as "not present" and starts a copy.
					tc = currentColorDS.LoadTargetColor(cn, cKey.GroupName, sqlTrans);
				}
				catch
				{
					// The template path is checked before current-to-current, so a generator that
					// allows template copies never copies from the source job here.
					if (m_tarTolGenerator.IsCopyFromTemplateAllowed())
					{
						TargetColor sourceTC = templateColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
						// Built as a new solid under the current name, with the template's group,
						// color data and density response.
						m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(TargetColor.CreateSolid(cn, sourceTC.ColorGroup, 0, null, sourceTC.ColorDataList,  sourceTC.DensityResponse), sqlTrans);
					}
					// Copy from Current to Current is Allowed
					else if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
					{
						TargetColor sourceTC = currentSourceColorDS.LoadTargetColor(cn, cKey.GroupName, sqlTrans);
						// Copied unchanged from the source job, keeping the same name and group.
						m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(sourceTC, sqlTrans);
					}
					else
					{
						// With no allowed copy source, a missing solid aborts the whole upload.
						throw new ApplicationException("Copy is not Allowed.");
					}
				}
				break;
			case EPatchType.PAPER:
				// Rename Requirement when doing a Template To Current
				if (m_tarTolGenerator is DBTarTolGeneratorTemplateToCurrent && (m_tarTolGenerator as DBTarTolGeneratorTemplateToCurrent).IsRenameRequired())
				{
					// The renamed paper name comes from the supplied paper color, not from the
					// patch key.
					cn = AlraLio.Utility.TargetColorNamer.CreateSheetSidePaperColorName(paperColor.ColorName, bIsFrontSheetSide);
				}
				else
				{
					cn = cKey.ColorName;
				}
				try
				{
					tc = currentColorDS.LoadTargetColor(cn, cKey.GroupName, sqlTrans);
				}
				catch
				{
					// Copy from Current to Current is Allowed
					if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
					{
						TargetColor sourceTC = currentSourceColorDS.LoadTargetColor(cn, cKey.GroupName, sqlTrans);
						m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(sourceTC, sqlTrans);
					}
					else
					{
						// Unlike solids, a missing paper color never aborts. It is built from the
						// paper color passed to UploadTarTols.
						m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(TargetColor.CreatePaper(cn, paperColor.ColorGroup, 0, null, paperColor.ColorDataList, paperColor.DensityResponse), sqlTrans);
					}
				}
				break;
			case EPatchType.TINT:
				// The helpers store their color themselves and return only its name. tc stays
				// null, so it is reloaded below.
				cn = UploadTintColor(cKey, tps, inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
				break;
			case EPatchType.OVERPRINT:
				cn = UploadOverprintColor(cKey, tps, inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
				break;
			case EPatchType.GRAYSOLID:
				cn = UploadGraysolidColor(cKey, tps, inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
				break;
			case EPatchType.GRAYTINT:
				cn = UploadGraytintColor(cKey, tps, inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
				break;
			default:
				// Any patch type not listed here stops the upload.
				throw new InvalidColorTypeException(String.Format("Invalid Color Type [{0}].", tps.PatchType));
			}

			// Reached both after a solid or paper copy and after a helper, so the caller always
			// gets the version held in the current database.
			if (tc == null)
				tc = currentColorDS.LoadTargetColor(cn, cKey.GroupName, sqlTrans);

			return tc;
		}


		/// <summary>
		/// The tint is tied to its solid: the solid is uploaded or found first, and every path
		/// names the tint after that solid. The final store always runs, overwriting the ID left by
		/// the solid's upload.
		/// </summary>
		private string UploadTintColor(ColorKey cKey, TPatchSignature tps, InkWellsInterface inkWells, TargetColor paperColor,
									   DBColorDataSource templateColorDS, DBColorDataSource currentColorDS, DBColorDataSource currentSourceColorDS,
									   bool bIsFrontSheetSide, SqlTransaction sqlTrans)
		{
			TargetColor sourceTC;

			// A synthetic SOLID signature for ink well 1. The unused well and tint slots are set
			// to -1.
			TargetColor solidTC = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell1), new TPatchSignature(EPatchType.SOLID, tps.IInkWell1, -1, -1, -1, -1, -1),
														 inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);

			if (m_tarTolGenerator.IsCopyFromTemplateAllowed())
			{
				try
				{
					sourceTC = templateColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
					// Keeps the template tint's color data and tint percent, but links the tint to
					// the solid's name in the current database.
					sourceTC = TargetColor.CreateTint(solidTC.ColorName, sourceTC.ColorGroup, sourceTC.PLVersion, sourceTC.PLGUID, sourceTC.Color1.ColorDataList, sourceTC.TintPercent1, sourceTC.DensityResponse, solidTC.StandardType);
				}
				catch
				{
					// When the template has no matching tint, the tint is built from the current
					// solid's data at the patch's own tint percent.
					sourceTC = TargetColor.CreateTint(solidTC.ColorName, solidTC.ColorGroup, solidTC.PLVersion, solidTC.PLGUID, solidTC.ColorDataList, tps.ITintPercent1, solidTC.DensityResponse, solidTC.StandardType);
				}
			}
			// Copy from Current to Current is Allowed
			else if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
			{
				// Unlike the overprint and gray paths, a tint missing in the source job is not
				// rebuilt. The load exception propagates.
				sourceTC = currentSourceColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
			}
			else
			{
				// With no copy allowed, the tint is always derived from the current solid and the
				// patch's tint percent.
				sourceTC = TargetColor.CreateTint(solidTC.ColorName, solidTC.ColorGroup, solidTC.PLVersion, solidTC.PLGUID, solidTC.ColorDataList, tps.ITintPercent1, solidTC.DensityResponse, solidTC.StandardType);
			}

			m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(sourceTC, sqlTrans);
			return sourceTC.ColorName;
		}


		/// <summary>
		/// Uploads both component solids first, then copies the overprint when the chosen source
		/// has it. HasTargetColor is tested first instead of catching a failed load, and any other
		/// case falls back to computing the overprint from the two wells.
		/// </summary>
		private string UploadOverprintColor(ColorKey cKey, TPatchSignature tps, InkWellsInterface inkWells, TargetColor paperColor, 
											DBColorDataSource templateColorDS, DBColorDataSource currentColorDS, DBColorDataSource currentSourceColorDS,
											bool bIsFrontSheetSide, SqlTransaction sqlTrans)
		{
			TargetColor tcOverprint;

			TargetColor solidTC1 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell1), new TPatchSignature(EPatchType.SOLID, tps.IInkWell1, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);

			TargetColor solidTC2 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell2), new TPatchSignature(EPatchType.SOLID, tps.IInkWell2, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);

			if (m_tarTolGenerator.IsCopyFromTemplateAllowed())
			{
				if (templateColorDS.HasTargetColor(-1, cKey.ColorName, cKey.GroupName, sqlTrans))
				{
					tcOverprint = templateColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
					// Uses the template's group, density response and per-component data, but
					// points the two components at the solid names in the current database.
					tcOverprint = TargetColor.CreateOverprint(tcOverprint.ColorGroup,
															  tcOverprint.DensityResponse,
															  solidTC1.ColorName,
															  tcOverprint.Color1.ColorGroup,
															  tcOverprint.Color1.PLVersion,
															  tcOverprint.Color1.PLGUID,
															  tcOverprint.Color1.ColorDataList,
															  tcOverprint.Color1.DensityResponse,
															  solidTC2.ColorName,
															  tcOverprint.Color2.ColorGroup,
															  tcOverprint.Color2.PLVersion,
															  tcOverprint.Color2.PLGUID,
															  tcOverprint.Color2.ColorDataList,
															  tcOverprint.Color2.DensityResponse);
				}
				else
				{
					// Also used when the template lacks this overprint, so a template-to-current
					// upload never fails for a missing overprint.
					tcOverprint = CreateOverprintFromCombinedColor(cKey, tps, solidTC1, solidTC2, inkWells, paperColor);
				}
			}
			// Copy from Current to Current is Allowed
			else if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
			{
				if (currentSourceColorDS.HasTargetColor(-1, cKey.ColorName, cKey.GroupName, sqlTrans))
				{
					tcOverprint = currentSourceColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
				}
				else
				{
					tcOverprint = CreateOverprintFromCombinedColor(cKey, tps, solidTC1, solidTC2, inkWells, paperColor);
				}
			}
			else
			{
				tcOverprint = CreateOverprintFromCombinedColor(cKey, tps, solidTC1, solidTC2, inkWells, paperColor);
			}

			m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(tcOverprint, sqlTrans);
			return tcOverprint.ColorName;
		}


		/// <summary>
		/// Computes the overprint's density response from the combined color of both ink wells at
		/// 100 percent each, printed over the paper's data for _measCond. The components reuse the
		/// stored solids' data, and the group is a new one named after the key's group.
		/// </summary>
		private TargetColor CreateOverprintFromCombinedColor(ColorKey colorKey, TPatchSignature tps, TargetColor tc1, TargetColor tc2, InkWellsInterface inkWells, TargetColor paperColor)
		{
			AlraLio.ColorEnumerations.EDensityResponse dr = ColorLibIIIEx.DetermineDensityResponse(ColorUtility.GetCombinedColor(new int[] { tps.IInkWell1, tps.IInkWell2 },
																					   new int[] { 100, 100 }, inkWells,
																					   paperColor.ColorDataFor(_measCond),
																					   m_tarTolGenerator.GetEIllumObs(),
																					   m_tarTolGenerator.GetEDensityStatus(),
																					   m_tarTolGenerator.GetCalibrationSpaceType()));

			return TargetColor.CreateOverprint(new TemplateColorGroup() { Name = colorKey.GroupName },
											   dr,
											   tc1.ColorName,
											   tc1.ColorGroup,
											   tc1.PLVersion,
											   tc1.PLGUID,
											   tc1.ColorDataList,
											   tc1.DensityResponse,
											   tc2.ColorName,
											   tc2.ColorGroup,
											   tc2.PLVersion,
											   tc2.PLGUID,
											   tc2.ColorDataList,
											   tc2.DensityResponse);
		}


		/// <summary>
		/// Uploads three component solids, then tries to copy the 3-color overprint. Every failure,
		/// including a missing template color or a disallowed copy, falls into the catch, which
		/// computes the color instead. As a result this method does not fail for lack of a copy
		/// source.
		/// </summary>
		private string UploadGraysolidColor(ColorKey cKey, TPatchSignature tps, InkWellsInterface inkWells, TargetColor paperColor,
											DBColorDataSource templateColorDS, DBColorDataSource currentColorDS, DBColorDataSource currentSourceColorDS,
											bool bIsFrontSheetSide, SqlTransaction sqlTrans)
		{
			TargetColor tcGraysolid;

			TargetColor solidTC1 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell1), new TPatchSignature(EPatchType.SOLID, tps.IInkWell1, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
			TargetColor solidTC2 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell2), new TPatchSignature(EPatchType.SOLID, tps.IInkWell2, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
			TargetColor solidTC3 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell3), new TPatchSignature(EPatchType.SOLID, tps.IInkWell3, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);

			try
			{
				// Copy from Template to Current is Allowed
				if (m_tarTolGenerator.IsCopyFromTemplateAllowed())
				{
					// The template load is not preceded by HasTargetColor, so a missing template
					// color is handled by the catch below.
					tcGraysolid = templateColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
					tcGraysolid = TargetColor.Create3ColorOverprint(tcGraysolid.ColorGroup,
																	tcGraysolid.DensityResponse,
																	solidTC1.ColorName,
																	tcGraysolid.Color1.ColorGroup,
																	tcGraysolid.Color1.PLVersion,
																	tcGraysolid.Color1.PLGUID,
																	tcGraysolid.Color1.ColorDataList,
																	tcGraysolid.Color1.DensityResponse,
																	solidTC2.ColorName,
																	tcGraysolid.Color2.ColorGroup,
																	tcGraysolid.Color2.PLVersion,
																	tcGraysolid.Color2.PLGUID,
																	tcGraysolid.Color2.ColorDataList,
																	tcGraysolid.Color2.DensityResponse,
																	solidTC3.ColorName,
																	tcGraysolid.Color3.ColorGroup,
																	tcGraysolid.Color3.PLVersion,
																	tcGraysolid.Color3.PLGUID,
																	tcGraysolid.Color3.ColorDataList,
																	tcGraysolid.Color3.DensityResponse);
				}
				// Copy from Current to Current is Allowed
				else if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
				{
					tcGraysolid = currentSourceColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
				}
				else
				{
					// Thrown only to reach the computed fallback in the catch.
					throw new ApplicationException();
				}
			}
			// Create the Graysolid color from the current ink wells
			catch
			{
				// The combined color uses all three wells at 100 percent over the paper data for
				// _measCond, matching the overprint calculation with one more ink.
				AlraLio.ColorEnumerations.EDensityResponse dr = ColorLibIIIEx.DetermineDensityResponse(ColorUtility.GetCombinedColor(new int[] { tps.IInkWell1, tps.IInkWell2, tps.IInkWell3 },
																						   new int[] { 100, 100, 100 }, inkWells,
																						   paperColor.ColorDataFor(_measCond),
																						   m_tarTolGenerator.GetEIllumObs(),
																						   m_tarTolGenerator.GetEDensityStatus(),
																						   m_tarTolGenerator.GetCalibrationSpaceType()));

				tcGraysolid = TargetColor.Create3ColorOverprint(new TemplateColorGroup() { Name = cKey.GroupName },
																dr,
																solidTC1.ColorName,
																solidTC1.ColorGroup,
																solidTC1.PLVersion,
																solidTC1.PLGUID,
																solidTC1.ColorDataList,
																solidTC1.DensityResponse,
																solidTC2.ColorName,
																solidTC2.ColorGroup,
																solidTC2.PLVersion,
																solidTC2.PLGUID,
																solidTC2.ColorDataList,
																solidTC2.DensityResponse,
																solidTC3.ColorName,
																solidTC3.ColorGroup,
																solidTC3.PLVersion,
																solidTC3.PLGUID,
																solidTC3.ColorDataList,
																solidTC3.DensityResponse);
			}

			m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(tcGraysolid, sqlTrans);
			return tcGraysolid.ColorName;
		}


		/// <summary>
		/// Follows the overprint pattern with three tinted solids. Its whole decision is wrapped in
		/// a catch-all, so any failed lookup or build falls back to computing the gray balance from
		/// the ink wells and patch tint percentages.
		/// </summary>
		private string UploadGraytintColor(ColorKey cKey, TPatchSignature tps, InkWellsInterface inkWells, TargetColor paperColor,
										   DBColorDataSource templateColorDS, DBColorDataSource currentColorDS, DBColorDataSource currentSourceColorDS,
										   bool bIsFrontSheetSide, SqlTransaction sqlTrans)
		{
			TargetColor tcGraytint;

			TargetColor solidTC1 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell1), new TPatchSignature(EPatchType.SOLID, tps.IInkWell1, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
			TargetColor solidTC2 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell2), new TPatchSignature(EPatchType.SOLID, tps.IInkWell2, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);
			TargetColor solidTC3 = UploadColorToCurrentDB(ColorKeyUtility.GetColorKeyForInk(inkWells, tps.IInkWell3), new TPatchSignature(EPatchType.SOLID, tps.IInkWell3, -1, -1, -1, -1, -1),
															inkWells, paperColor, templateColorDS, currentColorDS, currentSourceColorDS, bIsFrontSheetSide, sqlTrans);

			try
			{
				// Copy from Template to Current is Allowed
				if (m_tarTolGenerator.IsCopyFromTemplateAllowed())
				{
					if (templateColorDS.HasTargetColor(-1, cKey.ColorName, cKey.GroupName, sqlTrans))
					{
						tcGraytint = templateColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
						// Takes each component's tint percent and standard type from the template
						// gray, not from the patch, while linking components to the current solid
						// names.
						tcGraytint = TargetColor.CreateGrayBalance(tcGraytint.ColorGroup,
																   tcGraytint.DensityResponse,
																   solidTC1.ColorName,
																   tcGraytint.Color1.ColorGroup,
																   tcGraytint.Color1.PLVersion,
																   tcGraytint.Color1.PLGUID,
																   tcGraytint.Color1.ColorDataList,
																   tcGraytint.TintPercent1,
																   tcGraytint.Color1.DensityResponse,
																   tcGraytint.Color1.StandardType,
																   solidTC2.ColorName,
																   tcGraytint.Color2.ColorGroup,
																   tcGraytint.Color2.PLVersion,
																   tcGraytint.Color2.PLGUID,
																   tcGraytint.Color2.ColorDataList,
																   tcGraytint.TintPercent2,
																   tcGraytint.Color2.DensityResponse,
																   tcGraytint.Color2.StandardType,
																   solidTC3.ColorName,
																   tcGraytint.Color3.ColorGroup,
																   tcGraytint.Color3.PLVersion,
																   tcGraytint.Color3.PLGUID,
																   tcGraytint.Color3.ColorDataList,
																   tcGraytint.TintPercent3,
																   tcGraytint.Color3.DensityResponse,
																   tcGraytint.Color3.StandardType);
					}
					else
					{
						tcGraytint = CreateGrayBalanceFromCombinedColor(inkWells, tps, paperColor, cKey, solidTC1, solidTC2, solidTC3);
					}
				}

				// Copy from Current to Current is Allowed
				else if (m_tarTolGenerator is DBTarTolGeneratorCurrentToCurrent && (m_tarTolGenerator as DBTarTolGeneratorCurrentToCurrent).IsDestinationDifferent())
				{
					if (currentSourceColorDS.HasTargetColor(-1, cKey.ColorName, cKey.GroupName, sqlTrans))
					{
						tcGraytint = currentSourceColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
					}
					else
					{
						tcGraytint = CreateGrayBalanceFromCombinedColor(inkWells, tps, paperColor, cKey, solidTC1, solidTC2, solidTC3);
					}
				}

				// If the color exists in the source, we prefer to copy it.
				else if (currentSourceColorDS != null && currentSourceColorDS.HasTargetColor(-1, cKey.ColorName, cKey.GroupName, sqlTrans))
				{
					tcGraytint = currentSourceColorDS.LoadTargetColor(cKey.ColorName, cKey.GroupName, sqlTrans);
				}
				else
				{
					tcGraytint = CreateGrayBalanceFromCombinedColor(inkWells, tps, paperColor, cKey, solidTC1, solidTC2, solidTC3);
				}
			}
			// Could not be copied, so we'll create the GrayTint color.
			catch
			{
				tcGraytint = CreateGrayBalanceFromCombinedColor(inkWells, tps, paperColor, cKey, solidTC1, solidTC2, solidTC3);
			}

			// Stored exactly once, whichever branch produced the color, so the ID always reflects
			// the gray tint itself.
			m_iLastStoredTargetColorID = currentColorDS.StoreTargetColor(tcGraytint, sqlTrans);
			return tcGraytint.ColorName;
		}


		/// <summary>
		/// Unlike the overprint and 3-color computations, this uses the patch's own tint
		/// percentages. For example, wells 1, 2 and 3 at 50, 40 and 40 give the combined color of
		/// those wells at 50/40/40 over the paper. The same percentages are stored on each
		/// component.
		/// </summary>
		private TargetColor CreateGrayBalanceFromCombinedColor(InkWellsInterface inkWells, TPatchSignature tps, TargetColor paperColor, ColorKey cKey, TargetColor tc1, TargetColor tc2, TargetColor tc3)
		{
			AlraLio.ColorEnumerations.EDensityResponse dr = ColorLibIIIEx.DetermineDensityResponse(ColorUtility.GetCombinedColor(new int[] { tps.IInkWell1, tps.IInkWell2, tps.IInkWell3 },
																					   new int[] { tps.ITintPercent1, tps.ITintPercent2, tps.ITintPercent3 }, inkWells,
																					   paperColor.ColorDataFor(_measCond),
																					   m_tarTolGenerator.GetEIllumObs(),
																					   m_tarTolGenerator.GetEDensityStatus(),
																					   m_tarTolGenerator.GetCalibrationSpaceType()));

			return TargetColor.CreateGrayBalance(new TemplateColorGroup() { Name = cKey.GroupName },
												 dr,
												 tc1.ColorName,
												 tc1.ColorGroup,
												 tc1.PLVersion,
												 tc1.PLGUID,
												 tc1.ColorDataList,
												 tps.ITintPercent1,
												 tc1.DensityResponse,
												 tc1.StandardType,
												 tc2.ColorName,
												 tc2.ColorGroup,
												 tc2.PLVersion,
												 tc2.PLGUID,
												 tc2.ColorDataList,
												 tps.ITintPercent2,
												 tc2.DensityResponse,
												 tc2.StandardType,
												 tc3.ColorName,
												 tc3.ColorGroup,
												 tc3.PLVersion,
												 tc3.PLGUID,
												 tc3.ColorDataList,
												 tps.ITintPercent3,
												 tc3.DensityResponse,
												 tc3.StandardType);
		}
	}


	/// <summary>
	/// Holds values fixed at construction; each getter returns one constructor argument unchanged.
	/// The CIE2000 getters are named after the kL, kC and kH parametric factors of the CIEDE2000
	/// formula.
	/// </summary>
	public class DeltaEParameters : IDeltaEParameters
	{
		private EDeltaECalculation m_eDeltaECalc;
		private double m_dLDeltaECMC;
		private double m_dCDeltaECMC;
		private double m_dLDeltaECIE94;
		private double m_dCDeltaECIE94;
		private double m_dLDeltaECIE2000;
		private double m_dCDeltaECIE2000;
		private double m_dHDeltaECIE2000;


		public DeltaEParameters(EDeltaECalculation eDeltaECalc, double dLDeltaECMC, double dCLDeltaECMC,
								double dLDeltaECIE94, double dCDeltaECIE94,
								double dLDeltaECIE2000, double dCDeltaECIE2000, double dHDeltaECIE2000)
		{
			m_eDeltaECalc = eDeltaECalc;
			m_dLDeltaECMC = dLDeltaECMC;
			// The constructor parameter dCLDeltaECMC feeds the CMC chroma value returned by
			// GetCDeltaECMC.
			m_dCDeltaECMC = dCLDeltaECMC;
			m_dLDeltaECIE94 = dLDeltaECIE94;
			m_dCDeltaECIE94 = dCDeltaECIE94;
			m_dLDeltaECIE2000 = dLDeltaECIE2000;
			m_dCDeltaECIE2000 = dCDeltaECIE2000;
			m_dHDeltaECIE2000 = dHDeltaECIE2000;
		}


		public EDeltaECalculation GetDefaultDeltaECalculation() { return m_eDeltaECalc; }
		public double GetLDeltaECMC() { return m_dLDeltaECMC; }
		public double GetCDeltaECMC() { return m_dCDeltaECMC; }
		public double GetLDeltaECIE94() { return m_dLDeltaECIE94; }
		public double GetCDeltaECIE94() { return m_dCDeltaECIE94; }
		public double GetKL() { return m_dLDeltaECIE2000; }
		public double GetKC() { return m_dCDeltaECIE2000; }
		public double GetKH() { return m_dHDeltaECIE2000; }
	}


	/// <summary>
	/// Static checks that decide whether stored color data can be used under a given
	/// illuminant/observer and density status.
	/// </summary>
	public class DensityStatusAndIllumObsValidator
	{
		/// <summary>
		/// Wraps IsColorDataValid and throws ApplicationException when it returns false.
		/// </summary>
		public static void ValidateColorData(ColorData colorData, AlraLio.ColorEnumerations.EIllumObs eIllumObs, AlraLio.ColorEnumerations.EDensityStatus eDensityStatus)
		{
			if (!IsColorDataValid(colorData, eIllumObs, eDensityStatus))
				throw new ApplicationException("Invalid Illuminant Observer or Density Status for Color Data.");
		}

		/// <summary>
		/// Data with reflectances passes whatever the requested conditions. Lab-only data passes
		/// only if both its illuminant/observer and density status equal the requested ones. Data
		/// with neither fails.
		/// </summary>
		public static bool IsColorDataValid(ColorData colorData, AlraLio.ColorEnumerations.EIllumObs eIllumObs, AlraLio.ColorEnumerations.EDensityStatus eDensityStatus)
		{
			if (colorData.IsReflsAvailable())
				return true;
			else if (colorData.IsLabAvailable())
				return (colorData.GetIllumObs() == eIllumObs && colorData.GetDensityStatus() == eDensityStatus);

			return false;
		}

		/// <summary>
		/// Accepts only paper or solid colors and throws ArgumentException for any other type. Only
		/// the first entry of ColorDataList is checked. First() throws InvalidOperationException
		/// when the list is empty.
		/// </summary>
		public static bool IsTargetColorValid(TargetColor tc, AlraLio.ColorEnumerations.EIllumObs eIllumObs, AlraLio.ColorEnumerations.EDensityStatus eDensityStatus)
		{
			if (tc.ColorType != ColorBar.EPatchType.PAPER && tc.ColorType != ColorBar.EPatchType.SOLID)
				throw new ArgumentException("Target Color must be a Paper or a Solid", "tc");

			return IsColorDataValid(tc.ColorDataList.First(), eIllumObs, eDensityStatus);
		}
	}
}
