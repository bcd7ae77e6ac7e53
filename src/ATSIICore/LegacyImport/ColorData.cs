using System;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.LegacyImport
{
    /// <summary>
    /// Fields are restored by name from legacy SOAP files and have no setters, so renaming or
    /// retyping a field breaks import.
    /// </summary>
    [Serializable]
    public class ColorData
    {
        public enum EColorDataType
        {
            EReflectances = 0,
            EColors,
            EDensities,
        }

        #region Getters & Setters

        //Note the private variables for getters are present only for maintaining
        //backward compat. May get removed in future
        private CIELABCOORD m_labCoord = new CIELABCOORD(-1, -1, -1);
        public DeviceMeasurementCondition DensitometricMeasurementCondition
        {
            get { return _densitometricMeasurementCondition; }
        }

        public DeviceMeasurementCondition ColorimetricMeasurementCondition
        {
            get { return _colorimetricMeasurementCondition; }
        }

        public ECalSpaceType CalSpaceType
        {
            get { return _calSpaceType; }
        }

        private double m_densityV = -1;
        /// <summary>
        /// Each density getter returns the field of the same letter, whatever order the fields are
        /// declared in.
        /// </summary>
        public double DensityY
        {
            get { return m_densityY; }
        }

        private double m_densityC = -1;
        public double DensityM
        {
            get { return m_densityM; }
        }

        private double m_densityM = -1;
        public double DensityC
        {
            get { return m_densityC; }
        }

        private double m_densityY = -1;
        public double DensityV
        {
            get { return m_densityV; }
        }

        // API for upper layers to get the reflectances
        public double[] arrRefls
        {
            get { return m_darrRefls; }
        }
        public double[] arrPolarizedRefls
        {
            get { return m_darrPolarizedRefls; }
        }

        // API for upper layers to get Lab coordinates
        public CIELABCOORD LabCoord
        {
            get { return m_labCoord; }
        }

        // API for upper layers to get the current Illuminant Observer being used
        public EIllumObs EIllObsUsed
        {
            get { return m_eIllObsUsed; }
        }

        // API for upper layers to get the current density status being used - ANSI_T, etc.
        public EDensityStatus DensityStatusUsed
        {
            get { return m_eDensityStatusUsed; }
        }

        #endregion

        #region Variables

        private double[] m_darrRefls;
        private double[]
            m_darrPolarizedRefls;

        private EIllumObs m_eIllObsUsed;

        private EDensityStatus m_eDensityStatusUsed;

        private ECalSpaceType _calSpaceType;
        private DeviceMeasurementCondition _colorimetricMeasurementCondition;
        private DeviceMeasurementCondition _densitometricMeasurementCondition;
        #endregion
    }
}
