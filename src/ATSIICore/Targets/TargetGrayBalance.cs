/*
 * Holds the tolerance lists for a gray-balance target, keyed by the one gray-tint TargetColor it
 * wraps. Each property and Get method reads or writes the base-class indexer using that color and
 * an attribute type, so the tolerance data sits behind that indexer and this class only picks the
 * keys. The delta E attribute is fixed at construction from the chosen calculation and used for
 * reads, while writes fill all four delta E attributes. The Get methods return the first tolerance
 * whose measurement condition matches, and HasGrayBalanceTarTol can be called first to check that
 * one exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.ColorEnumerations;
using System.Runtime.Serialization;
using ATSIICore.TargetTolerance;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Gray Balance Target class.
    /// </summary>
    [DataContract]
    public class TargetGrayBalance : Target
    {
        /// <summary>
        /// Constructor for serialization use only.
        /// </summary>
        protected TargetGrayBalance()
        {
        }

        #region Ctor

        /// <summary>
        /// Required Constructor
        /// </summary>
        /// <param name="graybalanceTargetColor">TargetColor</param>
        /// <param name="eDeltaECalculation">EDeltaECalculation</param>
        internal TargetGrayBalance(TargetColor graybalanceTargetColor, EDeltaECalculation eDeltaECalculation)
        {
            // Only gray-tint colors are accepted. Null or any other patch type throws before any
            // field is set.
            if (graybalanceTargetColor == null)
                throw new ArgumentNullException("graybalanceTargetColor");
            if (graybalanceTargetColor.ColorType != ColorBar.EPatchType.GRAYTINT)
                throw new InvalidColorTypeException(
                    String.Format("TargetGrayBalance cannot be constructed with color type [{0}].",
                                  graybalanceTargetColor.ColorType));

            // Stored in a readonly field, so every later delta E read on this instance uses this
            // one attribute.
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation(eDeltaECalculation);

            // Must be set before the tolerance properties below, because their setters use it as
            // the indexer key.
            m_graybalanceColor = graybalanceTargetColor;

            //--------------------------------------------------------------
            // Initialize tolerances to an empty tolerance.
            // Otherwise the DataSource won't know that there are tolerances.
            //--------------------------------------------------------------
            GrayBalanceGrayBalanceTarTol = new List<TarTolData>() { new TarTolData() };
            // The delta E setter copies this placeholder list to all four delta E attributes, not
            // only the one chosen above.
            GrayBalanceDeltaETarTol = new List<TarTolData>() { new TarTolData() };
            GrayBalanceDensity1TarTol = new List<TarTolData>() { new TarTolData() };
            GrayBalanceDensity2TarTol = new List<TarTolData>() { new TarTolData() };
            GrayBalanceDensity3TarTol = new List<TarTolData>() { new TarTolData() };
            GrayBalanceLTarTol = new List<TarTolData> { new TarTolData() };
            GrayBalanceATarTol = new List<TarTolData> { new TarTolData() };
            GrayBalanceBTarTol = new List<TarTolData> { new TarTolData() };
            // The two G7 attributes are seeded as well, so all ten tolerance properties start with
            // one placeholder entry.
            GrayBalanceNeutralDensityTarTol = new List<TarTolData> { new TarTolData() };
            GrayBalanceDeltaEabTarTol = new List<TarTolData> { new TarTolData() };
        }

        #endregion // Ctor

        #region Properties

        /// <summary>
        /// Target Type
        /// </summary>
        public override ETargetType TargetType
        {
            get { return ETargetType.GRAY_BALANCE; }
        }

        /// <summary>
        /// TargetColor
        /// </summary>
        public override TargetColor TargetColor
        {
            // The setter only replaces the key field, so later property reads look up tolerances
            // under the new color.
            get { return m_graybalanceColor; }
            set { m_graybalanceColor = value; }
        }

        /// <summary>
        /// Gray Balance Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceGrayBalanceTarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE] = value; }
        }

        /// <summary>
        /// Gray Balance L* Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceLTarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_L]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_L] = value; }
        }

        /// <summary>
        /// Gray Balance a* Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceATarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_A]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_A] = value; }
        }

        /// <summary>
        /// Gray Balance b* Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceBTarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_B]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_B] = value; }
        }

        /// <summary>
        /// Gray Balance dE Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceDeltaETarTol
        {
            // Reads use the attribute picked in the constructor. Writes assign the same list to
            // the CIE2000, CIE94, CMC and Lab delta E attributes regardless of that choice.
            get { return this[m_graybalanceColor, m_deltaEAttType]; }
            set
            {
                this[m_graybalanceColor, EAttributeType.ATTRIBUTE_DELTAE_CIE2000] = value;
                this[m_graybalanceColor, EAttributeType.ATTRIBUTE_DELTAE_CIE94] = value;
                this[m_graybalanceColor, EAttributeType.ATTRIBUTE_DELTAE_CMC] = value;
                this[m_graybalanceColor, EAttributeType.ATTRIBUTE_DELTAE_LAB] = value;
            }
        }

        /// <summary>
        /// Gray Balance D1 Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceDensity1TarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1] = value; }
        }

        /// <summary>
        /// Accepts any attribute type, not only the gray-balance ones, and uses the wrapped color
        /// as the key.
        /// </summary>
        public bool HasGrayBalanceTarTol(EAttributeType attributeType, DeviceMeasurementCondition measurementCondition)
        {
            try {
                // Any exception thrown by the lookup is turned into false instead of propagating.
                // An empty list or no matching condition also gives false.
                return this[m_graybalanceColor, attributeType].Any(tt => tt.MeasurementCondition == measurementCondition);
            } catch {
                return false;
            }
        }

        public TarTolData GetGrayBalanceDensity1TarTol(DeviceMeasurementCondition measurementCondition)
        {
            // First throws InvalidOperationException when no entry has a matching measurement
            // condition. Callers that cannot be sure one exists should check HasGrayBalanceTarTol
            // first.
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_1].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceDensity2TarTol(DeviceMeasurementCondition measurementCondition)
        {
            // Same lookup as density 1, but against the second density attribute, so the same
            // missing-entry exception applies.
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceDensity3TarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceTarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceLTarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_L].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceATarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_A].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceBTarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_B].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceTarTolDeltaE(DeviceMeasurementCondition measurementCondition)
        {
            // Uses the constructor-chosen delta E attribute, the same key the
            // GrayBalanceDeltaETarTol getter reads.
            return this[m_graybalanceColor, m_deltaEAttType].First(tt => tt.MeasurementCondition == measurementCondition);
        }
        public TarTolData GetGrayBalanceNeutralDensityTarTol(DeviceMeasurementCondition measurementCondition)
        {
            // Reads the G7 neutral density attribute, the same key as
            // GrayBalanceNeutralDensityTarTol.
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY].First(tt => tt.MeasurementCondition == measurementCondition);
        }

        public TarTolData GetGrayBalanceDeltaEABTarTol(DeviceMeasurementCondition measurementCondition)
        {
            // Reads the G7 delta E ab attribute, which is separate from the four attributes the
            // delta E setter writes.
            return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_G7_DELTAE_AB].First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gray Balance D2 Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceDensity2TarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_2] = value; }
        }

        /// <summary>
        /// Gray Balance D3 Target Tolerance
        /// </summary>
        public List<TarTolData> GrayBalanceDensity3TarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_GRAY_BALANCE_DENSITY_3] = value; }
        }

        public List<TarTolData> GrayBalanceNeutralDensityTarTol
        {
            // Exposes the G7 neutral density list that GetGrayBalanceNeutralDensityTarTol
            // searches.
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_G7_NEUTRAL_DENSITY] = value; }
        }

        public List<TarTolData> GrayBalanceDeltaEabTarTol
        {
            get { return this[m_graybalanceColor, EAttributeType.ATTRIBUTE_G7_DELTAE_AB]; }
            set { this[m_graybalanceColor, EAttributeType.ATTRIBUTE_G7_DELTAE_AB] = value; }
        }
        #endregion // Properties

        #region Variables

        /// <summary>
        /// Serialized so that a deserialized instance keeps its indexer key. The protected
        /// parameterless constructor skips the null and patch-type checks.
        /// </summary>
        [DataMember]
        private TargetColor m_graybalanceColor;

        /// <summary>
        /// Serialized with the color. Being readonly, it is set only by the constructor or during
        /// deserialization.
        /// </summary>
        [DataMember]
        private readonly EAttributeType m_deltaEAttType;
        #endregion // Variables
    }
}
