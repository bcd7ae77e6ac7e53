namespace ATSIICore.Jobs
{
    /// <summary>
    /// Enumerator: EJobOriginType
    ///
    /// Describes how the job was created.
    /// </summary>
    /// copydoc from SRS:
    ///Job Origin Type
    ///The format and look of a particular job (Standard, ColorCert, Pantone Color Formula Guide...). Utilization of tabs on the Job Setup wizard.
    ///It is also an object with attributes and behaviors specific for a particular instance of the object. For example, an ImageType has an attribute named TypeName with the value of "ColorCert Job"
    ///
    /// Implements derived requirements to:
    /// - require original job origin type to support existing jobs that does not already have that information
    /// - to allow easy addition of future new job origin types without having to launch all the dialogs
    /// </copydoc>
    public enum EJobOriginType
    {
        /// <summary>
        /// StandardJob is zero, so any value never set reads as a standard job. A new origin type
        /// needs a new number after 1.
        /// </summary>
        StandardJob = 0,
        ColorCertJob = 1
    }
}
