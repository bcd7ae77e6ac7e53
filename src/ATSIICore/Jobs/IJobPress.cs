namespace ATSIICore.Jobs {
    /// <summary>
    /// interface to work with the press
    /// </summary>
    public interface IJobPress {
        /// <summary>
        /// Settable, so the press can be replaced on an existing job.
        /// </summary>
        PressInterface.Press Press { get; set; }

    }
}
