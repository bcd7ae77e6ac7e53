/*
 * Holds one project's profiling environment: output folders, file names, a file-format bit mask
 * and several on/off settings. These are kept as internal raw fields that the database data source
 * reads and writes directly. The public properties expose those fields, turning each flag byte
 * into a bool and each bit of the format mask into its own bool. The public constructor takes the
 * default file names from the resource bundle and both folders from a directory helper built from
 * the application options. Equals compares all thirteen persisted fields, and GetHashCode uses a
 * subset of them so that equal items hash alike.
 */
namespace ATSIICore.Profiling
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    using AlraLio.Utility;

    /// <summary>
    /// Summary description for ProfilingEnvironmentItem.
    /// </summary>
    /// 
    [Serializable]
    public class ProfilingEnvironmentItem
    {
        #region Variables & Constances

        /// <summary>
        /// Excluded from serialization, so a deserialized item holds null here. The field is read
        /// only inside the constructor, so nothing after construction depends on it.
        /// </summary>
        [NonSerialized]
        private readonly IProfileDirectoryHelper _profileDirectoryHelper;

        /// <summary>
        /// Field initializers run before the constructor body, which then replaces both folder
        /// values with the helper's directory.
        /// </summary>
        internal string m_strProfileFolderName = string.Empty;
        internal string m_strMeasuredDataFolderName = string.Empty;
        /// <summary>
        /// Both default file names are looked up in the resource bundle each time an item is
        /// created.
        /// </summary>
        internal string m_strProfileFileName = ResourceBundleATSIICore.GetResourceBundle().GetString("Printer Profile");
        internal string m_strMeasuredDataFileName = ResourceBundleATSIICore.GetResourceBundle().GetString("Profile Measured Data");
        /// <summary>
        /// The setters write only 0 or 1, but the getters treat any nonzero byte, including one
        /// loaded from the database, as true.
        /// </summary>
        internal byte m_byteSaveProfileFile = (byte)1; //true
        internal byte m_byteSaveMeasuredData = (byte)1; //true
        /// <summary>
        /// Bit mask as read by the FileFormat properties: 1 LAB, 2 LCH, 4 XYZ, 8 density and 16
        /// spectral. The default 1 selects LAB alone.
        /// </summary>
        internal byte m_byteFileFormat = (byte)1;// default to LAB
        internal double m_dDensityRangeTolerance = 0.10;		
        internal byte m_byteDensityRangeWarning = (byte)1;//true
        internal byte m_byteDensityBtnDisabled = (byte)0; //false
        internal int m_nDudMaxNumber = 3;		//default 
        internal byte m_byteDudFixReminder = (byte)0; //false
        internal byte m_byteDudShowViewer = (byte)0; //false

        #endregion // Variables & Constances.

        #region Constructor & Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProfilingEnvironmentItem() : this(new FileLocationHelper(ApplicationOptions.IsBelrero(), ApplicationOptions.ApplicationType, ApplicationOptions.IsDensityOnly()))
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected ProfilingEnvironmentItem(IProfileDirectoryHelper profileDirectoryHelper)
        {
            // The helper is used right away, and both folders start as the same profile output
            // directory.
            _profileDirectoryHelper = profileDirectoryHelper;
            m_strProfileFolderName = _profileDirectoryHelper.GetProfileOutputDirectory();
            m_strMeasuredDataFolderName = _profileDirectoryHelper.GetProfileOutputDirectory();
        }

        #endregion // Constructor & Destructor.

        #region Public Members

        /// <summary>
        /// String type property.  
        /// ProfileFolderName
        /// </summary>
        public string ProfileFolderName
        {
            get { return m_strProfileFolderName; }
            set { m_strProfileFolderName = value; }
        }

        /// <summary>
        /// String type property.  
        /// MeasuredDataFolderName
        /// </summary>
        public string MeasuredDataFolderName
        {
            get { return m_strMeasuredDataFolderName; }
            set { m_strMeasuredDataFolderName = value; }
        }

        /// <summary>
        /// String type property.  
        /// ProfileFileName
        /// </summary>
        public string ProfileFileName
        {
            get { return m_strProfileFileName; }
            set { m_strProfileFileName = value; }
        }

        /// <summary>
        /// String type property.  
        /// ProfileMeasuredDataFileName
        /// </summary>
        public string ProfileMeasuredDataFileName
        {
            get { return m_strMeasuredDataFileName; }
            set { m_strMeasuredDataFileName = value; }
        }

        /// <summary>
        /// Int16 type property.  
        /// Profile File Format is one of mgProfilingFileFormat,
        /// which can be any combination of LAB, LCH, XYZ, DENSITY and SPECTROPHOTOMETER
        /// </summary>
        public byte FileFormat
        {
            get { return m_byteFileFormat; }
            set { m_byteFileFormat = value; }
        }

        /// <summary>
        /// Access Property.  
        /// FileFormatLab
        /// </summary>
        public bool FileFormatLab
        {
            get
            {
                // Only bit 0x01 is tested, so other format bits do not affect the result. For
                // FileFormat 5, both FileFormatLab and FileFormatXYZ read true.
                bool bLab = ((m_byteFileFormat & 0x01) == 1);
                return bLab;
            }
            set
            {
                if (value)
                {
                    // OR sets the bit and leaves the other bits alone, so 4 becomes 5.
                    m_byteFileFormat |= 1;//true
                }
                else if ((m_byteFileFormat & 1) != 0) //exist
                {
                    // XOR toggles the bit, so it is tested first; without that guard, clearing a
                    // bit that is not set would set it instead. Example: 5 ^ 1 = 4, which leaves
                    // only XYZ selected.
                    m_byteFileFormat ^= 1;//remove it
                }
            }
        }

        /// <summary>
        /// Access Property.  
        /// FileFormatLch
        /// </summary>
        public bool FileFormatLch
        {
            get
            {
                // Same scheme as FileFormatLab but on bit 0x02. The mask and the compared value
                // must be equal for the test to be true whenever the bit is set.
                bool bLch = ((m_byteFileFormat & 0x02) == 2);
                return bLch;
            }
            set
            {
                if (value)
                {
                    m_byteFileFormat |= 2;//true
                }
                else if ((m_byteFileFormat & 2) != 0) //exist
                {
                    m_byteFileFormat ^= 2;//remove it
                }
            }
        }

        /// <summary>
        /// Access Property.  
        /// FileFormatXYZ
        /// </summary>
        public bool FileFormatXYZ
        {
            get
            {
                bool bXyz = ((m_byteFileFormat & 0x04) == 4);
                return bXyz;
            }
            set
            {
                if (value)
                {
                    m_byteFileFormat |= 4;//true
                }
                else if ((m_byteFileFormat & 4) != 0) //exist
                {
                    m_byteFileFormat ^= 4;//remove it
                }
            }
        }

        /// <summary>
        /// Access Property.  
        /// FileFormatDensity
        /// </summary>
        public bool FileFormatDensity
        {
            get
            {
                bool bDensity = ((m_byteFileFormat & 0x08) == 8);
                return bDensity;
            }
            set
            {
                if (value)
                {
                    m_byteFileFormat |= 8;//true
                }
                else if ((m_byteFileFormat & 8) != 0) //exist
                {
                    m_byteFileFormat ^= 8;//remove it
                }
            }
        }

        /// <summary>
        /// Access Property.  
        /// FileFormatSpectral
        /// </summary>
        public bool FileFormatSpectral
        {
            get
            {
                // Bit 0x10 is the highest one with a property. Any higher bits loaded from the
                // database stay in FileFormat untouched.
                bool bSpectral = ((m_byteFileFormat & 0x10) == 16);
                return bSpectral;
            }
            set
            {
                if (value)
                {
                    m_byteFileFormat |= 16;//true
                }
                else if ((m_byteFileFormat & 16) != 0) //exist
                {
                    m_byteFileFormat ^= 16;//remove it
                }
            }
        }

        /// <summary>
        /// Double type property.  
        /// DensityRangeTolerance
        /// </summary>
        public double DensityRangeTolerance
        {
            get { return m_dDensityRangeTolerance; }
            set { m_dDensityRangeTolerance = value; }
        }

        /// <summary>
        /// Bool type property.  
        /// SaveProfileMeasuredData
        /// </summary>
        public bool SaveProfileMeasuredData
        {
            get
            {
                bool bSave = true;
                // Only 0 reads as false. A 1, or any other byte such as a stored 2, reads as true.
                switch (m_byteSaveMeasuredData)
                {
                    case (byte)0:
                        bSave = false;
                        break;

                    case (byte)1:
                    default:
                        bSave = true;
                        break;
                }
                return bSave;
            }
            set
            {
                if (value)
                {
                    // The setter normalizes to 1, so writing back a value read as true turns a
                    // stored 2 into 1, and Equals then sees a change.
                    m_byteSaveMeasuredData = (byte)1;
                }
                else
                {
                    m_byteSaveMeasuredData = (byte)0;
                }
            }
        }

        /// <summary>
        /// Bool type property.  
        /// SaveProfileFile
        /// </summary>
        public bool SaveProfileFile
        {
            get
            {
                bool bSave = true;
                switch (m_byteSaveProfileFile)
                {
                    case (byte)0:
                        bSave = false;
                        break;

                    case (byte)1:
                    default:
                        bSave = true;
                        break;
                }
                return bSave;
            }
            set
            {
                if (value)
                {
                    m_byteSaveProfileFile = (byte)1;
                }
                else
                {
                    m_byteSaveProfileFile = (byte)0;
                }
            }
        }

        /// <summary>
        /// Bool type property.  
        /// DensityBtnDisabled
        /// </summary>
        public bool DensityBtnDisabled
        {
            get
            {
                bool bDisabled = true;
                // Same mapping as the save flags: 0 is false and anything else is true, so the
                // default 0 reads as not disabled.
                switch (m_byteDensityBtnDisabled)
                {
                    case (byte)0:
                        bDisabled = false;
                        break;
                    case (byte)1:
                    default:
                        bDisabled = true;
                        break;
                }
                return bDisabled;
            }
            set
            {
                if (value)
                {
                    m_byteDensityBtnDisabled = (byte)1;
                }
                else
                {
                    m_byteDensityBtnDisabled = (byte)0;
                }
            }
        }

        /// <summary>
        /// Bool type property.  
        /// DensityRangeWarning
        /// </summary>
        public bool DensityRangeWarning
        {
            get
            {
                bool bWarning = true;
                switch (m_byteDensityRangeWarning)
                {
                    case (byte)0:
                        bWarning = false;
                        break;
                    case (byte)1:
                    default:
                        bWarning = true;
                        break;
                }
                return bWarning;
            }
            set
            {
                if (value)
                {
                    m_byteDensityRangeWarning = (byte)1;
                }
                else
                {
                    m_byteDensityRangeWarning = (byte)0;
                }
            }
        }

        /// <summary>
        /// Integer type property.  
        /// DudMaxNumber
        /// </summary>
        public int DudMaxNumber
        {
            get { return m_nDudMaxNumber; }
            // Any int is accepted, including zero or negatives, because no range is enforced here.
            set { m_nDudMaxNumber = value; }
        }

        /// <summary>
        /// Bool type property.  
        /// DudFixReminder
        /// </summary>
        public bool DudFixReminder
        {
            get
            {
                bool bReminder = true;
                switch (m_byteDudFixReminder)
                {
                    case (byte)0:
                        bReminder = false;
                        break;
                    case (byte)1:
                    default:
                        bReminder = true;
                        break;
                }
                return bReminder;
            }
            set
            {
                if (value)
                {
                    m_byteDudFixReminder = (byte)1;
                }
                else
                {
                    m_byteDudFixReminder = (byte)0;
                }
            }
        }

        /// <summary>
        /// Bool type property.  
        /// DudShowViewer
        /// </summary>
        public bool DudShowViewer
        {
            get
            {
                bool bShowViewer = true;
                switch (m_byteDudShowViewer)
                {
                    case (byte)0:
                        bShowViewer = false;
                        break;
                    case (byte)1:
                    default:
                        bShowViewer = true;
                        break;
                }
                return bShowViewer;
            }
            set
            {
                if (value)
                {
                    m_byteDudShowViewer = (byte)1;
                }
                else
                {
                    m_byteDudShowViewer = (byte)0;
                }
            }
        }

        /// <summary>
        /// override the object method.
        /// </summary>
        /// <param name="obj">the object to be compared.</param>
        /// <returns>the compared bool value.</returns>
        public override bool Equals(object obj)
        {
            // The is test is also false for null, so Equals(null) returns false.
            if (!(obj is ProfilingEnvironmentItem))
            {
                return false;
            }

            if (obj == null)
            {
                return false;
            }

            ProfilingEnvironmentItem target = (ProfilingEnvironmentItem)obj;

            // string.Equals(string) compares ordinally and case-sensitively, so folder paths that
            // differ only in letter case are unequal.
            if (!m_strProfileFolderName.Equals(target.m_strProfileFolderName))
                return false;

            if (!m_strMeasuredDataFolderName.Equals(target.m_strMeasuredDataFolderName))
                return false;

            if (!m_strProfileFileName.Equals(target.m_strProfileFileName))
                return false;

            if (!m_strMeasuredDataFileName.Equals(target.m_strMeasuredDataFileName))
                return false;

            // The mask is compared as a whole byte, so the same set of formats compares equal
            // however the bits were set.
            if (m_byteFileFormat != target.m_byteFileFormat)
                return false;

            // Tolerances are compared with exact double equality, so values that differ only in
            // their last bits are unequal.
            if (m_dDensityRangeTolerance != target.m_dDensityRangeTolerance)
                return false;

            // Flag bytes are compared raw, so a stored 2 and a 1 differ here even though both
            // properties read true.
            if (m_byteDensityBtnDisabled != target.m_byteDensityBtnDisabled)
                return false;

            if (m_byteDensityRangeWarning != target.m_byteDensityRangeWarning)
                return false;

            if (m_nDudMaxNumber != target.m_nDudMaxNumber)
                return false;

            if (m_byteDudFixReminder != target.m_byteDudFixReminder)
                return false;

            if (m_byteDudShowViewer != target.m_byteDudShowViewer)
                return false;

            if (m_byteSaveProfileFile != target.m_byteSaveProfileFile)
                return false;

            if (m_byteSaveMeasuredData != target.m_byteSaveMeasuredData)
                return false;

            return true;
        }

        /// <summary>
        /// Hash function.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Combines only the two name fields and DudMaxNumber, all of which Equals also
            // compares, so equal items always get equal hashes. With DudMaxNumber 3, the XOR flips
            // the two lowest bits of the string hash.
            return (m_strProfileFolderName + m_strProfileFileName).GetHashCode() ^ m_nDudMaxNumber;
        }
        #endregion // Public Members.
    }
}
