/*
 * Holds the settings of one profiling target, and its spot colors, as a serializable object.
 * Enumerated settings are stored as small byte or int codes in internal fields, and the properties
 * translate between these codes and ProxyPort enums, ignoring values that have no code. Equals
 * compares every stored setting except the ID and the spot-color list. The defaults describe a
 * CMYK target with the Small aperture and 3 by 2 patches.
 */
using System;
using System.Collections;
using System.Linq;

namespace ATSIICore.Profiling
{
    [Serializable]
    public class ProfilingTargetItem
    {
        #region color space methods

        /// <summary>
        /// Display name for the stored color-space code, in the same order as TargetColorSpace; an
        /// unknown code gives None.
        /// </summary>
        public string GetColorSpaceStr()
        {
            switch (m_nTargetColorSpace)
            {
                case 0: return "RGB";
                case 1: return "CMYK";
                case 2: return "5 Color";
                case 3: return "6 Color";
                case 4: return "7 Color";
                case 5: return "8 Color";
                default : return "None";
            }
        }

        /// <summary>
        /// Maps the same codes to fixed numbers: 0 and 1 give 100 and 101, 2 to 5 give 103 to 106,
        /// and anything else gives 0.
        /// </summary>
        public int GetColorSpaceID()
        {
            switch (m_nTargetColorSpace)
            {
                case 0: return 100;
                case 1: return 101;
                case 2: return 103;
                case 3: return 104;
                case 4: return 105;
                case 5: return 106;
                default : return 0;
            }
        }
        #endregion



        #region internal variables
        /// <summary>
        /// Stays -1 until an ID is assigned.
        /// </summary>
        internal int		m_nID					= -1; //internal
        internal string		m_strName				= ""; //internal
        internal string		m_strDescription		= "None";
        /// <summary>
        /// An eApertureType stored as a byte; the Aperture property casts it back and forth.
        /// </summary>
        internal byte		m_nAperture				= (byte)eApertureType.Small;
        internal double		m_dSize					= 500;
        /// <summary>
        /// Color-space code from 0 to 5; the default of 1 is CMYK in TargetColorSpace.
        /// </summary>
        internal byte       m_nTargetColorSpace     = (byte)1;
        /// <summary>
        /// Type and subtype codes both default to 2, while for unknown codes the getters fall back
        /// to 2 and 3 respectively.
        /// </summary>
        internal byte       m_nTargetType           = (byte)2;
        internal byte       m_nTargetSubtype        = (byte)2;
        internal int		m_nTargetInkLimit		= 400;
        /// <summary>
        /// Holds 0 or 1 when written through TargetScrambled; the default of 1 reads as true.
        /// </summary>
        internal int		m_nTargetScrambled		= 1;
        /// <summary>
        /// These match the Small-aperture defaults in ProfileTargetPatch, 3.0 by 2.0.
        /// </summary>
        internal double		m_dPatchWidth			= 3.0d;
        internal double		m_dPatchHeight			= 2.0d;
        internal byte		m_nPatchNumRows			= (byte)5;
        /// <summary>
        /// Must hold only SpotColor objects, because SpotColors converts the list with
        /// ToArray(typeof(SpotColor)).
        /// </summary>
        internal ArrayList m_lstSpotColors			= new ArrayList(); //contains the Spot colors belonging to a profiling Target
        #endregion

