/*
 * Builds target objects for ink, paper, two-colour overprint, three-colour overprint and gray
 * balance, and fills each with default target/tolerance lists read from the injected defaults data
 * source. Each Create method follows the same path. It reads the default delta E calculation, has
 * a static Target factory build the object, collects the colorimetric measurement conditions of
 * the colour's data, and then asks the data source for one list per attribute and patch type. The
 * delta E attribute type is not fixed; it is derived from the configured calculation. Apart from
 * the two constructor-injected collaborators, no state is kept, so the methods can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ATSIICore.DefaultSettings;
using ATSIICore.TargetTolerance;
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Methods are virtual, so a subclass can replace how any kind of default target is filled.
    /// </summary>
    public class DefaultTargetFactory
    {
        /// <summary>
        /// Supplies default tints, the delta E calculation and every tolerance list this class
        /// assigns.
        /// </summary>
        private readonly IDefaultSettingsDataSource m_defaultDS;
        /// <summary>
        /// Passed into new ink targets and also consulted per tint to decide whether a print
        /// contrast tolerance is loaded.
        /// </summary>
        private readonly IValidPrintContrast m_validPrintContrast;

        /// <summary>
        /// Both dependencies are checked here, so later methods can use them without null checks.
        /// </summary>
        public DefaultTargetFactory( IDefaultSettingsDataSource defaultSettingsDS, IValidPrintContrast validPrintContrast )
        {
            if( defaultSettingsDS == null )
            {
                throw new ArgumentNullException( "defaultSettingsDS" );
            }

            if( validPrintContrast == null ) 
            {
                throw new ArgumentNullException( "validPrintContrast" );
            }

            m_defaultDS = defaultSettingsDS;
            m_validPrintContrast = validPrintContrast;
        }

        /// <summary>
        /// Loads seven solid lists plus up to five lists per tint. For example, tints {25, 50, 75}
        /// with only 50 valid for print contrast give 3×4+1 = 13 tint loads and 20 loads in all. An
        /// empty tint array skips the loop and sets only the solid lists.
        /// </summary>
        public virtual TargetInk CreateDefaultTargetInk( TargetColor solidColor )
        {
            // Conditions are taken from the solid colour's own data before the target exists, one
            // entry per ColorData in list order; a null solidColor fails here.
            List<DeviceMeasurementCondition> measConds = 
                solidColor.ColorDataList.Select( colorData => 
                    colorData.ColorimetricMeasurementCondition ).ToList();

            // The same tint array drives both the TargetInk construction and the per-tint loop, so
            // every tint set below was passed to the constructor.
            int[] tints = m_defaultDS.LoadDefaultTintPercents();
            EDeltaECalculation deltaECalculation = m_defaultDS.DefaultDeltaECalculation;

            TargetInk target = Target.CreateTargetInk( solidColor, tints, deltaECalculation, m_validPrintContrast );

            // Each attribute is requested separately for each tint, with the same TINT patch type
            // and measurement conditions for all of them.
            foreach( int tint in tints )
            {
                target.SetTintDensityTarTol( tint, m_defaultDS.LoadDefaultTargetToleranceList(
                    EAttributeType.ATTRIBUTE_DENSITY, ColorBar.EPatchType.TINT, measConds ) );
                target.SetTintDotGainTarTol( tint, m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_DOT_GAIN, ColorBar.EPatchType.TINT, measConds ) );
                target.SetTintCTVTarTol( tint, m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_CTV, ColorBar.EPatchType.TINT, measConds ) );
                // Print contrast is loaded only for tints the validator accepts; other tints get
                // no print contrast list from this method.
                if( m_validPrintContrast.IsValidPrintContrast( tint ) )
                {
                    target.SetTintPrintContrastTarTol( tint, m_defaultDS.LoadDefaultTargetToleranceList( 
                        EAttributeType.ATTRIBUTE_PRINT_CONTRAST, ColorBar.EPatchType.TINT, measConds ) );
                }
                // The G7 neutral tint density list is set for every tint, whatever the print
                // contrast check returns.
                target.SetTintNeutralDensityTarTol( tint, m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY, ColorBar.EPatchType.TINT, measConds ) );
            }

            // Solid properties are assigned after the tint loop, all with the SOLID patch type and
            // the same conditions.
            target.SolidDensityTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_DENSITY, ColorBar.EPatchType.SOLID, measConds );
            target.SolidHueErrorTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_HUE_ERROR, ColorBar.EPatchType.SOLID, measConds );
            target.SolidGraynessTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_GRAYNESS, ColorBar.EPatchType.SOLID, measConds );
            // The attribute type comes from the delta E calculation read above, so the lookup key
            // follows whichever delta E formula is configured.
            target.SolidDeltaETarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                AttributeTracker.GetAttributeTypeForDeltaECalculation( deltaECalculation ), ColorBar.EPatchType.SOLID, measConds );
            target.SolidLTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_L, ColorBar.EPatchType.SOLID, measConds );
            target.SolidATarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_A, ColorBar.EPatchType.SOLID, measConds );
            target.SolidBTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_B, ColorBar.EPatchType.SOLID, measConds );

            return target;
        }

        /// <summary>
        /// Unlike the ink path, only the delta E calculation is read from defaults; paper has no
        /// tint handling.
        /// </summary>
        public virtual TargetPaper CreateDefaultTargetPaper( TargetColor paperColor )
        {
            EDeltaECalculation deltaECalculation = m_defaultDS.DefaultDeltaECalculation;

            TargetPaper target = Target.CreateTargetPaper( paperColor, deltaECalculation );

            // Conditions are read back from the constructed target's colour rather than from the
            // parameter.
            List<DeviceMeasurementCondition> measConds =
                target.TargetColor.ColorDataList.Select( colorData =>
                    colorData.ColorimetricMeasurementCondition ).ToList();

            // All six paper lists use the PAPER patch type; the delta E entry again depends on the
            // configured calculation.
            target.PaperDensityTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_DENSITY, ColorBar.EPatchType.PAPER, measConds );
            target.PaperBrightnessTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_BRIGHTNESS, ColorBar.EPatchType.PAPER, measConds );
            target.PaperDeltaETarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                AttributeTracker.GetAttributeTypeForDeltaECalculation( deltaECalculation ), ColorBar.EPatchType.PAPER, measConds );
            target.PaperLTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_L, ColorBar.EPatchType.PAPER, measConds );
            target.PaperATarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_A, ColorBar.EPatchType.PAPER, measConds );
            target.PaperBTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_B, ColorBar.EPatchType.PAPER, measConds );

            return target;
        }

        /// <summary>
        /// Sets eight overprint lists, including trapping, all under the OVERPRINT patch type.
        /// </summary>
        public virtual TargetOverprint CreateDefaultTargetOverprint( TargetColor overprintColor )
        {
            EDeltaECalculation deltaECalculation = m_defaultDS.DefaultDeltaECalculation;

            TargetOverprint target = Target.CreateTargetOverprint( overprintColor, deltaECalculation );

            // Only Color1's data supplies the measurement conditions for every overprint lookup.
            List<DeviceMeasurementCondition> measConds =
                target.TargetColor.Color1.ColorDataList.Select( colorData =>
                    colorData.ColorimetricMeasurementCondition ).ToList();

            target.OverprintDensityTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_DENSITY, ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintHueErrorTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_HUE_ERROR, ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintGraynessTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_GRAYNESS, ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintTrapTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_TRAPPING, ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintDeltaETarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                AttributeTracker.GetAttributeTypeForDeltaECalculation( deltaECalculation ), ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintLTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_L, ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintATarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_A, ColorBar.EPatchType.OVERPRINT, measConds );
            target.OverprintBTarTol = m_defaultDS.LoadDefaultTargetToleranceList( 
                EAttributeType.ATTRIBUTE_B, ColorBar.EPatchType.OVERPRINT, measConds );

            return target;
        }

        /// <summary>
        /// Conditions come from Color1 of the constructed target, as in the two-colour overprint
        /// path.
        /// </summary>
        public virtual Target3ColorOverprint CreateDefaultTarget3ColorOverprint( TargetColor overprintColor )
        {
            EDeltaECalculation deltaECalculation = m_defaultDS.DefaultDeltaECalculation;

            Target3ColorOverprint target = 
                Target.CreateTarget3ColorOverprint( overprintColor, deltaECalculation );

            List<DeviceMeasurementCondition> measConds =
                target.TargetColor.Color1.ColorDataList.Select( colorData =>
                    colorData.ColorimetricMeasurementCondition ).ToList();

            // Density, hue error, grayness and delta E are looked up under the GRAYSOLID patch
            // type.
            target.ThreeColorOverprintDensityTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_DENSITY, ColorBar.EPatchType.GRAYSOLID, measConds );
            target.ThreeColorOverprintHueErrorTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_HUE_ERROR, ColorBar.EPatchType.GRAYSOLID, measConds );
            target.ThreeColorOverprintGraynessTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_GRAYNESS, ColorBar.EPatchType.GRAYSOLID, measConds );
            target.ThreeColorOverprintDeltaETarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    AttributeTracker.GetAttributeTypeForDeltaECalculation( deltaECalculation ),
                    ColorBar.EPatchType.GRAYSOLID, measConds );
            // The L, a and b lookups use the OVERPRINT patch type, the same attribute and
            // patch-type keys that CreateDefaultTargetOverprint uses for its L, a and b lists.
            target.ThreeColorOverprintLTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_L, ColorBar.EPatchType.OVERPRINT, measConds );
            target.ThreeColorOverprintATarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_A, ColorBar.EPatchType.OVERPRINT, measConds );
            target.ThreeColorOverprintBTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_B, ColorBar.EPatchType.OVERPRINT, measConds );

            return target;
        }

        /// <summary>
        /// Fills ten gray balance lists, all under the GRAYTINT patch type, using Color1's
        /// measurement conditions.
        /// </summary>
        public virtual TargetGrayBalance CreateDefaultTargetGrayBalance( TargetColor graybalanceColor )
        {
            EDeltaECalculation deltaECalculation = m_defaultDS.DefaultDeltaECalculation;

            TargetGrayBalance target = Target.CreateTargetGrayBalance( graybalanceColor, deltaECalculation );

            List<DeviceMeasurementCondition> measConds =
                target.TargetColor.Color1.ColorDataList.Select( colorData =>
                    colorData.ColorimetricMeasurementCondition ).ToList();

            // Three separately keyed density attributes, numbered 1 to 3, each get their own
            // default list.
            target.GrayBalanceDensity1TarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceDensity2TarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceDensity3TarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceGrayBalanceTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_GRAY_BALANCE, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceDeltaETarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    AttributeTracker.GetAttributeTypeForDeltaECalculation( deltaECalculation ), ColorBar.EPatchType.GRAYTINT, measConds );
            // G7 neutral density and G7 delta E ab are loaded alongside the configurable delta E
            // list set just above.
            target.GrayBalanceNeutralDensityTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceDeltaEabTarTol = 
                m_defaultDS.LoadDefaultTargetToleranceList( 
                    EAttributeType.ATTRIBUTE_G7_DELTAE_AB, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceLTarTol =
                m_defaultDS.LoadDefaultTargetToleranceList(
                    EAttributeType.ATTRIBUTE_L, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceATarTol =
                m_defaultDS.LoadDefaultTargetToleranceList(
                    EAttributeType.ATTRIBUTE_A, ColorBar.EPatchType.GRAYTINT, measConds );
            target.GrayBalanceBTarTol =
                m_defaultDS.LoadDefaultTargetToleranceList(
                    EAttributeType.ATTRIBUTE_B, ColorBar.EPatchType.GRAYTINT, measConds );

            return target;
        }
    }
}
