/*
 * Loads colour-bar targets and their target/tolerance lists from a SQL Server database, and stores
 * and removes them, over one connection that must already be open. Colour records go through
 * DBColorDataSource and tolerance rows through DBTarTolDataSource. Loading fetches a TargetColor
 * by name and library or by GUID, and BuildTarget switches on its patch type to create the
 * matching Target and fill one tolerance list per attribute. Solids also collect their tints
 * through a stored procedure. Overloads without a transaction open their own, commit on success,
 * and roll back and rethrow on failure; GetTarget passes a null transaction and turns any
 * exception into null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ATSIICore.ColorLibrary;
using ATSIICore.TargetTolerance;
using ATSIICore.DefaultSettings;
using AlraLio.ColorEnumerations;
using AlraLio.Utility.DB;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Implements ITargetDataSource over the shared connection. Every query and transaction,
    /// including those made by the helper calls, runs against m_Connection.
    /// </summary>
    public class DBTemplateTargetDataSource : ITargetDataSource
    {
        /// <summary>
        /// Every BeginTransaction and stored-procedure call in this class uses this connection, so
        /// the constructor requires it to be open already.
        /// </summary>
        private readonly SqlConnection m_Connection;
        private readonly DBColorDataSource m_colorDS;
        private readonly DBTarTolDataSource m_tarTolDS;
        /// <summary>
        /// Passed to each Target factory method, and mapped through AttributeTracker to the
        /// attribute type under which the delta-E tolerances are loaded.
        /// </summary>
        private readonly EDeltaECalculation m_eDeltaECalculation;
        private readonly IValidPrintContrast m_validPrintContrast;
        /// <summary>
        /// Read only by LoadCTV, when a tint has no CTV tolerance of its own. The constructor does
        /// not null-check it.
        /// </summary>
        private readonly DBDefaultSettingsDataSource _defaultDs;

        /// <summary>
        /// Internal, so instances are built inside the assembly. The four reference arguments are
        /// null-checked in order, and the first missing one throws ArgumentNullException.
        /// eDeltaECalculation is an enum, so it needs no check.
        /// </summary>
        internal DBTemplateTargetDataSource(SqlConnection connection, DBColorDataSource colorDS, DBTarTolDataSource tarTolDS, 
            EDeltaECalculation eDeltaECalculation, IValidPrintContrast validPrintContrast, DBDefaultSettingsDataSource _defaultDS)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (colorDS == null)
            {
                throw new ArgumentNullException("colorDS");
            }
            
            if (tarTolDS == null)
            {
                throw new ArgumentNullException("tarTolDS");
            }

	        if (validPrintContrast == null)
	        {
		        throw new ArgumentNullException("validPrintContrast");
	        }


            m_Connection = connection;
            m_colorDS = colorDS;
            m_tarTolDS = tarTolDS;
            m_eDeltaECalculation = eDeltaECalculation;
            this.m_validPrintContrast = validPrintContrast;
            _defaultDs = _defaultDS;

            // The open-state check comes after the fields are assigned, but the exception aborts
            // construction, so no instance with a closed connection is returned.
            if (m_Connection.State != System.Data.ConnectionState.Open)
            {
                throw new ArgumentException(
                    "A connection must be opened first before using the database.");
            }
        }


        /// <summary>
        /// Searches for given target in current database.
        /// </summary>
        /// <param name="strTargetName">name of target</param>
        /// <param name="strTargetLibraryName">name of target library</param>
        /// <param name="sqlTrans">an active sql transaction</param>
        /// <returns>the indicated target</returns>
        /// <exception cref="ArgumentNullException">if there's a missing required argument</exception>
        public Target LoadTarget(string strTargetName, string strTargetLibraryName, SqlTransaction sqlTrans)
		{
			TargetColor tc;
			Target      target;

			// Any failure to find the colour propagates unchanged, so the transaction-owning
			// overload rolls back.
			tc = m_colorDS.LoadTargetColor(strTargetName, strTargetLibraryName, sqlTrans);

			// The patch type stored on the colour decides which Target subclass comes back.
			target = BuildTarget(tc, sqlTrans);

			return target;
		}


		/// <summary>
		/// Searches for given target in current database.
		/// </summary>
		/// <returns>the indicated target</returns>
		/// <exception cref="ArgumentNullException">if there's a missing required argument</exception>
		public Target LoadTarget(string strTargetName, string strTargetLibraryName)
		{
			// The transaction is passed down to every colour, tint and tolerance read, so the
			// whole load commits or rolls back as one unit.
			SqlTransaction sqlTrans = m_Connection.BeginTransaction();
			Target          result;

			try
			{
				result = LoadTarget(strTargetName, strTargetLibraryName, sqlTrans);
				sqlTrans.Commit();
			}
			catch (Exception)
			{
				// A bare throw after Rollback rethrows the original exception with its stack trace
				// intact.
				sqlTrans.Rollback();
				throw;
			}

			return result;
		}

        public Target GetTarget(string strTargetName, string strTargetLibraryName)
        {
            Target result;

            try
            {
                // No transaction is passed here, unlike the LoadTarget overloads that open their
                // own. Any exception, such as an unknown name or an invalid colour type, is
                // swallowed and reported as a null target.
                result = LoadTarget(strTargetName, strTargetLibraryName, null);
            }
            catch
            {
                return null;
            }

            return result;
        }


		/// <summary>
		/// Searches for given target in current database.
		/// </summary>
		/// <param name="plGuid">its guid</param>
		/// <param name="sqlTrans">an active sql transaction</param>
		/// <returns>the indicated target</returns>
		/// <exception cref="ArgumentNullException">if there's a missing required argument</exception>
		public Target LoadTarget(Guid plGuid, SqlTransaction sqlTrans)
		{
			TargetColor  tc;
			Target      target;

			tc = m_colorDS.LoadTargetColor(plGuid, sqlTrans);

			target = BuildTarget(tc, sqlTrans);

			return target;
		}

		/// <summary>
		/// Delegates straight to the colour data source with no transaction, and returns its list
		/// unchanged.
		/// </summary>
		public List<PLColorInfo> LoadTargets(Guid plPaletteOID)
		{
			return m_colorDS.ListPLInfo(plPaletteOID);
		}

		/// <summary>
		/// Dispatches on the colour's patch type. Each case creates the matching Target through a
		/// static factory, then loads one tolerance list per attribute, keyed by the colour's name
		/// and group. Any patch type other than the five handled here falls to default and throws,
		/// which the public loaders surface as InvalidColorTypeException.
		/// </summary>
		private Target BuildTarget(TargetColor tc, SqlTransaction sqlTrans)
		{
			TargetPaper paper;
			Target      target;
			switch (tc.ColorType)
			{
				case ColorBar.EPatchType.SOLID:
					target = LoadTargetInk(tc, sqlTrans);
					break;
				case ColorBar.EPatchType.PAPER:
					{
						paper = Target.CreateTargetPaper(tc, m_eDeltaECalculation);
						paper.PaperDensityTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_DENSITY, sqlTrans);
                        paper.PaperBrightnessTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_BRIGHTNESS, sqlTrans);
                        // The attribute type for delta-E varies with m_eDeltaECalculation, so
                        // switching the calculation mode reads a different set of tolerance rows.
                        paper.PaperDeltaETarTol  = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, AttributeTracker.GetAttributeTypeForDeltaECalculation(m_eDeltaECalculation), sqlTrans);
                        paper.PaperLTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_L, sqlTrans);
                        paper.PaperATarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_A, sqlTrans);
                        paper.PaperBTarTol  = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_B, sqlTrans);
                        // if it is PantoneLIVE color, also load alternate density, alternate L*a*b*, then in case L*a*b* and Density are not valid from colordatalibrary table, replace it in target tolerance
                        if (tc.IsFromPantoneLive)
                        {
                            // The L, A and B lists are indexed by the density list's index. This
                            // relies on them having at least as many rows as the density list, in
                            // the same measurement-condition order.
                            for (int i = 0; i < paper.PaperDensityTarTol.Count; i++)
                            {
                                // Finds the colour data measured under the same condition as this
                                // tolerance row. When there is none, the row keeps its stored
                                // values.
                                var pcolor = paper.TargetColor.ColorDataList.FirstOrDefault(m => m.ColorimetricMeasurementCondition ==
                                            paper.PaperDensityTarTol[i].MeasurementCondition);
                                if (pcolor != null)
                                {
                                    // A density target below 0.01 counts as missing. For example,
                                    // a stored 0.005 is replaced by the density computed from the
                                    // colour data for tc.DensityResponse.
                                    if (paper.PaperDensityTarTol[i].Target < 0.01)
                                        paper.PaperDensityTarTol[i].Target = pcolor.GetDensity(tc.DensityResponse);
                                    // Lab is replaced only when all three targets are below 0.01.
                                    // L=0, a=0, b=0 is replaced; L=50, a=0, b=0 is kept. Negative
                                    // values also pass the test, so L=0, a=-5, b=0 is replaced.
                                    // StoreTarget writes 0 for these targets on PantoneLIVE
                                    // colours, which is what makes this branch fill them again on
                                    // reload.
                                    if (paper.PaperLTarTol[i].Target < 0.01 && paper.PaperATarTol[i].Target < 0.01 && paper.PaperBTarTol[i].Target < 0.01)
                                    {
                                        paper.PaperLTarTol[i].Target = pcolor.GetLab().L;
                                        paper.PaperATarTol[i].Target = pcolor.GetLab().a;
                                        paper.PaperBTarTol[i].Target = pcolor.GetLab().b;
                                    }
                                }
                            }
                        }

						target      = paper;
						break;
					}
				// Overprint patches get delta-E, density, grayness, hue error, trapping and L/a/b
				// tolerance lists.
				case ColorBar.EPatchType.OVERPRINT:
					{
						TargetOverprint overprint = Target.CreateTargetOverprint(tc, m_eDeltaECalculation);
                        overprint.OverprintDeltaETarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, AttributeTracker.GetAttributeTypeForDeltaECalculation(m_eDeltaECalculation), sqlTrans);
                        overprint.OverprintDensityTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_DENSITY, sqlTrans);
						overprint.OverprintGraynessTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAYNESS, sqlTrans);
						overprint.OverprintHueErrorTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_HUE_ERROR, sqlTrans);
                        overprint.OverprintTrapTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_TRAPPING, sqlTrans);
                        overprint.OverprintLTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_L, sqlTrans);
                        overprint.OverprintATarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_A, sqlTrans);
                        overprint.OverprintBTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_B, sqlTrans);

						target = overprint;
						break;
					}
                // GRAYSOLID patches become a Target3ColorOverprint. They load the same attribute
                // set as an overprint, except trapping.
                case ColorBar.EPatchType.GRAYSOLID:
                {
                    Target3ColorOverprint overprint3 = Target.CreateTarget3ColorOverprint(tc, m_eDeltaECalculation);
                    overprint3.ThreeColorOverprintDeltaETarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, AttributeTracker.GetAttributeTypeForDeltaECalculation(m_eDeltaECalculation), sqlTrans);
                    overprint3.ThreeColorOverprintDensityTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_DENSITY, sqlTrans);
                    overprint3.ThreeColorOverprintGraynessTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAYNESS, sqlTrans);
                    overprint3.ThreeColorOverprintHueErrorTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_HUE_ERROR, sqlTrans);
                    overprint3.ThreeColorOverprintLTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_L, sqlTrans);
                    overprint3.ThreeColorOverprintATarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_A, sqlTrans);
                    overprint3.ThreeColorOverprintBTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_B, sqlTrans);

	                target = overprint3;
                    break;
                }
                // GRAYTINT patches become a gray-balance target. It loads three separate
                // gray-balance densities, the gray-balance value, neutral density and a delta-E-ab
                // list, on top of the calculation-dependent delta-E and L/a/b.
                case ColorBar.EPatchType.GRAYTINT:
                {
                    TargetGrayBalance grayBalance = Target.CreateTargetGrayBalance(tc, m_eDeltaECalculation);
                    grayBalance.GrayBalanceDeltaETarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, AttributeTracker.GetAttributeTypeForDeltaECalculation(m_eDeltaECalculation),
                                                                                    sqlTrans);
                    grayBalance.GrayBalanceDensity1TarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1, sqlTrans);
                    grayBalance.GrayBalanceDensity2TarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2, sqlTrans);
                    grayBalance.GrayBalanceDensity3TarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3, sqlTrans);
                    grayBalance.GrayBalanceGrayBalanceTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAY_BALANCE, sqlTrans);
                    grayBalance.GrayBalanceLTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_L, sqlTrans);
                    grayBalance.GrayBalanceATarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_A, sqlTrans);
                    grayBalance.GrayBalanceBTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_B, sqlTrans);
                    grayBalance.GrayBalanceNeutralDensityTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, sqlTrans);                                                                                                      
                    grayBalance.GrayBalanceDeltaEabTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_G7_DELTAE_AB, sqlTrans);

	                target = grayBalance;
                    break;
                }
                default:
					// The message carries the unexpected patch type's value to aid diagnosis.
					throw new InvalidColorTypeException("invalid Target type [" + tc.ColorType + "]");

			}
			return target;
		}

		/// <summary>
		/// Searches for given target in current database.
		/// </summary>
		/// <param name="plGuid">its guid</param>
		/// <returns>the indicated target</returns>
		/// <exception cref="InvalidColorTypeException">if this target is not defined</exception>
		/// <exception cref="ArgumentNullException">if there's a missing required argument</exception>
		public Target LoadTarget(Guid plGuid)
		{
			// Same begin, commit and rollback-then-rethrow pattern as the name-based overload,
			// with the lookup done by GUID.
			SqlTransaction	sqlTrans = m_Connection.BeginTransaction();
			Target			result;

			try
			{
				result = LoadTarget(plGuid, sqlTrans);
				sqlTrans.Commit();
			}
			catch (Exception)
			{
				sqlTrans.Rollback();
				throw;
			}

			return result;
		}

        public Target GetTarget(Guid plGuid)
        {
            Target result;

            try
            {
                // No transaction is passed, and any exception becomes a null result, just as in
                // the name-based GetTarget.
                result = LoadTarget(plGuid, null);
            }
            catch
            {
                return null;
            }

            return result;
        }

		/// <summary>
		/// Builds a solid-ink target together with its tints. First a stored procedure lists every
		/// tint that belongs to this solid's name and group, and the results are kept in three
		/// parallel lists. Then the solid's own tolerances load, and after that each tint's
		/// tolerances load under the tint's own name and group, keyed into the solid by tint
		/// percent.
		/// </summary>
		private Target LoadTargetInk(TargetColor tc, SqlTransaction trans)
		{
			ArrayList alColorNames = new ArrayList();
			ArrayList alColorGroupNames = new ArrayList();
			ArrayList alTintPercents = new ArrayList();

			SqlDataReader tintSameSolidTargets = null;
			try
			{
				// The solid's name, its group and the TINT patch-type code go to the stored
				// procedure as strings.
				tintSameSolidTargets = DBDataSourceHelper.ExecuteCommandAndGetReaderInATransaction(
				m_Connection,
				trans,
				"sp_TemplateColorsSelectTintsForSolid",
				new string[] {"@coName", "@cogrName", "@tintCotType"},
				new string[] {tc.ColorName, tc.ColorGroupName, ((int)ColorBar.EPatchType.TINT).ToString()});

				// Row i of the three lists describes a single tint. The later loop reads all three
				// at the same index, so they must stay the same length.
				while (tintSameSolidTargets.Read())
				{
					alColorNames.Add(tintSameSolidTargets.GetValue(tintSameSolidTargets.GetOrdinal("coName")));
					alColorGroupNames.Add(tintSameSolidTargets.GetValue(tintSameSolidTargets.GetOrdinal("cogrName")));
					// coPercent1 is read with GetInt32, so the column must hold an int. A tint
					// stored at 40 % gives 40.
					alTintPercents.Add(tintSameSolidTargets.GetInt32(tintSameSolidTargets.GetOrdinal("coPercent1")));
				}
			}
			finally
			{
				// The reader is closed in finally, even when reading fails. This happens before
				// the tolerance queries run on the same connection.
				if (tintSameSolidTargets != null)
					tintSameSolidTargets.Close();
			}

			// find tint target names with color library name
			TargetInk solid = Target.CreateTargetInk(tc, (int[])alTintPercents.ToArray(typeof(int)), m_eDeltaECalculation, m_validPrintContrast);
            // The solid's own attributes load under the solid's name and group. Tint attributes
            // load later, under each tint's own name.
            solid.SolidDeltaETarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, AttributeTracker.GetAttributeTypeForDeltaECalculation(m_eDeltaECalculation), trans);
            solid.SolidDensityTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_DENSITY, trans);
            solid.SolidGraynessTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_GRAYNESS, trans);
            solid.SolidHueErrorTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_HUE_ERROR, trans);
            solid.SolidLTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_L, trans);
            solid.SolidATarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_A, trans);
            solid.SolidBTarTol = m_tarTolDS.LoadTarTolData(tc.ColorName, tc.ColorGroupName, EAttributeType.ATTRIBUTE_B, trans);

            // Same PantoneLIVE back-fill as the paper case: a density below 0.01, or an L/a/b
            // where all three are below 0.01, is replaced from the colour data that shares the
            // row's measurement condition.
            if (tc.IsFromPantoneLive)
            {
                for (int i = 0; i < solid.SolidDensityTarTol.Count; i++)
                {
                    var pcolor = solid.TargetColor.ColorDataList.FirstOrDefault(m => m.ColorimetricMeasurementCondition ==
                                solid.SolidDensityTarTol[i].MeasurementCondition);
                    if (pcolor != null)
                    {
                        if (solid.SolidDensityTarTol[i].Target < 0.01)
                            solid.SolidDensityTarTol[i].Target = pcolor.GetDensity(tc.DensityResponse);
                        if (solid.SolidLTarTol[i].Target < 0.01 && solid.SolidATarTol[i].Target < 0.01 && solid.SolidBTarTol[i].Target < 0.01)
                        {
                            solid.SolidLTarTol[i].Target = pcolor.GetLab().L;
                            solid.SolidATarTol[i].Target = pcolor.GetLab().a;
                            solid.SolidBTarTol[i].Target = pcolor.GetLab().b;
                        }
                    }
                }
            }


			// For each tint, its density and dot-gain lists load first, then CTV, print contrast
			// when allowed, neutral density, and finally L/a/b. Each list is stored in the solid
			// under the tint's percent.
			for (int i = 0; i < alColorNames.Count; i++)
			{
				int nTintPercent = (int)alTintPercents[i];
				solid.SetTintDensityTarTol(nTintPercent,
					m_tarTolDS.LoadTarTolData((string)alColorNames[i], (string)alColorGroupNames[i],
											  EAttributeType.ATTRIBUTE_DENSITY, trans));
				solid.SetTintDotGainTarTol(nTintPercent,
					m_tarTolDS.LoadTarTolData((string)alColorNames[i], (string)alColorGroupNames[i],
											  EAttributeType.ATTRIBUTE_DOT_GAIN, trans));

                LoadCTV(trans, alColorNames, i, alColorGroupNames, solid, nTintPercent);

				// Only the tint percents that m_validPrintContrast accepts get a print-contrast
				// list. The others get none.
				if (m_validPrintContrast.IsValidPrintContrast(nTintPercent))
				{
					solid.SetTintPrintContrastTarTol(nTintPercent,
						m_tarTolDS.LoadTarTolData((string)alColorNames[i], (string)alColorGroupNames[i],
							EAttributeType.ATTRIBUTE_PRINT_CONTRAST, trans));
				}

				// load neutral density
				LoadNeutralTintDensity(trans, alColorNames, i, alColorGroupNames, solid, nTintPercent);

                //load L A B
			    LoadTintLAB(trans, alColorNames, i, alColorGroupNames, solid, nTintPercent);
			}


			return solid;
		}

        /// <summary>
        /// Loads the CTV tolerance for tint i. The extra true argument lets the tolerance source
        /// return null when no rows exist. In that case the default CTV tolerances for TINT patches
        /// are used, with their target set to the tint percent.
        /// </summary>
        private void LoadCTV(SqlTransaction trans
            , ArrayList colorNames
            , int i
            , ArrayList colorGroupNames
            , TargetInk solid
            , int tintPercent)
        {
            List<TarTolData> ctvTarTol = m_tarTolDS.LoadTarTolData((string)colorNames[i], (string)colorGroupNames[i],
                EAttributeType.ATTRIBUTE_CTV, trans, true);

            if (ctvTarTol == null)
            {
                ctvTarTol = _defaultDs.LoadDefaultTargetTolerance(EAttributeType.ATTRIBUTE_CTV, ColorBar.EPatchType.TINT,
                    trans);
                ctvTarTol.ForEach(ttd => ttd.Target = tintPercent);

                // Builds new TarTolData objects that keep each default row's action tolerance,
                // control tolerance and measurement condition but set the target to the tint
                // percent. For example, a 40 % tint gets CTV target 40 under every condition the
                // defaults cover.
                var ctvTarTolFixed = ctvTarTol.Select(
                        ttd => new TarTolData(ttd.ActionTolerance, ttd.ControlTolerance, tintPercent, ttd.MeasurementCondition))
                        .ToList();

                solid.SetTintCTVTarTol(tintPercent, ctvTarTolFixed);
            }
            else
            {
                solid.SetTintCTVTarTol(tintPercent, ctvTarTol);
            }
        }

        /// <summary>
        /// Loads the neutral tint density for tint i. A null result means no rows, and then the
        /// tint is left without a neutral-density list rather than given defaults.
        /// </summary>
        private void LoadNeutralTintDensity(SqlTransaction trans
            , ArrayList colorNames
            , int i
            , ArrayList colorGroupNames
            , TargetInk solid
            , int tintPercent)
		{
			List<TarTolData> ndTarTol = m_tarTolDS.LoadTarTolData((string)colorNames[i], (string)colorGroupNames[i],
				EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY, trans, true);

			if (ndTarTol != null)
				solid.SetTintNeutralDensityTarTol(tintPercent, ndTarTol);
		}

        /// <summary>
        /// Sets each of L, a and b only when rows are found. If any of the three loads throws, all
        /// three are set to a single default TarTolData. That replaces any that were already set:
        /// if the a load fails, an L list loaded a moment earlier is overwritten too.
        /// </summary>
        private void LoadTintLAB(SqlTransaction trans
            , ArrayList colorNames
            , int i
            , ArrayList colorGroupNames
            , TargetInk solid
            , int tintPercent)
		{
            try
            {
                List<TarTolData> tarTol = m_tarTolDS.LoadTarTolData(( string )colorNames[ i ] ,
                    ( string )colorGroupNames[ i ] ,
                    EAttributeType.ATTRIBUTE_L , trans , true);

                if ( tarTol != null )
                    solid.SetTintLTarTol( tintPercent , tarTol );

                tarTol = m_tarTolDS.LoadTarTolData(( string )colorNames[ i ] ,
                    ( string )colorGroupNames[ i ] ,
                    EAttributeType.ATTRIBUTE_A , trans , true);

                if ( tarTol != null )
                    solid.SetTintATarTol( tintPercent , tarTol );

                tarTol = m_tarTolDS.LoadTarTolData(( string )colorNames[ i ] ,
                    ( string )colorGroupNames[ i ] ,
                    EAttributeType.ATTRIBUTE_B , trans , true);

                if ( tarTol != null )
                    solid.SetTintBTarTol( tintPercent , tarTol );
            }
            catch ( Exception )
            {
                solid.SetTintLTarTol( tintPercent , new List<TarTolData> { new TarTolData() } );
                solid.SetTintATarTol( tintPercent , new List<TarTolData> { new TarTolData() } );
                solid.SetTintBTarTol( tintPercent , new List<TarTolData> { new TarTolData() } );      
            }
		}

		/// <summary>
		/// Write given target to database
		/// </summary>
		/// <param name="target">target to store</param>
		/// <exception cref="ArgumentNullException">if the target doesn't exist</exception>
		public void StoreTarget(Target target)
		{
            // Opens a transaction for the whole store, so a failure in any colour rolls back every
            // colour and tolerance written before it.
            SqlTransaction transaction = m_Connection.BeginTransaction();
            try
            {
                StoreTarget(target, transaction);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
 		}

		/// <summary>
		/// Write given target to database
		/// </summary>
		/// <param name="target">target to store</param>
		/// <param name="sqlTrans">an active sql transaction</param>
		/// <exception cref="ArgumentNullException">if the target doesn't exist</exception>
		public void StoreTarget(Target target, SqlTransaction sqlTrans)
		{
			// The null check is in this overload only. When called through StoreTarget(Target),
			// the transaction already exists, and the exception rolls it back.
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}

			// Splits the target's colours into solids and everything else, so that all solids are
			// written before any other colour.
			ArrayList inkTargetColors = new ArrayList();
			ArrayList otherTargetColors = new ArrayList();
			foreach (TargetColor tc in target.GetTargetColors())
			{
				if (tc.ColorType == ColorBar.EPatchType.SOLID)
					inkTargetColors.Add(tc);
				else
					otherTargetColors.Add(tc);
			}

			StoreTargetsTargetColorsAndTarTols(target, inkTargetColors, sqlTrans);
			StoreTargetsTargetColorsAndTarTols(target, otherTargetColors, sqlTrans);
		}

		/// <summary>
		/// Replaces each colour's tolerances rather than merging them. The colour record is stored,
		/// all of its tolerance rows are removed, and one list is written per attribute type that
		/// the target reports for it. An attribute missing from GetAttributeTypes therefore ends up
		/// with no rows.
		/// </summary>
		private void StoreTargetsTargetColorsAndTarTols(Target target, ArrayList alTargetColors, SqlTransaction sqlTrans)
		{
			foreach (TargetColor tc in alTargetColors)
			{
				m_colorDS.StoreTargetColor(tc, sqlTrans);
				m_tarTolDS.RemoveTarTolData(tc.ColorName, tc.ColorGroupName, sqlTrans);
				foreach (EAttributeType aType in target.GetAttributeTypes(tc))
				{
					List<TarTolData> ttd = target.GetTarTolData(tc, aType);
					// For PantoneLIVE colours, the L, a and b targets are set to 0 on the
					// TarTolData objects returned by GetTarTolData before they are written. On
					// reload, the solid and paper paths in this class see all three below 0.01 and
					// refill them from the colour data.
					if (tc.IsFromPantoneLive)
					{
						if (aType == EAttributeType.ATTRIBUTE_L || aType == EAttributeType.ATTRIBUTE_A || aType == EAttributeType.ATTRIBUTE_B)
						{
							foreach (TarTolData t in ttd)
							{
								t.Target = 0;
							}
						}
					}
					m_tarTolDS.StoreTarTolData(ttd, tc.ColorName, tc.ColorGroupName, aType, sqlTrans);
				}
			}
		}

		/// <summary>
		/// Remove specific target from database
		/// </summary>
		/// <param name="strTargetName">target name</param>
		/// <param name="strTargetLibraryName">target library name</param>
		/// <exception cref="ArgumentNullException">if argument is missing</exception>
		public void RemoveTarget(string strTargetName, string strTargetLibraryName)
		{
			// Both names are required. The removal runs as a single stored-procedure call with no
			// transaction, and the TINT patch-type code is passed as @tintCotType.
			if (strTargetName == null)
			{
				throw new ArgumentNullException("strTargetName");
			}
			if (strTargetLibraryName == null)
			{
				throw new ArgumentNullException("strTargetLibraryName");
			}

			DBDataSourceHelper.ExecuteCommand(m_Connection, 
				"sp_TemplateTargetsRemove",
				new string[] {
								 "@coName",
								 "@cogrName",
								 "@tintCotType"},
				new string[] {
								 strTargetName,
								 strTargetLibraryName,
								 ((int)ColorBar.EPatchType.TINT).ToString()});
		}

		/// <summary>
		/// Remove any target with plGUID specified from database table TemplateColors
		/// </summary>
		/// <param name="plGUID">plGUID</param>
        public void RemoveTarget(Guid plGUID, DeviceMeasurementCondition measurementCondition)
        {            
            // Deletes by palette GUID and measurement condition, both passed as strings: the GUID
            // in its default ToString form, the condition as its integer value.
            DBDataSourceHelper.ExecuteCommand(m_Connection, "sp_TemplateColorsDeleteByPLGUID", new string[] { "@coPLGUID" , "@coType" }, new string[] { plGUID.ToString() , ((int)measurementCondition).ToString() });
        }

		/// <summary>
		/// List all the ink target names
		/// </summary>
		/// <param name="strTargetLibraryName">name of target library to search within.</param>
		/// <returns>list of target names</returns>
		/// <exception cref="ArgumentNullException">if there's an argument missing</exception>
		public ArrayList ListInkTargetNames(string strTargetLibraryName)
		{
            // The ThreadSafeSql object is disposed when the block ends, including when the null
            // check throws inside it.
            using (new ThreadSafeSql())
            {
                if (strTargetLibraryName == null)
                {
                    throw new ArgumentNullException("strTargetLibraryName");
                }

                ArrayList alTags = new ArrayList();
                // Passes the library name and the SOLID patch-type code, and collects the coName
                // column as untyped values.
                SqlDataReader dr = DBDataSourceHelper.ExecuteCommandAndGetReader(
                    m_Connection,
                    "sp_ListTemplateInkTargets",
                    new string[] { "@cogrName", "@solidCoType" },
                    new string[] { strTargetLibraryName,
                                        ((int)ColorBar.EPatchType.SOLID).ToString()});

                try
                {
                    while (dr.Read())
                        alTags.Add(dr.GetValue(dr.GetOrdinal("coName")));
                }
                finally
                {
                    // Closes the reader even when Read throws, so it does not stay open on the
                    // shared connection.
                    if (dr != null)
                        dr.Close();
                }

                return alTags;
            }
		}

		/// <summary>
		/// List all target names
		/// </summary>
		/// <param name="strTargetLibraryName">name of target library to search within.</param>
		/// <returns>list of target names</returns>
		/// <exception cref="ArgumentNullException">if there's an argument missing</exception>
		public ArrayList ListTargetNames(string strTargetLibraryName)
		{
            // Same pattern as ListInkTargetNames, but it calls sp_ListTemplateTargets with the
            // TINT patch-type code as @tintCoType.
            using (new ThreadSafeSql())
            {
                if (strTargetLibraryName == null)
                {
                    throw new ArgumentNullException("strTargetLibraryName");
                }

                ArrayList alTags = new ArrayList();
                SqlDataReader dr = DBDataSourceHelper.ExecuteCommandAndGetReader(
                    m_Connection,
                    "sp_ListTemplateTargets",
                    new string[] { "@cogrName", "@tintCoType" },
                    new string[] { strTargetLibraryName,
                                        ((int)ColorBar.EPatchType.TINT).ToString()});

                try
                {
                    while (dr.Read())
                        alTags.Add(dr.GetValue(dr.GetOrdinal("coName")));
                }
                finally
                {
                    if (dr != null)
                        dr.Close();
                }

                return alTags;
            }
		}

		/// <summary>
		/// Lists all the target library names.
		/// </summary>
		/// <returns>list of target library names.</returns>
		public ArrayList ListTargetLibraryNames()
		{
			// Copies the names of every colour group from the colour data source into an
			// ArrayList. Unlike the two name listings, this call is not wrapped in ThreadSafeSql.
			ArrayList colorGroupNames = new ArrayList();
            foreach (string colorGroupName in m_colorDS.ListColorGroups().Select(m => m.Name).ToList())
            {
                colorGroupNames.Add(colorGroupName);
            }

		    return colorGroupNames;
		}
	}

}