        #region properties
        public int ID
        {
            get
            {
                return m_nID;
            }
            set
            {
                m_nID = value;
            }
        }
        public virtual string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;    
            }
        }
        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }
        public virtual eApertureType Aperture
        {
            get
            {
                return (eApertureType)m_nAperture;
            }
            set
            {
                m_nAperture = (byte)value;
            }
        }
        public double Size
        {
            get
            {
                return m_dSize;
            }
            set
            {
                m_dSize = value;
            }
        }
        public ProxyPort.mgColorSpace TargetColorSpace
        {
            get
            {
                // Starts from -1 cast to mgColorSpace, so a code outside 0 to 5 reads as that
                // value rather than as a real color space.
                ProxyPort.mgColorSpace mcs = (ProxyPort.mgColorSpace)(-1);
                switch (m_nTargetColorSpace)
                {
                    case 0:     
                        mcs = ProxyPort.mgColorSpace.mg_CS_RGB;       
                        break;

                    case 1:     
                        mcs = ProxyPort.mgColorSpace.mg_CS_CMYK;
                        break;

                    case 2:     
                        mcs = ProxyPort.mgColorSpace.mg_CS_5color;       
                        break;

                    case 3:     
                        mcs = ProxyPort.mgColorSpace.mg_CS_6color;       
                        break;

                    case 4:     
                        mcs = ProxyPort.mgColorSpace.mg_CS_7color;       
                        break;

                    case 5:     
                        mcs = ProxyPort.mgColorSpace.mg_CS_8color;       
                        break;
                }
                return mcs;
            }
            set
            {
                // Color spaces without a code leave the stored code unchanged: setting mg_CS_LabV2
                // on a default item keeps it CMYK.
                switch ( value ) 
                {
                    case ProxyPort.mgColorSpace.mg_CS_RGB :   
                        m_nTargetColorSpace = (byte)0;               
                        break;

                    case ProxyPort.mgColorSpace.mg_CS_CMYK :   
                        m_nTargetColorSpace = (byte)1;               
                        break;

                    case ProxyPort.mgColorSpace.mg_CS_5color  :   
                        m_nTargetColorSpace = (byte)2;               
                        break;

                    case ProxyPort.mgColorSpace.mg_CS_6color  :   
                        m_nTargetColorSpace = (byte)3;               
                        break;

                    case ProxyPort.mgColorSpace.mg_CS_7color  :   
                        m_nTargetColorSpace = (byte)4;               
                        break;

                    case ProxyPort.mgColorSpace.mg_CS_8color  :   
                        m_nTargetColorSpace = (byte)5;               
                        break;
                }
            }
        }
        public ProxyPort.mgOutputTargetType TargetType
        {
            get
            {
                // Codes 2 to 5 are cast straight through, and any other stored code reads as type
                // 2.
                ProxyPort.mgOutputTargetType mott = (ProxyPort.mgOutputTargetType)(2);
                switch(m_nTargetType)
                {
                    case 2 : 
                        mott = (ProxyPort.mgOutputTargetType)(2);  
                        break;

                    case 3 : 
                        mott = (ProxyPort.mgOutputTargetType)(3); 
                        break;

                    case 4: 
                        mott = (ProxyPort.mgOutputTargetType)(4); 
                        break;

                    case 5: 
                        mott = (ProxyPort.mgOutputTargetType)(5); 
                        break;
                }
                return mott;
            }
            set
            {
                // Only types 2 to 5 are stored; any other value leaves the code as it was.
                switch (value)
                {
                    case (ProxyPort.mgOutputTargetType)(2): 
                        m_nTargetType = (byte)2; 
                        break;

                    case (ProxyPort.mgOutputTargetType)(3) : 
                        m_nTargetType = (byte)3; 
                        break;

                    case (ProxyPort.mgOutputTargetType)(4) : 
                        m_nTargetType = (byte)4; 
                        break;

                    case (ProxyPort.mgOutputTargetType)(5) : 
                        m_nTargetType = (byte)5; 
                        break;
                }
            }
        }
        public ProxyPort.mgOutputTargetSubtype TargetSubtype
        {
            get
            {
                // Codes 1 to 7 pass through, code 10 reads as -1, and anything else reads as
                // subtype 3.
                ProxyPort.mgOutputTargetSubtype mots = (ProxyPort.mgOutputTargetSubtype) 3;
                switch(m_nTargetSubtype)
                {
                    case 1 : 
                        mots = (ProxyPort.mgOutputTargetSubtype)1; 
                        break;

                    case 2 : 
                        mots = (ProxyPort.mgOutputTargetSubtype)2; 
                        break;

                    case 3: 
                        mots = (ProxyPort.mgOutputTargetSubtype)3; 
                        break;

                    case 4: 
                        mots = (ProxyPort.mgOutputTargetSubtype)4; 
                        break;

                    case 5: 
                        mots = (ProxyPort.mgOutputTargetSubtype)5; 
                        break;

                    case 6: 
                        mots = (ProxyPort.mgOutputTargetSubtype)6;
                        break;

                    case 7: 
                        mots = (ProxyPort.mgOutputTargetSubtype)7; 
                        break;

                    case 10: 
                        mots = (ProxyPort.mgOutputTargetSubtype)(-1);
                        break;
                }
                return mots;
            }
            set 
            {
                switch(value)
                {
                    // A byte cannot hold -1, so it is stored as code 10, which the getter turns
                    // back into -1.
                    case (ProxyPort.mgOutputTargetSubtype)(-1):
                        m_nTargetSubtype = (byte)10;
                        break;

                    case (ProxyPort.mgOutputTargetSubtype)1: 
                        m_nTargetSubtype = (byte)1; 
                        break;

                    case (ProxyPort.mgOutputTargetSubtype)2: 
                        m_nTargetSubtype = (byte)2; 
                        break;

                    case (ProxyPort.mgOutputTargetSubtype)3:
                        m_nTargetSubtype = (byte)3; 
                        break;

                    case (ProxyPort.mgOutputTargetSubtype)4: 
                        m_nTargetSubtype = (byte)4; 
                        break;

                    case (ProxyPort.mgOutputTargetSubtype)5: 
                        m_nTargetSubtype = (byte)5; 
                        break;
                    
                    case (ProxyPort.mgOutputTargetSubtype)6: 
                        m_nTargetSubtype = (byte)6; 
                        break;

                    case (ProxyPort.mgOutputTargetSubtype)7: 
                        m_nTargetSubtype = (byte)7;
                        break;
                }
            }
        }
        public int TargetInkLimit
        {
            get
            {
                return m_nTargetInkLimit;
            }
            set
            {
                m_nTargetInkLimit = value;
            }
        }
        public virtual bool TargetScrambled
        {
            get
            {
                // 0 reads as false and 1 as true; any other stored value also reads as true.
                bool bScrambled = true;
                switch(m_nTargetScrambled)
                {
                    case 0: 
                        bScrambled = false; 
                        break;

                    case 1: 
                        bScrambled = true; 
                        break;
                }
                return bScrambled; 
            }
            set
            {
                if(value)
                    m_nTargetScrambled = 1;
                else
                    m_nTargetScrambled = 0;
            }
        }
        public double PatchWidth
        {
            get
            {
                return m_dPatchWidth;
            }
            set
            {
                m_dPatchWidth = value;
            }
        }
        public double PatchHeight
        {
            get
            {
                return m_dPatchHeight;
            }
            set
            {
                m_dPatchHeight = value;
            }
        }
        public byte PatchNumRows
        {
            get
            {
                return m_nPatchNumRows;
            }
            set
            {
                m_nPatchNumRows = value;
            }
        }

        public SpotColor[] SpotColors
        {
            get
            {
                // ArrayList.ToArray with a type copies the list into a new SpotColor array, so
                // changing the returned array leaves the list unchanged. A non-SpotColor element
                // makes the call throw InvalidCastException.
                return (SpotColor[])(m_lstSpotColors.ToArray(typeof(SpotColor)));
            }
            set
            {
                // The list is cleared before the loop, so a null value first empties the list and
                // then throws NullReferenceException at GetLength.
                this.m_lstSpotColors.Clear();
                for(int i = 0; i < value.GetLength(0); i++)
                    m_lstSpotColors.Add(value[i]);  
            }
        }
        #endregion
        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        public ProfilingTargetItem()
        {
        }

        /// <summary>
        /// Returns the target name, so the item shows as its name wherever it is converted to text.
        /// </summary>
        public override string ToString()
        {
            return m_strName;
        }

        /// <summary>
        /// Compares the stored settings in turn and stops at the first difference. ID and spot
        /// colors are not compared, so two items with different IDs can be equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ProfilingTargetItem == false)
                return false;

            if (obj == null)
                return false;

            ProfilingTargetItem item = (ProfilingTargetItem)obj;

            // Strings compare ordinally and doubles exactly, so 3.0 and 3.0000001 differ. A null
            // name on this item throws NullReferenceException, while a null name on the other item
            // just compares unequal.
            if (m_strName.Equals(item.m_strName) == false)
                return false;

            if (m_strDescription.Equals(item.m_strDescription) == false)
                return false;

            if (m_nAperture != item.m_nAperture)
                return false;

            if (m_dSize != item.m_dSize)
                return false;

            if (m_nTargetColorSpace != item.m_nTargetColorSpace)
                return false;

            if (m_nTargetType != item.m_nTargetType)
                return false;

            if (m_nTargetSubtype != item.m_nTargetSubtype)
                return false;

            if (m_nTargetInkLimit != item.m_nTargetInkLimit)
                return false;

            if (m_nTargetScrambled != item.m_nTargetScrambled)
                return false;

            if (m_dPatchWidth != item.m_dPatchWidth)
                return false;

            if (m_dPatchHeight != item.m_dPatchHeight)
                return false;

            if (m_nPatchNumRows != item.m_nPatchNumRows)
                return false;

            return true;
        }

        /// <summary>
        /// Uses the identity-based hash from object, not the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
