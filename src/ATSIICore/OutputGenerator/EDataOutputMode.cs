/*
 * Only two distinct values exist, because DENSITY_AND_COLORIMETRIC equals SPECTRAL and
 * DENSITY_ONLY equals DENSITY.
 */
namespace ATSIICore.OutputGenerator
{
    public enum EDataOutputMode
    {
        SPECTRAL,   
        DENSITY,
        /// <summary>
        /// A switch cannot have case labels for both an alias and its original, since they are the
        /// same constant.
        /// </summary>
        DENSITY_AND_COLORIMETRIC = SPECTRAL,
        DENSITY_ONLY = DENSITY
    }
}
