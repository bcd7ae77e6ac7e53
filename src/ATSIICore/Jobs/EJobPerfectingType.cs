namespace ATSIICore.Jobs
{
    public enum EJobPerfectingType
    {
        /// <summary>
        /// Implicit values from zero, so ENotPerfected is the default.
        /// </summary>
        ENotPerfected,		//! A job that has no back sides (one-sided)
        EPerfecting,		//! A perfecting job which contains both front and back sides
        ESuperPerfector		//! A job printed on a Super Perfector			
    }
}
