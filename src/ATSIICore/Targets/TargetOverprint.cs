using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ATSIICore.TargetTolerance;
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets {
    /// <summary>
    /// Target for overprint color.
    /// </summary>
    [DataContract]
    public class TargetOverprint : Target {
        /// <summary>
        /// The color is the first key of every lookup below. Each attribute property and getter
        /// reads and writes the entry stored under this color.
        /// </summary>
        [DataMember]
        private TargetColor m_overprintColor;
        /// <summary>
        /// This is set once, from EDeltaECalculation, in the public constructor. The DeltaE
        /// property getter and GetOverprintTarTolDeltaE read only the entry stored under this
        /// attribute type.
        /// </summary>
        [DataMember]
        private EAttributeType m_deltaEAttType;

        /// <summary>
        /// This sets neither field. TargetColor must be assigned before the attribute properties
        /// are used, because they key on it.
        /// </summary>
        protected TargetOverprint()
            : base() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="overprintTargetColor">should be of <seealso cref="TargetColor"/>TYPE_OVERPRINT</param>
        /// <param name="eDeltaECalculation">Set the type of DeltaE calculation used on the targets for this Overprint target.</param>
        public TargetOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation) {
            if (overprintTargetColor == null) {
                throw new ArgumentNullException("overprintTargetColor");
            }

            // Only OVERPRINT patches are accepted. Any other type throws before any field is set.
            if (overprintTargetColor.ColorType != ColorBar.EPatchType.OVERPRINT) {
                throw new InvalidColorTypeException(String.Format("TargetOverprint cannot be constructed with color type [{0}].", overprintTargetColor.ColorType));
            }

            // Both fields must be set before the property setters below run. Those setters key on
            // m_overprintColor, and the DeltaE setter also keys on m_deltaEAttType.
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation(eDeltaECalculation);

            m_overprintColor = overprintTargetColor;
            // Each attribute starts with one default entry. The getters match on
            // MeasurementCondition, so they find this entry only for a condition equal to the
            // default entry's.
            OverprintDensityTarTol = new List<TarTolData>() { new TarTolData() };
            OverprintHueErrorTarTol = new List<TarTolData>() { new TarTolData() };
            OverprintGraynessTarTol = new List<TarTolData>() { new TarTolData() };
            OverprintTrapTarTol = new List<TarTolData>() { new TarTolData() };
            // The DeltaE setter also stores this list under all four DeltaE attribute types.
            OverprintDeltaETarTol = new List<TarTolData>() { new TarTolData() };
            OverprintLTarTol = new List<TarTolData>() { new TarTolData() };
            OverprintATarTol = new List<TarTolData>() { new TarTolData() };
            OverprintBTarTol = new List<TarTolData>() { new TarTolData() };
        }

        public override ETargetType TargetType {
            get {
                return ETargetType.TWO_COLOR_OVERPRINT;
            }
        }

        public override TargetColor TargetColor {
            get {
                return m_overprintColor;
            }
            // Reassigning the color re-keys every accessor. Entries stored under the previous
            // color are no longer reached through this target's properties.
            set {
                m_overprintColor = value;
            }
        }

        /// <summary>
        /// Overprint density targets and tolerances.
        /// </summary>
        public List<TarTolData> OverprintDensityTarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_DENSITY];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DENSITY] = value;
            }
        }

        /// <summary>
        /// Overprint L targets and tolerances.
        /// </summary>
        public List<TarTolData> OverprintLTarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_L];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_L] = value;
            }
        }

        /// <summary>
        /// Overprint A targets and tolerances.
        /// </summary>
        public List<TarTolData> OverprintATarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_A];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_A] = value;
            }
        }

        /// <summary>
        /// Overprint B targets and tolerances.
        /// </summary>
        public List<TarTolData> OverprintBTarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_B];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_B] = value;
            }
        }


        /// <summary>
        /// Overprint hue error targets and tolerances.
        /// </summary>
        public List<TarTolData> OverprintHueErrorTarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_HUE_ERROR];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_HUE_ERROR] = value;
            }
        }

        /// <summary>
        /// Check if there is an <c>EAttributeType.ATTRIBUTE_</c> tolerance object for the
        /// measurement condition <c>measurementCondition</c>.
        /// </summary>
        /// <param name="attributeType">Attribute to get the tolerance for</param>
        /// <param name="measurementCondition">set to check</param>
        public bool HasOverprintTarTol(EAttributeType attributeType, DeviceMeasurementCondition measurementCondition) {
            // Any exception from the lookup or the scan is reported as false, so this method never
            // throws.
            try {
                return this[m_overprintColor, attributeType].Any((tt) => tt.MeasurementCondition == measurementCondition);
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Return the tolerance for density for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintDensityTarTol(DeviceMeasurementCondition measurementCondition) {
            // First throws InvalidOperationException when no entry matches. If several entries
            // share the condition, the earliest one wins, and the same holds for every getter
            // below.
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_DENSITY].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the tolerance for overprint hue error for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintHueErrorTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_HUE_ERROR].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the tolerance for trapping color for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintTrappingTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_TRAPPING].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the tolerance for overprint grayness color for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintGraynessTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_GRAYNESS].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the overprint L tolerance for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintLTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_L].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the overprint A tolerance for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintATarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_A].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the overprint B tolerance for the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintBTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_B].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the DeltaE target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetOverprintTarTolDeltaE(DeviceMeasurementCondition measurementCondition) {
            // This reads only the attribute type chosen at construction, not the other DeltaE
            // types.
            return this[m_overprintColor, m_deltaEAttType].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Grayness targets and tolerances
        /// </summary>
        public List<TarTolData> OverprintGraynessTarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_GRAYNESS];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_GRAYNESS] = value;
            }
        }

        /// <summary>
        /// Trap targets and tolerances
        /// </summary>
        public List<TarTolData> OverprintTrapTarTol {
            get {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_TRAPPING];
            }

            set {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_TRAPPING] = value;
            }
        }

        /// <summary>
        /// DeltaE targets and tolerances
        /// </summary>
        public List<TarTolData> OverprintDeltaETarTol {
            get {
                return this[m_overprintColor, m_deltaEAttType];
            }

            set {
                this[m_overprintColor, m_deltaEAttType] = value;
                // The same value is written under every DeltaE type as well. A lookup under any of
                // them returns what was set here, whichever type m_deltaEAttType names.
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_CIE2000] = value;
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_CIE94] = value;
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_CMC] = value;
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_LAB] = value;
            }
        }

    }
}
