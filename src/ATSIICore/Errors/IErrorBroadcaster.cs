namespace ATSIICore.Errors
{
    public interface IErrorBroadcaster : IErrorReporter
    {
        /// <summary>
        /// The flag matches the bIsScanError carried by the UserErrorEvent delegate.
        /// </summary>
        void BroadcastErrors(bool bIsScanError);

        /**
          * Clears the errors and prepares for the next broadcast
         */
        void ClearErrors();
    }
}
