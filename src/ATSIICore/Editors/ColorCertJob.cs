/*
 * Holds the job-level values parsed from a ColorCert file. It starts from defaults: a localized
 * name stamped with the current time, XRGA, a localized colour bar name, an empty substrate, no
 * minus-paper, D50 at 2 degrees, and unfiltered measurement. IlluminantObserver combines the
 * Illuminant and ObserverAngle strings into one EIllumObs value.
 */
using AlraLio.ColorEnumerations;
using System;

namespace ATSIICore.Editors
{
    /// <summary>
    /// This data class encapsulates all the information about the job for reproduction
    /// </summary>
    class ColorCertJob
    {
        public String JobName { get; set; }

        public ECalSpaceType CalSpaceType { get; set; }

        public String ColorbarName { get; set; }

        public String SubstrateName { get; set; }

        public bool UseMinusPaper { get; set; }

        public String Illuminant { get; set; }

        public String ObserverAngle { get; set; }

        public DeviceMeasurementCondition MeasurementCondition { get; set; }

        internal ColorCertJob()
        {
            // The "g" format is the current culture's short date followed by its short time.
            JobName = String.Format(GetString("ColorCertJob"), DateTime.Now.ToString("g"));
            CalSpaceType = ECalSpaceType.XRGA;
            ColorbarName = GetString("ColorCertColorBar");
            SubstrateName = "";
            UseMinusPaper = false;
            Illuminant = "D50";
            ObserverAngle = "2";
            MeasurementCondition = DeviceMeasurementCondition.Unfiltered;
        }

        /// <summary>
        /// ObserverAngle must be exactly "10" or "2"; any other string, including "2.0", throws
        /// with a localized message. Example: Illuminant "F11" with angle "10" gives F11_10Degree.
        /// </summary>
        internal EIllumObs IlluminantObserver
        {
            get
            {
                if (ObserverAngle.Equals("10"))
                {
                    return GetIlluminantForAngle10();
                }
                
                if (ObserverAngle.Equals("2"))
                {
                    return GetIlluminantForAngle2();
                }

                throw new Exception(string.Format(GetString("ColorCertJobAngleNotSupported"), ObserverAngle));
            }
        }

        private EIllumObs GetIlluminantForAngle10()
        {
            // The illuminant is matched case-insensitively; an unknown name falls back to D50 at
            // the same angle instead of throwing.
            switch (this.Illuminant.ToLower())
            {
                case "a": return EIllumObs.A_10Degree;
                case "c": return EIllumObs.C_10Degree;
                case "d50": return EIllumObs.D50_10Degree;
                case "d65": return EIllumObs.D65_10Degree;
                case "d75": return EIllumObs.D75_10Degree;
                case "f11": return EIllumObs.F11_10Degree;
                case "f12": return EIllumObs.F12_10Degree;
                case "f2": return EIllumObs.F2_10Degree;
                case "f7": return EIllumObs.F7_10Degree;
            }
            return EIllumObs.D50_10Degree;
        }

        private EIllumObs GetIlluminantForAngle2()
        {
            switch (this.Illuminant.ToLower())
            {
                case "a": return EIllumObs.A_2Degree;
                case "c": return EIllumObs.C_2Degree;
                case "d50": return EIllumObs.D50_2Degree;
                case "d65": return EIllumObs.D65_2Degree;
                case "d75": return EIllumObs.D75_2Degree;
                case "f11": return EIllumObs.F11_2Degree;
                case "f12": return EIllumObs.F12_2Degree;
                case "f2": return EIllumObs.F2_2Degree;
                case "f7": return EIllumObs.F7_2Degree;
            }

            return EIllumObs.D50_2Degree;
        }

        private static string GetString(string keyword)
        {
            return ResourceBundleATSIICore.GetResourceBundle().GetString(keyword);
        }
    }
}
