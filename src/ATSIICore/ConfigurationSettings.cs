using AlraLio.Utility.Application;

namespace ATSIICore
{
    /// <summary>
    /// Configuration of the application, decoded from the application level granted by the licence
    /// (see ConfigurationSettingsFactory). The level is a bit field:
    ///   bit 0 (0x01)      G7 / ISO standards (always available to IntelliTrax)
    ///   bit 1 (0x02)      measurement disabled
    ///   bit 2 (0x04)      MIF disabled
    ///   bits 3-4 (0x18)   mode: 1 density, 2 spectral, 3 ICC profiling (0: spectral)
    ///   bit 5 (0x20)      Belrero application
    ///   bit 6 (0x40)      barcode reading
    /// </summary>
    public class ConfigurationSettings : IConfigurationSettings
    {
        private const int G7_ISO_BIT = 0x01;
        private const int MEASUREMENT_DISABLED_BIT = 0x02;
        private const int MIF_DISABLED_BIT = 0x04;
        private const int MODE_MASK = 0x18;
        private const int MODE_SHIFT = 3;
        private const int MODE_DENSITY = 1;
        private const int MODE_SPECTRAL = 2;
        private const int MODE_ICC = 3;
        private const int BELRERO_BIT = 0x20;
        private const int BARCODE_BIT = 0x40;

        /// <summary>
        /// Zero until Configure is called, which decodes as spectral mode with measurement and MIF
        /// available and no Belrero or barcode.
        /// </summary>
        private int _iApplicationLevel;
        private EApplicationType _applicationType;

        /// <summary>
        /// Sets the application level and the type of application the settings are decoded for
        /// </summary>
        public void Configure(int iApplicationLevel, EApplicationType applicationType)
        {
            _iApplicationLevel = iApplicationLevel;
            _applicationType = applicationType;
        }

        public EApplicationMode GetApplicationMode()
        {
            // Mask, then shift. For example, level 0x1A gives (0x1A & 0x18) >> 3 = 3, which is ICC
            // profiling. Modes 0 and 2 both give spectral.
            switch ((_iApplicationLevel & MODE_MASK) >> MODE_SHIFT)
            {
                case MODE_DENSITY:
                    return EApplicationMode.DENSITY_MODE;
                case MODE_ICC:
                    return EApplicationMode.PROFILE_ICC;
                case MODE_SPECTRAL:
                default:
                    return EApplicationMode.SPECTRAL_MODE;
            }
        }

        public bool IsBelreroApplication()
        {
            return (_iApplicationLevel & BELRERO_BIT) != 0;
        }

        public bool MeasurementAvailable()
        {
            // Inverted bit: a cleared bit means measurement is available.
            return (_iApplicationLevel & MEASUREMENT_DISABLED_BIT) == 0;
        }

        public bool IsMIFEnabled()
        {
            // Inverted like the measurement bit.
            return (_iApplicationLevel & MIF_DISABLED_BIT) == 0;
        }

        public bool IsDensityOnly()
        {
            return GetApplicationMode() == EApplicationMode.DENSITY_MODE;
        }

        public bool IsG7Enabled()
        {
            // EApplicationType.ITX gets G7 whatever bit 0 holds.
            return _applicationType == EApplicationType.ITX || (_iApplicationLevel & G7_ISO_BIT) != 0;
        }

        public bool IsISOEnabled()
        {
            // ISO follows G7 exactly; there is no separate bit.
            return IsG7Enabled();
        }

        public EApplicationType GetApplicationType()
        {
            return _applicationType;
        }

        public bool IsBarcodeEnabled()
        {
            return (_iApplicationLevel & BARCODE_BIT) != 0;
        }
    }
}
