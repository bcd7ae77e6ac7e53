namespace ATSIICore.UI.Targets
{
    /// <summary>
    /// Factory for the target gray balance editor dialog
    /// </summary>
    public class DlgTargetGrayBalanceFactory : ITargetGrayBalanceFactory
    {
        /// <summary>
        /// Create a new Dialog Target Gray Balance Editor
        /// </summary>
        /// <returns>Target Gray balance view</returns>
        public ITargetGrayBalanceView CreateTargetGrayBalanceEditor()
        {
            // Each call returns a new editor instance; none is cached or shared.
            return new DlgTargetGrayBalanceEditor();
        }
    }
}
