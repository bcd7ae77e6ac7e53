/*
 * Holds the seven template profiling options as internal raw fields that the database data source
 * reads and writes directly. The enum-typed properties translate between positional byte indexes
 * in those fields and the ProxyPort enums, so each getter and setter must stay mirror images of
 * each other. Equals and GetHashCode both cover all seven fields. Clone builds a new item and
 * copies the values through the properties.
 */
namespace ATSIICore.Profiling
{
    using System;

    using ProxyPort;

    /// <summary>
    /// Summary description for ProfilingOptionsItem.
    /// </summary>
    /// 
    [Serializable]
    public class ProfilingOptionsItem : ICloneable
    {
        #region Variables & Constances

        /// <summary>
        /// These defaults are set on every new item, including the one Clone starts from and the
        /// one the data source fills after a lookup.
        /// </summary>
        internal byte m_byteBlackGenType = (byte)1;//GCR
        internal int m_nBlackGenAmount = 75;
        /// <summary>
        /// Holds a positional index into the BlackCurveType switch, not the enum's value; the
        /// default 1 reads as mgBLACK_GENERATION_MED.
        /// </summary>
        internal byte m_byteBlackCurveType = (byte)1;//mgBLACK_GENERATION_MEDIUM; index is 1
        internal int m_nBlackInkMax = 100;	//percentage
        internal int m_nTotalInkMax = -1;//off
        internal byte m_byteRenderingIntent = (byte)2;//mgRI_SATURATION; index is 2
        internal int m_nTableResolution = 33; // Standard resolution for a printer profile is 33.

        #endregion // Variables & ConstancesConstances.

        #region Constructor & Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProfilingOptionsItem()
        {
        }

        #endregion // Constructor & Destructor.

        #region Public Members
        /// <summary>
        /// Property.  
        /// BlackGenType is one of eBlackGenerationType.
        /// </summary>
        public eBlackGenerationType BlackGenType
        {
            get
            {
                eBlackGenerationType result = eBlackGenerationType.GCR;
                // Only 0 means UCR; any other stored byte reads as GCR.
                if (m_byteBlackGenType == (byte)0)
                {
                    result = eBlackGenerationType.UCR;
                }
                else
                {
                    result = eBlackGenerationType.GCR;
                }
                return result;
            }
            set
            {
                // Only UCR and GCR change the field; any other value leaves the previous byte in
                // place.
                if (value == eBlackGenerationType.UCR)
                {
                    m_byteBlackGenType = (byte)0;
                }
                else if (value == eBlackGenerationType.GCR)
                {
                    m_byteBlackGenType =  (byte)1;
                }
            }
        }

        /// <summary>
        /// Int16 type property.  
        /// BlackGenAmount
        /// </summary>
        public int BlackGenAmount
        {
            get { return m_nBlackGenAmount; }
            set { m_nBlackGenAmount = value; }
        }

        /// <summary>
        /// Property.  
        /// BlackCurveType is mgBlackGeneration, which can be one of
        /// mgBLACK_GENERATION_MAX = 1,
        //            mgBLACK_GENERATION_MED = 3,
        //            mgBLACK_GENERATION_MIN = 5,
        //            mgBLACK_GENERATION_NONE = 7,
        //            mgBLACK_GENERATION_START = 4	
        /// </summary>
        public mgBlackGeneration BlackCurveType
        {
            get
            {
                // A byte outside 0 to 4 matches no case and reads as mgBLACK_GENERATION_MAX, the
                // same as 0.
                mgBlackGeneration bgt = mgBlackGeneration.mgBLACK_GENERATION_MAX;
                switch (m_byteBlackCurveType)
                {
                    case (byte)0:
                        bgt = mgBlackGeneration.mgBLACK_GENERATION_MAX ;
                        break;
                    case (byte)1:
                        bgt = mgBlackGeneration.mgBLACK_GENERATION_MED ;
                        break;
                    case (byte)2:
                        bgt = mgBlackGeneration.mgBLACK_GENERATION_START ;
                        break;
                    case (byte)3:
                        bgt = mgBlackGeneration.mgBLACK_GENERATION_MIN ;
                        break;
                    case (byte)4:
                        bgt =  mgBlackGeneration.mgBLACK_GENERATION_NONE;
                        break;
                }
                return bgt;
            }
            set
            {
                // Values not listed leave the stored index unchanged.
                switch (value)
                {
                    case mgBlackGeneration.mgBLACK_GENERATION_MAX:
                        m_byteBlackCurveType =  (byte)0;
                        break;
                    case mgBlackGeneration.mgBLACK_GENERATION_MED:
                        m_byteBlackCurveType =  (byte)1;
                        break;
                    case mgBlackGeneration.mgBLACK_GENERATION_START:
                        m_byteBlackCurveType =  (byte)2;
                        break;
                    case mgBlackGeneration.mgBLACK_GENERATION_MIN:
                        m_byteBlackCurveType =  (byte)3;
                        break;
                    case mgBlackGeneration.mgBLACK_GENERATION_NONE:
                        m_byteBlackCurveType =  (byte)4;
                        break;
                }
            }
        }

        /// <summary>
        /// Int16 type property.  
        /// BlackInkMax
        /// </summary>
        public int BlackInkMax
        {
            get { return m_nBlackInkMax; }
            set { m_nBlackInkMax = value; }
        }

