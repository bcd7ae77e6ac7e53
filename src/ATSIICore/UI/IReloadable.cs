namespace ATSIICore.UI
{
    /// <summary>
    /// Provide a Reload() entry point for interfacing with the TabbedControlPresenter
    /// </summary>
    public interface IReloadable
    {
        /// <summary>
        /// Takes no arguments, so an implementer must refetch its own state.
        /// </summary>
        void Reload();
    }
}
