using System.Data.SqlClient;
using ATSIICore.Targets;
using AlraLio.ColorEnumerations;

namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Interface for generating tar-/tol data calculations
    /// </summary>
    public interface ITarTolGenerator
    {
        /// <summary>
        /// Determines if a copy from template is allowed
        /// </summary>
        bool IsCopyFromTemplateAllowed();

        /// <summary>
        /// Updates the tarTol data given a target and optional paper or template
        /// </summary>
        void UpdateTarTol(TargetColor tc, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans);

        /// <summary>
        /// Updates the tarTol data given a target and optional paper or template
        /// </summary>
        void UpdateTarTol(TargetColor tc, int iCurrentColorID, string templateColorName, EAttributeType eAttributeType, TargetColor paperColor, SqlTransaction sqlTrans);

        /// <summary>
        /// Gets the current EDensityStatus being used
        /// </summary>
        EDensityStatus GetEDensityStatus();

        /// <summary>
        /// Gets the current calibration space type being used
        /// </summary>
        ECalSpaceType GetCalibrationSpaceType();

        /// <summary>
        /// Gets the current EIllumObs being used
        /// </summary>
        EIllumObs GetEIllumObs();
    }
}
