/*
 * Holds the target and tolerance data for one ink: a solid color plus a set of tint colors keyed
 * by whole-number tint percentage, each built from the solid with TargetColor.CreateTint. All
 * per-attribute lists are read and written through the inherited indexer keyed by a TargetColor
 * and an EAttributeType, so the solid and every tint act as separate keys into the same store. The
 * validating constructors build the tint table first and then call FillWithEmptyData, which seeds
 * placeholder lists and needs that table to be complete. Tint accessors check the percentage
 * against the table before indexing, and the Has methods turn any failure into false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ATSIICore.TargetTolerance;
using ATSIICore.Util;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// An ink target: one solid color plus its tints, each with its own per-attribute lists of
    /// TarTolData.
    /// </summary>
    [DataContract(Name= "TargetInk")]
    public class TargetInk : Target
    {
        /// <summary>
        /// The solid color; it is the key for every Solid... property and the source of the
        /// properties copied into each tint.
        /// </summary>
        [DataMember]
        private TargetColor m_solidColor;
        /// <summary>
        /// Maps a boxed int tint percentage to the TargetColor created for it; its keys decide
        /// which percentages the tint accessors accept.
        /// </summary>
        [DataMember]
        private Hashtable m_tintHash;
        /// <summary>
        /// The delta E attribute type chosen at construction; solid delta E reads use only this
        /// type, while the setter writes all four.
        /// </summary>
        [DataMember]
        private EAttributeType m_deltaEAttType;
        /// <summary>
        /// Decides, per tint percentage, whether a print contrast list may be stored for that tint.
        /// </summary>
        [DataMember]
        private IValidPrintContrast m_validPrintContrast;

        /// <summary>
        /// Sets no fields, so the tint table, the solid color and the placeholder lists stay absent
        /// until assigned.
        /// </summary>
        protected TargetInk()
        {
        }

        internal TargetInk( TargetColor solidTargetColor
                            , int[] arrTints
                            , EDeltaECalculation eDeltaECalculation
                            , IValidPrintContrast validPrintContrast
                            )
        {
            // The solid must exist and be of SOLID patch type because each tint is derived from
            // its properties.
            if( solidTargetColor == null )
            {
                throw new ArgumentNullException( "solidTargetColor" );
            }
            if( solidTargetColor.ColorType != ColorBar.EPatchType.SOLID )
            {
                throw new InvalidColorTypeException( String.Format( "ColorType must be SOLID but was [{0}].", solidTargetColor.ColorType ) );
            }
            if( arrTints == null )
            {
                throw new ArgumentNullException( "arrTints" );
            }
            if( validPrintContrast == null )
            {
                throw new ArgumentNullException( "validPrintContrast" );
            }

            m_solidColor = solidTargetColor;
            // Converts the calculation choice into the attribute type that SolidDeltaETarTol and
            // GetSolidTarTolDeltaE later read.
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation( eDeltaECalculation );
            m_validPrintContrast = validPrintContrast;

            m_tintHash = new Hashtable();
            // Hashtable.Add throws ArgumentException on a repeated key, so an array such as {25,
            // 50, 25} fails on the second 25; an empty array yields an ink with no tints.
            foreach( int tint in arrTints )
            {
                m_tintHash.Add(
                    tint,
                    TargetColor.CreateTint(
                        m_solidColor.ColorName,
                        m_solidColor.ColorGroup,
                        m_solidColor.PLVersion,
                        m_solidColor.PLGUID,
                        m_solidColor.ColorDataList,
                        tint,
                        m_solidColor.DensityResponse,
                        m_solidColor.StandardType ) );
            }

            // Must run after the tint table is filled, because it enumerates the table's keys and
            // each Set call checks the percentage against it.
            FillWithEmptyData();
        }

        /// <summary>
        /// Same validation and tint setup as the constructor above, but the placeholder lists hold
        /// one entry per measurement condition instead of a single default entry.
        /// </summary>
        internal TargetInk( TargetColor solidTargetColor
                            , int[] arrTints
                            , EDeltaECalculation eDeltaECalculation
                            , IValidPrintContrast validPrintContrast
                            , IList<DeviceMeasurementCondition> measConds )
        {
            if( solidTargetColor == null )
            {
                throw new ArgumentNullException( "solidTargetColor" );
            }
            if( solidTargetColor.ColorType != ColorBar.EPatchType.SOLID )
            {
                throw new InvalidColorTypeException( String.Format( "ColorType must be SOLID but was [{0}].", solidTargetColor.ColorType ) );
            }
            if( arrTints == null )
            {
                throw new ArgumentNullException( "arrTints" );
            }
            if( validPrintContrast == null )
            {
                throw new ArgumentNullException( "validPrintContrast" );
            }

            m_solidColor = solidTargetColor;
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation( eDeltaECalculation );
            m_validPrintContrast = validPrintContrast;

            m_tintHash = new Hashtable();
            foreach( int tint in arrTints )
            {
                m_tintHash.Add(
                    tint,
                    TargetColor.CreateTint(
                        m_solidColor.ColorName,
                        m_solidColor.ColorGroup,
                        m_solidColor.PLVersion,
                        m_solidColor.PLGUID,
                        m_solidColor.ColorDataList,
                        tint,
                        m_solidColor.DensityResponse,
                        m_solidColor.StandardType ) );
            }

            // Seeds one zeroed entry per condition in measConds; a null list makes the Select
            // inside CreateEmptyTarTolDatasFor throw.
            FillWithEmptyData( measConds );
        }

        /// <summary>
        /// Assigns the given objects directly, with no null or SOLID checks and no placeholder
        /// filling, so lists exist only if the passed tables already hold them; it also sets the
        /// inherited m_hashtable.
        /// </summary>
        public TargetInk(EAttributeType deltaEAttType, Hashtable hashtable, TargetColor targetColor, Hashtable tintHash, IValidPrintContrast validPrintContrast)
        {
            m_deltaEAttType = deltaEAttType;
            m_hashtable = hashtable;
            m_solidColor = targetColor;
            m_tintHash = tintHash;
            m_validPrintContrast = validPrintContrast;
        }

        /// <summary>
        /// Gives the solid and each tint one-element lists holding a default TarTolData, so later
        /// reads find a list for each seeded attribute. Grayness and hue error are seeded only for
        /// the solid, neutral density for neither, and print contrast only for tints that
        /// m_validPrintContrast accepts.
        /// </summary>
        private void FillWithEmptyData()
        {
            SolidDensityTarTol = new List<TarTolData>() { new TarTolData() };
            SolidGraynessTarTol = new List<TarTolData>() { new TarTolData() };
            SolidHueErrorTarTol = new List<TarTolData>() { new TarTolData() };
            // Goes through the SolidDeltaETarTol setter, which passes this one list for all four
            // delta E attribute types.
            SolidDeltaETarTol = new List<TarTolData>() { new TarTolData() };
            SolidLTarTol = new List<TarTolData>() { new TarTolData() };
            SolidATarTol = new List<TarTolData>() { new TarTolData() };
            SolidBTarTol = new List<TarTolData>() { new TarTolData() };

            // Hashtable enumeration is unordered, but each tint is handled on its own, so the
            // order does not matter.
            IDictionaryEnumerator hash_enum = m_tintHash.GetEnumerator();
            while( hash_enum.MoveNext() )
            {
                SetTintDensityTarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                SetTintDotGainTarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                SetTintCTVTarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                SetTintLTarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                SetTintATarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                SetTintBTarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                // The guard is needed because SetTintPrintContrastTarTol throws for tints that
                // fail this check.
                if( m_validPrintContrast.IsValidPrintContrast( (int) hash_enum.Key ) )
                {
                    SetTintPrintContrastTarTol( (int) hash_enum.Key, new List<TarTolData>() { new TarTolData() } );
                }
            }
        }

        /// <summary>
        /// Returns a new list with one TarTolData(0, 0, 0, condition) per condition, in the given
        /// order; two conditions give two entries, none gives an empty list.
        /// </summary>
        private List<TarTolData> CreateEmptyTarTolDatasFor( IList<DeviceMeasurementCondition> measConds)
        {
            return measConds.Select( measCond => new TarTolData( 0, 0, 0, measCond ) ).ToList();
        }

        /// <summary>
        /// Seeds the same attributes as the parameterless overload, but each call builds a fresh
        /// list, so no two attributes receive the same list object except the four delta E types.
        /// </summary>
        private void FillWithEmptyData( IList<DeviceMeasurementCondition> measConds )
        {
            SolidDensityTarTol = CreateEmptyTarTolDatasFor( measConds );
            SolidGraynessTarTol = CreateEmptyTarTolDatasFor( measConds );
            SolidHueErrorTarTol = CreateEmptyTarTolDatasFor( measConds );
            SolidDeltaETarTol = CreateEmptyTarTolDatasFor( measConds );
            SolidLTarTol = CreateEmptyTarTolDatasFor( measConds );
            SolidATarTol = CreateEmptyTarTolDatasFor( measConds );
            SolidBTarTol = CreateEmptyTarTolDatasFor( measConds );

            IDictionaryEnumerator hash_enum = m_tintHash.GetEnumerator();
            while( hash_enum.MoveNext() )
            {
                SetTintDensityTarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                SetTintDotGainTarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                SetTintCTVTarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                SetTintLTarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                SetTintATarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                SetTintBTarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                if( m_validPrintContrast.IsValidPrintContrast( (int) hash_enum.Key ) )
                {
                    SetTintPrintContrastTarTol( (int) hash_enum.Key, CreateEmptyTarTolDatasFor( measConds ) );
                }
            }
        }

        public override ETargetType TargetType { get { return ETargetType.INK; } }

        public virtual int[] TintPercentages
        {
            get
            {
                // Copies the keys and sorts them ascending, so a table with keys 75, 25, 50
                // returns [25, 50, 75]; changing the returned array does not affect the table.
                ArrayList tintPercents = new ArrayList( m_tintHash.Keys );
                tintPercents.Sort();

                return (int[]) tintPercents.ToArray( typeof( int ) );
            }
        }

        private void CheckTintPercent( int iTintPercent )
        {
            // Every tint accessor except SetTintDotGainTarTolCCJ calls this first, so an unknown
            // percentage raises ArgumentException with an empty parameter name before the indexer
            // is reached.
            if( !m_tintHash.Contains( iTintPercent ) )
            {
                throw new ArgumentException( String.Format( "Tint Percent not found ({0}%) - Please add it with the System Configuration Tool", iTintPercent ), "" );
            }
        }

        /// <summary>
        /// Reads and writes m_solidColor directly; replacing it changes the key that all Solid...
        /// properties use, and existing tints are not rebuilt.
        /// </summary>
        [DataMember]
        public override TargetColor TargetColor
        {
            get { return m_solidColor; }
            set { m_solidColor = value; }
        }

        /// <summary>
        /// The returned tint color is also the indexer key for that tint's lists.
        /// </summary>
        public virtual TargetColor GetTintTargetColor( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return (TargetColor) m_tintHash[iTintPercent];
        }

        public void SetTintPrintContrastTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            // Checked after the table lookup, so a percentage missing from the table raises the
            // not-found message rather than this one.
            if( !m_validPrintContrast.IsValidPrintContrast( iTintPercent ) )
            {
                throw new ArgumentException( String.Format( "Invalid TintPercent for Print Constrast [{0}].", iTintPercent ) );
            }

            // The tint's TargetColor is the indexer key, so the list is stored against that tint
            // rather than against the solid.
            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_PRINT_CONTRAST] = tarTolData;
        }

        public List<TarTolData> GetTintLTarTol( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_L];
        }

        public void SetTintLTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_L] = tarTolData;
        }

        public void SetTintATarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_A] = tarTolData;
        }

        public void SetTintBTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_B] = tarTolData;
        }

        public List<TarTolData> GetTintPrintContrastTarTol( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_PRINT_CONTRAST];
        }

        public void SetTintDensityTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_DENSITY] = tarTolData;
        }

        public List<TarTolData> GetTintDensityTarTol( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_DENSITY];
        }

        /// <summary>
        /// Not seeded by either FillWithEmptyData overload, so a list here comes only from this
        /// setter or from data passed to the public constructor.
        /// </summary>
        public void SetTintNeutralDensityTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY] = tarTolData;
        }

        public List<TarTolData> GetTintNeutralDensityTarTol( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_G7_NEUTRAL_TINT_DENSITY];
        }

        public void SetTintDotGainTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_DOT_GAIN] = tarTolData;
        }

        /// <summary>
        /// Unlike the other tint setters, this one adds a missing percentage instead of throwing.
        /// The new tint then passes CheckTintPercent and appears in TintPercentages, but only its
        /// dot gain list is set, and print contrast validity is not checked.
        /// </summary>
        public void SetTintDotGainTarTolCCJ( int iTintPercent, List<TarTolData> tarTolData )
        {
            // Ensure the tint percent is set in hash
            // before using it.
            if (!m_tintHash.Contains(iTintPercent))
            {
                // The tint is built from the solid's current properties exactly as in the
                // constructors.
                var target = TargetColor.CreateTint(
                        m_solidColor.ColorName,
                        m_solidColor.ColorGroup,
                        m_solidColor.PLVersion,
                        m_solidColor.PLGUID,
                        m_solidColor.ColorDataList,
                        iTintPercent,
                        m_solidColor.DensityResponse,
                        m_solidColor.StandardType);

                m_tintHash.Add(
                    iTintPercent,
                    target );
            }

            this[(TargetColor)m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_DOT_GAIN] = tarTolData;
        }

        public List<TarTolData> GetTintDotGainTarTol( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_DOT_GAIN];
        }

        public void SetTintCTVTarTol( int iTintPercent, List<TarTolData> tarTolData )
        {
            CheckTintPercent( iTintPercent );

            this[(TargetColor) m_tintHash[iTintPercent], EAttributeType.ATTRIBUTE_CTV] = tarTolData;
        }

        /// <summary>
        /// Updates existing entries in place rather than replacing the list: every entry whose
        /// condition equals measurementCondition under == gets the new target and both tolerances,
        /// and if none matches, nothing changes.
        /// </summary>
        public void SetTintTarTol( int tintPercent, EAttributeType attributeType, DeviceMeasurementCondition measurementCondition, TarTolData tarTolData )
        {
            CheckTintPercent( tintPercent );

            // Edits the list stored for that tint and attribute, so the change is seen by anyone
            // holding that list.
            foreach( var att in this[(TargetColor) m_tintHash[tintPercent], attributeType] )
            {
                if( att.MeasurementCondition == measurementCondition )
                {
                    att.Target = tarTolData.Target;
                    att.ActionTolerance = tarTolData.ActionTolerance;
                    att.ControlTolerance = tarTolData.ControlTolerance;
                }
            }
        }

        public List<TarTolData> GetTintCTVTarTol( int iTintPercent )
        {
            CheckTintPercent( iTintPercent );

            return this[((TargetColor)m_tintHash[iTintPercent]), EAttributeType.ATTRIBUTE_CTV];
        }

        /// <summary>
        /// Any exception from the lookup or the predicate, such as one for an attribute that was
        /// never stored, is caught and reported as false.
        /// </summary>
        public bool HasSolidTarTol( EAttributeType attributeType, DeviceMeasurementCondition measurementCondition )
        {
            try
            {
                return this[m_solidColor, attributeType].Any( tt => tt.MeasurementCondition == measurementCondition );
            }
            catch
            {
                return false;
            }
        }

        public TarTolData GetSolidTarTol( EAttributeType attributeType, DeviceMeasurementCondition measurementCondition )
        {
            // First throws InvalidOperationException when no entry has this condition, so callers
            // can check with HasSolidTarTol beforehand.
            return this[m_solidColor, attributeType].First( tt => tt.MeasurementCondition == measurementCondition );
        }

        public TarTolData GetTintTarTol( int tintPercent, EAttributeType attributeType, DeviceMeasurementCondition measurementCondition )
        {
            CheckTintPercent( tintPercent );

            // As with the solid, First throws InvalidOperationException if no entry matches;
            // HasTintTarTol checks this case.
            return this[(TargetColor) m_tintHash[tintPercent], attributeType].First( tt => tt.MeasurementCondition == measurementCondition );
        }

        public bool HasTintTarTol( int tintPercent, EAttributeType attributeType, DeviceMeasurementCondition measurementCondition )
        {
            try
            {
                // The catch also swallows the ArgumentException for an unknown percentage, so that
                // case returns false too.
                CheckTintPercent( tintPercent );

                return this[(TargetColor)m_tintHash[tintPercent], attributeType].Any( tt => tt.MeasurementCondition == measurementCondition );
            }
            catch
            {
                return false;
            }
        }

        public TarTolData GetSolidTarTolDeltaE( DeviceMeasurementCondition mc )
        {
            // Looks up only the type chosen at construction, even though the delta E setter writes
            // all four types.
            return this[m_solidColor, m_deltaEAttType].First( tt => tt.MeasurementCondition == mc );
        }

        public List<TarTolData> SolidDensityTarTol
        {
            get { return this[m_solidColor, EAttributeType.ATTRIBUTE_DENSITY]; }
            set { this[m_solidColor, EAttributeType.ATTRIBUTE_DENSITY] = value; }
        }

        public List<TarTolData> SolidGraynessTarTol
        {
            get { return this[m_solidColor, EAttributeType.ATTRIBUTE_GRAYNESS]; }
            set { this[m_solidColor, EAttributeType.ATTRIBUTE_GRAYNESS] = value; }
        }

        public List<TarTolData> SolidHueErrorTarTol
        {
            get { return this[m_solidColor, EAttributeType.ATTRIBUTE_HUE_ERROR]; }
            set { this[m_solidColor, EAttributeType.ATTRIBUTE_HUE_ERROR] = value; }
        }

        public List<TarTolData> SolidLTarTol
        {
            get { return this[m_solidColor, EAttributeType.ATTRIBUTE_L]; }
            set { this[m_solidColor, EAttributeType.ATTRIBUTE_L] = value; }
        }

        public List<TarTolData> SolidATarTol
        {
            get { return this[m_solidColor, EAttributeType.ATTRIBUTE_A]; }
            set { this[m_solidColor, EAttributeType.ATTRIBUTE_A] = value; }
        }

        public List<TarTolData> SolidBTarTol
        {
            get { return this[m_solidColor, EAttributeType.ATTRIBUTE_B]; }
            set { this[m_solidColor, EAttributeType.ATTRIBUTE_B] = value; }
        }

        /// <summary>
        /// Reads one type but writes four, so after a set the getter returns the list just
        /// assigned, whichever calculation was chosen.
        /// </summary>
        public List<TarTolData> SolidDeltaETarTol
        {
            get { return this[m_solidColor, m_deltaEAttType]; }
            set
            {
                this[m_solidColor, EAttributeType.ATTRIBUTE_DELTAE_CIE2000] = value;
                this[m_solidColor, EAttributeType.ATTRIBUTE_DELTAE_CIE94] = value;
                this[m_solidColor, EAttributeType.ATTRIBUTE_DELTAE_CMC] = value;
                this[m_solidColor, EAttributeType.ATTRIBUTE_DELTAE_LAB] = value;
            }
        }
    }
}