        /// <summary>
        /// Int16 type property.  
        /// TotalInkMax
        /// </summary>
        public int TotalInkMax
        {
            get { return m_nTotalInkMax; }
            set { m_nTotalInkMax = value; }
        }

        /// <summary>
        /// Property.  
        /// RenderingIntent is mgRenderingIntent, which can be one of
        /// mgRI_ABSOLUTE_COLORIMETRIC =0,
        /// mgRI_SATURATION = 1,
        /// mgRI_PERCEPTUAL = 2,
        /// mgRI_RELATIVE_COLORIMETRIC =3
        /// </summary>
        public mgRenderingIntent RenderingIntent
        {
            get
            {
                // Index 1 maps to perceptual and 2 to saturation. A byte above 3 matches no case
                // and reads as absolute colorimetric, the same as 0.
                mgRenderingIntent ri = mgRenderingIntent.mgRI_ABSOLUTE_COLORIMETRIC;
                switch (m_byteRenderingIntent)
                {
                    case (byte)0:
                        ri = mgRenderingIntent.mgRI_ABSOLUTE_COLORIMETRIC ;
                        break;
                    case (byte)1:
                        ri = mgRenderingIntent.mgRI_PERCEPTUAL ;
                        break;
                    case (byte)2:
                        ri = mgRenderingIntent.mgRI_SATURATION ;
                        break;
                    case (byte)3:
                        ri =mgRenderingIntent.mgRI_RELATIVE_COLORIMETRIC ;
                        break;
                }
                return ri;
            }
            set
            {
                // This mapping must mirror the getter, because the database keeps only the index.
                // Changing one side alone would make saved items read back with a different
                // intent.
                switch (value)
                {
                    case mgRenderingIntent.mgRI_ABSOLUTE_COLORIMETRIC:
                        m_byteRenderingIntent =(byte)0;
                        break;

                    case mgRenderingIntent.mgRI_PERCEPTUAL:
                        m_byteRenderingIntent = (byte)1;
                        break;

                    case mgRenderingIntent.mgRI_SATURATION:
                        m_byteRenderingIntent = (byte)2;
                        break;

                    case mgRenderingIntent.mgRI_RELATIVE_COLORIMETRIC:
                        m_byteRenderingIntent = (byte)3;
                        break;
                }
            }
        }

        /// <summary>
        /// Int16 type property.  
        /// TableResolution
        /// </summary>
        public int TableResolution
        {
            get { return m_nTableResolution; }
            set { m_nTableResolution = value; }
        }

        /// <summary>
        /// override the object method.
        /// </summary>
        /// <param name="obj">the object to be compared.</param>
        /// <returns>the compared bool value.</returns>
        public override bool Equals(object obj)
        {
            // The is test is false for null as well, so Equals(null) returns false.
            if (!(obj is ProfilingOptionsItem))
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }
                        
            ProfilingOptionsItem target = (ProfilingOptionsItem)obj;
            // Raw fields are compared, so items whose properties read alike but whose bytes differ
            // are unequal. For example, curve bytes 7 and 0 both read as MAX but do not match
            // here.
            if (m_byteBlackGenType != target.m_byteBlackGenType)
                return false;

            if (m_nBlackGenAmount != target.m_nBlackGenAmount)
                return false;

            if (m_byteBlackCurveType != target.m_byteBlackCurveType)
                return false;

            if (m_nBlackInkMax != target.m_nBlackInkMax)
                return false;

            if (m_nTotalInkMax != target.m_nTotalInkMax)
                return false;

            if (m_byteRenderingIntent != target.m_byteRenderingIntent)
                return false;

            if (m_nTableResolution != target.m_nTableResolution)
                return false;

            return true;
        }

        /// <summary>
        /// Hash function.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // unchecked keeps the multiply-add wrapping on overflow even under checked
            // compilation. With the defaults the hash runs 1, 106, 3287, 101997, 3161906,
            // 98019088, then 3038591761, which wraps to -1256375535.
            unchecked
            {
                int hash = m_byteBlackGenType;
                hash = hash * 31 + m_nBlackGenAmount;
                hash = hash * 31 + m_byteBlackCurveType;
                hash = hash * 31 + m_nBlackInkMax;
                hash = hash * 31 + m_nTotalInkMax;
                hash = hash * 31 + m_byteRenderingIntent;
                hash = hash * 31 + m_nTableResolution;
                return hash;
            }
        }

        /// <summary>
		/// Performs a deep copy.
		/// </summary>
		/// <returns>deep copied profiling options item</returns>
		public object Clone()
		{
            ProfilingOptionsItem newItem = new ProfilingOptionsItem();
            // Copying through the properties normalizes the enum-backed bytes. A stored curve byte
            // of 7 reads as MAX and is written as 0, so such a clone is not Equals to its source.
            newItem.BlackCurveType = this.BlackCurveType;
            newItem.BlackGenAmount = this.BlackGenAmount;
            newItem.BlackGenType = this.BlackGenType;
            newItem.BlackInkMax = this.BlackInkMax;
            newItem.RenderingIntent = this.RenderingIntent;
            newItem.TableResolution = this.TableResolution;
            // All seven fields are value types, so the new item shares no state with the source.
            newItem.TotalInkMax = this.TotalInkMax;

			return newItem;			
		}
		#endregion // Public Members.
    }
}
