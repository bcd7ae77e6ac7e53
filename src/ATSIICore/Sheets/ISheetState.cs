namespace ATSIICore.Sheets
{
    /// <summary>
    /// Interface describing sheet state.
    /// </summary>
    public interface ISheetState
    {
        /// <summary>
        /// Get the current sheet state.
        /// </summary>
        ESheetState GetState();

        /// <summary>
        /// Set the current sheet state.
        /// </summary>
        /// <param name="eSheetState">The state to set.</param>
        void SetState(ESheetState eSheetState);
    }
}
