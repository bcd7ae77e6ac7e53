namespace ATSIICore.TargetTolerance
{
    /// <summary>
    /// Interface describing a class that can adjust the wide tolerance value
    /// </summary>
    public interface IWideToleranceFactor
    {
        void SetWideTolerance(double dFactor);
        double GetWideTolerance();
    }

    /// <summary>
    /// Interface describing a class that can adjust the wide tolerance behavior
    /// </summary>
    public interface IWideToleranceMode
    {
        /// <summary>
        /// Turns wide tolerance on or off. The factor itself is set through IWideToleranceFactor.
        /// </summary>
        void SetWideToleranceMode(bool bIsWide);
    }
}
