namespace ATSIICore.OutputGenerator
{
    /// <summary>
    /// Defines the type of the Color Log File
    /// </summary>
    public enum ECLFType
    {
        /// <summary>
        /// Implicit values are ACTUAL_VALUES 0 and REFERENCE_VALUES 1. Inserting a member renumbers
        /// those after it.
        /// </summary>
        ACTUAL_VALUES,
        REFERENCE_VALUES
    }
}
