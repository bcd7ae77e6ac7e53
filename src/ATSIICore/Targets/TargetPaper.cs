using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ATSIICore.TargetTolerance;
using ColorBar;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets {
    /// <summary>
    /// Target for paper color.
    /// </summary>
    [DataContract]
    public class TargetPaper : Target {
        /// <summary>
        /// The color is the first key of every lookup below.
        /// </summary>
        [DataMember]
        private TargetColor m_paperColor;
        [DataMember]
        private EAttributeType m_deltaEAttType;

        /// <summary>
        /// This sets neither field. TargetColor must be assigned before the attribute properties
        /// are used, because they key on it.
        /// </summary>
        protected TargetPaper()
            : base() {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="paperTargetColor">should be of <seealso cref="TargetColor"/>TYPE_PAPER</param>
        /// <param name="eDeltaECalculation">Set the type of DeltaE calculation used on the targets for this Paper target.</param>
        internal TargetPaper(TargetColor paperTargetColor, EDeltaECalculation eDeltaECalculation) {
            if (paperTargetColor == null) {
                throw new ArgumentNullException("paperTargetColor");
            }

            // Only PAPER patches are accepted. Any other type throws before any field is set.
            if (paperTargetColor.ColorType != ColorBar.EPatchType.PAPER) {
                throw new InvalidColorTypeException(String.Format("TargetPaper cannot be constructed with color type [{0}].", paperTargetColor.ColorType));
            }

            // The color and the DeltaE type must be set before the property setters below, which
            // key on them.
            m_paperColor = paperTargetColor;
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation(eDeltaECalculation);

            // Each attribute starts with one default entry. The getters find it only for a
            // condition equal to that entry's MeasurementCondition.
            PaperDensityTarTol = new List<TarTolData>() { new TarTolData() };    //default
            PaperBrightnessTarTol = new List<TarTolData>() { new TarTolData() }; //default
            // The DeltaE setter also stores this list under all four DeltaE attribute types.
            PaperDeltaETarTol = new List<TarTolData>() { new TarTolData() };    //default
            PaperLTarTol = new List<TarTolData>() { new TarTolData() };    //default
            PaperATarTol = new List<TarTolData>() { new TarTolData() };    //default
            PaperBTarTol = new List<TarTolData>() { new TarTolData() };    //default
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="paperTargetColor">should be of <seealso cref="TargetColor"/>TYPE_PAPER</param>
        /// <param name="eDeltaECalculation">Set the type of DeltaE calculation used on the targets for this Paper target.</param>
        /// <param name="measConds">list of measurement conditions</param>
        internal TargetPaper(TargetColor paperTargetColor, EDeltaECalculation eDeltaECalculation, IList<DeviceMeasurementCondition> measConds) {
            if (paperTargetColor == null) {
                throw new ArgumentNullException("paperTargetColor");
            }

            if (paperTargetColor.ColorType != ColorBar.EPatchType.PAPER) {
                throw new InvalidColorTypeException(String.Format("TargetPaper cannot be constructed with color type [{0}].", paperTargetColor.ColorType));
            }

            m_paperColor = paperTargetColor;
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation(eDeltaECalculation);

            // Each attribute gets one zeroed entry per measurement condition. For example, with
            // two conditions each of the six attributes holds two entries, twelve in all.
            PaperDensityTarTol = CreateEmptyTarTolDatasFor(measConds);
            PaperBrightnessTarTol = CreateEmptyTarTolDatasFor(measConds);
            PaperDeltaETarTol = CreateEmptyTarTolDatasFor(measConds);
            PaperLTarTol = CreateEmptyTarTolDatasFor(measConds);
            PaperATarTol = CreateEmptyTarTolDatasFor(measConds);
            PaperBTarTol = CreateEmptyTarTolDatasFor(measConds);
        }

        /// <summary>
        /// Create empty tarTolDatas - one for each
        /// measurement condition in the list of measurement conditions
        /// provided
        /// </summary>
        /// <param name="measConds">list of measurement conditions</param>
        private List<TarTolData> CreateEmptyTarTolDatasFor(IList<DeviceMeasurementCondition> measConds) {
            // A null measConds throws ArgumentNullException from Select. An empty list yields
            // empty lists, so every getter throws until entries are added. Duplicate conditions
            // give duplicate entries, and the getters return the earliest.
            return measConds.Select(measCond => new TarTolData(0, 0, 0, measCond)).ToList();
        }

        /// <summary>
        /// Constructor from an existing hash table of targets and tolerances.
        /// </summary>
        /// <param name="attributeType">Attribute type for the returning target.</param>
        /// <param name="hashTable">Hash table of target and tolerance.</param>
        /// <param name="targetColor">Target color to create new target.</param>
        public TargetPaper(EAttributeType attributeType, System.Collections.Hashtable hashTable, TargetColor targetColor) {
            // The given table becomes the backing store as is, without a copy. Changes made
            // through this target are seen by anyone else holding the same table. Unlike the other
            // constructors, this one checks neither null nor color type, and the DeltaE type is
            // taken straight from attributeType.
            m_deltaEAttType = attributeType;
            m_hashtable = hashTable;
            m_paperColor = targetColor;
        }

        public override ETargetType TargetType {
            get {
                return ETargetType.PAPER;
            }
        }

        public override TargetColor TargetColor {
            get {
                return m_paperColor;
            }
            // Reassigning the color re-keys every accessor. Entries stored under the previous
            // color are no longer reached through this target's properties.
            set {
                m_paperColor = value;
            }
        }

        /// <summary>
        /// Paper L targets and tolerances
        /// </summary>
        public List<TarTolData> PaperLTarTol {
            get {
                return this[m_paperColor, EAttributeType.ATTRIBUTE_L];
            }

            set {
                this[m_paperColor, EAttributeType.ATTRIBUTE_L] = value;
            }
        }

        /// <summary>
        /// Paper A targets and tolerances
        /// </summary>
        public List<TarTolData> PaperATarTol {
            get {
                return this[m_paperColor, EAttributeType.ATTRIBUTE_A];
            }

            set {
                this[m_paperColor, EAttributeType.ATTRIBUTE_A] = value;
            }
        }

        /// <summary>
        /// Paper B targets and tolerances
        /// </summary>
        public List<TarTolData> PaperBTarTol {
            get {
                return this[m_paperColor, EAttributeType.ATTRIBUTE_B];
            }

            set {
                this[m_paperColor, EAttributeType.ATTRIBUTE_B] = value;
            }
        }

        /// <summary>
        /// Paper DeltaE targets and tolerances
        /// </summary>
        public List<TarTolData> PaperDeltaETarTol {
            get {
                return this[m_paperColor, m_deltaEAttType];
            }

            set {
                this[m_paperColor, m_deltaEAttType] = value;
                // The same value is written under every DeltaE type as well. A lookup under any of
                // them returns what was set here, whichever type m_deltaEAttType names.
                this[m_paperColor, EAttributeType.ATTRIBUTE_DELTAE_CIE2000] = value;
                this[m_paperColor, EAttributeType.ATTRIBUTE_DELTAE_CIE94] = value;
                this[m_paperColor, EAttributeType.ATTRIBUTE_DELTAE_CMC] = value;
                this[m_paperColor, EAttributeType.ATTRIBUTE_DELTAE_LAB] = value;
            }
        }

        /// <summary>
        /// Return the paper deltaE target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetPaperTarTolDeltaE(DeviceMeasurementCondition measurementCondition) {
            // First throws InvalidOperationException when no entry matches. If several entries
            // share the condition, the earliest one wins, and the same holds for the getters
            // below.
            return this[m_paperColor, m_deltaEAttType].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Paper density targets and tolerances
        /// </summary>
        public List<TarTolData> PaperDensityTarTol {
            get {
                return this[m_paperColor, EAttributeType.ATTRIBUTE_DENSITY];
            }

            set {
                this[m_paperColor, EAttributeType.ATTRIBUTE_DENSITY] = value;
            }
        }

        /// <summary>
        /// Check if there is an <c>EAttributeType.ATTRIBUTE_</c> tolerance object for the
        /// measurement condition <c>measurementCondition</c>.
        /// </summary>
        /// <param name="attributeDensity">attribute to get tolerances for</param>
        /// <param name="measurementCondition">measurementCondition to get tolerances for</param>
        public bool HasPaperTarTol(EAttributeType attributeDensity, DeviceMeasurementCondition measurementCondition) {
            try {
                // Any exception from the lookup or the scan is reported as false, so this method
                // never throws.
                return this[m_paperColor, attributeDensity].Any((tt) => tt.MeasurementCondition == measurementCondition);
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Return the paper density target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetPaperDensityTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_paperColor, EAttributeType.ATTRIBUTE_DENSITY].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the paper brightness target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetPaperBrightnessTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_paperColor, EAttributeType.ATTRIBUTE_BRIGHTNESS].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the paper L target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetPaperLTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_paperColor, EAttributeType.ATTRIBUTE_L].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the paper A target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetPaperATarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_paperColor, EAttributeType.ATTRIBUTE_A].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Return the paper B target and tolerance for the the specified device measurement condition.
        /// </summary>
        /// <exception cref="InvalidOperationException">if tolerance does not exist for this measurement condition</exception>
        public TarTolData GetPaperBTarTol(DeviceMeasurementCondition measurementCondition) {
            return this[m_paperColor, EAttributeType.ATTRIBUTE_B].First<TarTolData>((tt) => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Paper brightness targets and tolerances
        /// </summary>
        public List<TarTolData> PaperBrightnessTarTol {
            get {
                return this[m_paperColor, EAttributeType.ATTRIBUTE_BRIGHTNESS];
            }

            set {
                this[m_paperColor, EAttributeType.ATTRIBUTE_BRIGHTNESS] = value;
            }
        }
    }
}
