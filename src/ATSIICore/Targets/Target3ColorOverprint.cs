using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using ATSIICore.TargetTolerance;
using AlraLio.ColorEnumerations;
namespace ATSIICore.Targets
{
	/// <summary>
	/// A 3-color overprint target.  It holds the tolerances for its gray overprint color.
	/// </summary>
	[DataContract]
	public class Target3ColorOverprint : Target
	{
        [DataMember] private TargetColor m_overprintColor;
        /// <summary>        /// Type of DeltaE.        /// </summary>          
        [DataMember]
        private readonly EAttributeType m_deltaEAttType;

        /// <summary>
        /// Sets neither the overprint color nor the DeltaE type and seeds no tolerance lists.
        /// Accessors used on such an instance index with a null color until the color is assigned.
        /// </summary>
        protected Target3ColorOverprint()
			: base()
		{
		}

		internal Target3ColorOverprint(TargetColor overprintTargetColor, EDeltaECalculation eDeltaECalculation)
			: base()
		{
            // Rejected up front because every tolerance accessor uses this color as its key.
            if (overprintTargetColor == null)
            {
                throw new ArgumentNullException("overprintTargetColor");
            }

            //overprint must be grayscale
            if (overprintTargetColor.ColorType != ColorBar.EPatchType.GRAYSOLID)
            {
                throw new InvalidColorTypeException(string.Format("Target3ColorOverprint cannot be constructed with color type [{0}].", overprintTargetColor.ColorType));
            }

            // Resolved once and kept as a serialized readonly field, so the DeltaE getters always
            // use the calculation given here.
            m_deltaEAttType = AttributeTracker.GetAttributeTypeForDeltaECalculation(eDeltaECalculation);
            m_overprintColor = overprintTargetColor;

            // These setters index by m_overprintColor, so they must run after it is assigned
            // above. Each attribute starts with one default TarTolData entry, and the DeltaE line
            // seeds all four DeltaE types.
            ThreeColorOverprintDensityTarTol = new List<TarTolData>() { new TarTolData() };
            ThreeColorOverprintHueErrorTarTol = new List<TarTolData>() { new TarTolData() };
            ThreeColorOverprintGraynessTarTol = new List<TarTolData>() { new TarTolData() };
            ThreeColorOverprintDeltaETarTol = new List<TarTolData>() { new TarTolData() };
            ThreeColorOverprintLTarTol = new List<TarTolData>() { new TarTolData() };
            ThreeColorOverprintATarTol = new List<TarTolData>() { new TarTolData() };
            ThreeColorOverprintBTarTol = new List<TarTolData>() { new TarTolData() };

		}

		public override ETargetType TargetType
		{
			// Fixed for this class regardless of the overprint color.
			get { return ETargetType.THREE_COLOR_OVERPRINT; }
		}

		public override TargetColor TargetColor
		{
			get { return m_overprintColor; }
			// Unlike the constructor, there is no null or GRAYSOLID check here. Every tolerance
			// accessor indexes by this color, so replacing it changes which stored lists they read
			// and write.
			set { m_overprintColor = value; }
		}

		public List<TarTolData> ThreeColorOverprintDensityTarTol
		{
			get 
			{ 
				return this[m_overprintColor, EAttributeType.ATTRIBUTE_DENSITY];
			}

			set
			{ 
				this[m_overprintColor, EAttributeType.ATTRIBUTE_DENSITY] = value;
			}
		}

        /// <summary>
        /// Determines if the "3 Color Overprint" target has Tar-Tol data for the specified aspect
        /// and observer condition
        /// </summary>
        /// <param name="attributeType"></param>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public bool HasThreeColorOverprintTarTol(EAttributeType attributeType, DeviceMeasurementCondition measurementCondition)
        {
            // Any exception from the lookup, including a missing attribute, gives false instead of
            // propagating.
            try
            {
                return this[m_overprintColor, attributeType]
                    .Any(tt => tt.MeasurementCondition == measurementCondition);
            }
            catch
            {
                // No throw to the UI as this method is only used to enable/disable UI controls.
                return false;
            }
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintDensityTarTol(DeviceMeasurementCondition measurementCondition)
        {
           // First throws InvalidOperationException when no entry matches the condition;
           // HasThreeColorOverprintTarTol can be used to check beforehand. When several entries
           // match, the earliest in the list wins.
           return this[m_overprintColor, EAttributeType.ATTRIBUTE_DENSITY]
               .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintHueErrorTarTol(DeviceMeasurementCondition measurementCondition)
        {
            // Throws like the density getter when no entry exists for the condition.
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_HUE_ERROR]
                .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintGraynessTarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_GRAYNESS]
                .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintLTarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_L]
                .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintATarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_A]
                .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintBTarTol(DeviceMeasurementCondition measurementCondition)
        {
            return this[m_overprintColor, EAttributeType.ATTRIBUTE_B]
                .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>
        /// Gets Tar-Tol data for the "3 Color Overprint" target for the given observer condition
        /// Uses Attribute Type to get DeltaE data as per EDeltaECalculation
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public TarTolData GetThreeColorOverprintTarTolDeltaE(DeviceMeasurementCondition measurementCondition)
        {
            // Uses the DeltaE type fixed at construction, not a caller-chosen one.
            return this[m_overprintColor, m_deltaEAttType]
                .First(tt => tt.MeasurementCondition == measurementCondition);
        }

        /// <summary>        
        /// Gets three color overprint TarTol datafor L Attribute        
        /// </summary>          
        public List<TarTolData> ThreeColorOverprintLTarTol
        {
            get
            {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_L];
            }

            set
            {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_L] = value;
            }
        }

        /// <summary>        
        /// Gets three color overprint TarTol datafor A Attribute        
        /// </summary>          
        public List<TarTolData> ThreeColorOverprintATarTol
        {
            get
            {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_A];
            }

            set
            {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_A] = value;
            }
        }

        /// <summary>        
        /// Gets three color overprint TarTol datafor B Attribute        
        /// </summary>          
        public List<TarTolData> ThreeColorOverprintBTarTol
        {
            get
            {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_B];
            }

            set
            {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_B] = value;
            }
        }

        /// <summary>        
        /// Gets three color overprint TarTol datafor Hue Error Attribute        
        /// </summary>          
        public List<TarTolData> ThreeColorOverprintHueErrorTarTol
        {
            get
            {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_HUE_ERROR];
            }

            set
            {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_HUE_ERROR] = value;
            }
        }

        /// <summary>        
        /// Gets three color overprint TarTol datafor Grayness Attribute       
        /// </summary>          
        public List<TarTolData> ThreeColorOverprintGraynessTarTol
        {
            get
            {
                return this[m_overprintColor, EAttributeType.ATTRIBUTE_GRAYNESS];
            }

            set
            {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_GRAYNESS] = value;
            }
        }

        /// <summary>        
        /// Gets three color overprint TarTol datafor DeltaE Attribute        
        /// </summary>          
        public List<TarTolData> ThreeColorOverprintDeltaETarTol
        {
            get
            {
                // Reads only the DeltaE type resolved in the constructor, while the setter writes
                // all four DeltaE types.
                return this[m_overprintColor, m_deltaEAttType];
            }

            // The same value is stored under all four DeltaE types, so the getter, which reads
            // only m_deltaEAttType, finds it whichever DeltaE calculation was chosen at
            // construction.
            set
            {
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_CIE2000] = value;
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_CIE94] = value;
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_CMC] = value;
                this[m_overprintColor, EAttributeType.ATTRIBUTE_DELTAE_LAB] = value;
            }
        }
    }
}
