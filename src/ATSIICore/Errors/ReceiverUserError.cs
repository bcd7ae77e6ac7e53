/*
 * Collects user errors in a lock-guarded list and hands them out in batches. Producers call
 * AddUserError, and BroadcastErrors later drains the list, passing each stored UserError and the
 * scan flag to every registered listener. ClearErrors and HasErrors use the same list, so a
 * broadcast empties it just as a clear would.
 */
namespace ATSIICore.Errors
{
    using System.Collections;

    public class ReceiverUserError : IErrorBroadcaster, IErrorReporter, IUserErrorAdder, IUserErrorEvent
    {
        private readonly ArrayList m_alErrors;
        private UserErrorEvent m_userErrorEvent = null;
        public ReceiverUserError()
        {
            m_alErrors = new ArrayList();
        }

        public void BroadcastErrors(bool bIsScanError)
        {
            lock(m_alErrors.SyncRoot)
            {
                // The list is copied and emptied before any listener runs, and listeners are
                // called while the lock is still held. A listener on the same thread that adds an
                // error re-enters the lock, and its error waits for the next broadcast.
                var errors = m_alErrors.ToArray();
                ClearErrorsImpl();
                foreach (var objError in errors)
                {            
                    UserError error = objError as UserError;
                    if (error != null)
                    {
                        m_userErrorEvent?.Invoke(error, bIsScanError);
                    }
                }
            }
        }

        public void ClearErrors()
        {
            lock (m_alErrors.SyncRoot)
            {
                ClearErrorsImpl();
            }
        }

        private void ClearErrorsImpl()
        {
            m_alErrors.Clear();
        }

        public bool HasErrors()
        {
            // ReSharper disable once InconsistentlySynchronizedField
            return m_alErrors.Count > 0;
        }

        public virtual void AddUserError(UserError error)
        {
            lock (m_alErrors.SyncRoot)
            {
                m_alErrors.Add(error);
            }
        }

        public virtual void AddUserError(string message, string stackTrace)
        {
            AddUserError(new UserError(message, stackTrace));
        }

        #region IUserErrorEvent Members

        public void AddUserErrorEventListener(UserErrorEvent del)
        {
            m_userErrorEvent += del;
        }

        public void RemoveUserErrorEventListener(UserErrorEvent del)
        {
            m_userErrorEvent -= del;
        }

        #endregion
    }
}
