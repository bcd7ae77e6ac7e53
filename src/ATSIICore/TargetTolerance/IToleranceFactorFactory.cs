namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Factory interface to create new tolerance factors as needed
    /// </summary>
    public interface IToleranceFactorFactory
    {
        /// <summary>
        /// Creates a new tolerance factor
        /// </summary>
        /// <param name="factor">the factor to be used with this instance</param>
        ToleranceFactor CreateToleranceFactor(double factor);
    }
}
