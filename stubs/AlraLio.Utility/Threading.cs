// Stand-in for the vendor library AlraLio.Utility.Threading: named background threads (optionally running
// under a given culture) and a thread-safe boolean.
using System;
using System.Globalization;
using System.Threading;

namespace AlraLio.Utility.Threading
{
    public static class ThreadUtility
    {
        public static Thread CreateAndStartThread(ThreadStart start, string strName)
        {
            return CreateAndStartThread(start, strName, ThreadPriority.Normal);
        }

        public static Thread CreateAndStartThread(ThreadStart start, string strName, ThreadPriority priority)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }
            Thread thread = new Thread(start);
            thread.Name = strName;
            thread.Priority = priority;
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }
    }

    // Threads that show UI text in the user's language get that culture.
    public static class ThreadUtilityLocalCulture
    {
        public static Thread CreateAndStartThread(ThreadStart start, string strName, CultureInfo culture)
        {
            if (start == null)
            {
                throw new ArgumentNullException("start");
            }
            Thread thread = new Thread(start);
            thread.Name = strName;
            thread.IsBackground = true;
            if (culture != null)
            {
                thread.CurrentCulture = culture;
                thread.CurrentUICulture = culture;
            }
            thread.Start();
            return thread;
        }
    }

    public class SynchronizedBoolean
    {
        private readonly object _lock = new object();
        private bool _bValue;

        public SynchronizedBoolean(bool bInitialValue)
        {
            _bValue = bInitialValue;
        }

        public bool Value
        {
            get
            {
                lock (_lock)
                {
                    return _bValue;
                }
            }
            set
            {
                lock (_lock)
                {
                    _bValue = value;
                }
            }
        }

        // Sets a true value to false; returns whether it was true (only one caller wins).
        public bool TurnTrueToFalse()
        {
            lock (_lock)
            {
                bool bWasTrue = _bValue;
                _bValue = false;
                return bWasTrue;
            }
        }
    }
}
