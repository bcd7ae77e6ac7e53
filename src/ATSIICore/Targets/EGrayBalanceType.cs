namespace ATSIICore.Targets
{
    /// <summary>
    /// Defines the types of gray balance targets supported by L*a*b* to density conversion
    /// </summary>
    public enum EGrayBalanceType
    {
        /// <summary>
        /// Implicit values run 0 to 3. GRAY_BALANCE_RANGE is not one of the three numbered tint
        /// targets.
        /// </summary>
        GRAY_BALANCE_1,             // Target 1, 68% tint made up of CMY
        GRAY_BALANCE_2,             // Target 2, 75% tint made up of CMY
        GRAY_BALANCE_3,             // Target 3, 82% tint made up of CMY
        GRAY_BALANCE_RANGE          // 5-80% used for High Light Delta calculations
    }
}
