/*
 * Checks that a connected instrument still answers. Each tick of the injected timer calls
 * OnKeepAlive, which sends the keep-alive command on a separate above-normal-priority thread and
 * waits up to 8 seconds for it. A timeout or an empty response marks the instrument disconnected,
 * stops the timer and raises InstrumentDisconnectEvent. Stop, StopTimer and OnKeepAlive share one
 * lock, so stopping waits for a check in progress. SetInstrument must be called before the first
 * tick, because OnKeepAlive uses the instrument without a null check.
 */
using System.Threading;
using ATSIICore.Connection;
using AlraLio.Utility;
using AlraLio.Utility.Logging;
using AlraLio.Utility.Threading;
using AlraLio.Utility.Timers;

namespace ATSIICore.Measurement
{
    public class KeepAliveTimer : IKeepAliveTimer
    {
        #region Constants

        private const bool RUN_KEEP_ALIVE_IN_DEBUG = false;
        /// <summary>
        /// Milliseconds OnKeepAlive waits for the keep-alive thread to finish.
        /// </summary>
        private const int KEEP_ALIVE_TIMEOUT = 8000;
        public const int DEFAULT_PING_TIME = 1000;
        /// <summary>
        /// Also used as the number of milliseconds Stop waits for the lock.
        /// </summary>
        public const int EXACT_PING_TIME = 3000;

        #endregion

        #region Fields

        private readonly object m_lockKeepAliveObject = new object();
        private readonly SynchronizedTimer m_timerKeepAlive;
        private IKeepAliveInstrument m_instrument;
        private bool m_keepAliveEventEnabled;
	    /// <summary>
	    /// Set by the keep-alive thread and read only after Join succeeds. If KeepAliveProc returns
	    /// early because the instrument is not connected, the value from the previous tick remains.
	    /// </summary>
	    private bool _isKeepAliveResponseOk;
        #endregion

        #region Events

        public virtual event GenericEventWithBoolHandler InstrumentDisconnectEvent;

        #endregion

        public KeepAliveTimer(SynchronizedTimer timerKeepAlive)
        {
            m_keepAliveEventEnabled = true;
            m_timerKeepAlive = timerKeepAlive;
            m_timerKeepAlive.eTick += OnKeepAlive;
        }

        #region IKeepAliveTimer members

        public void SetInstrument(IKeepAliveInstrument instrument)
        {
            m_instrument = instrument;
        }

        

        public void Start()
        {
            StartTimer();
        }

        
        private void StartTimer()
        {
            LogKeepAliveEvent("Starting Keep Alive");
            m_timerKeepAlive.Start();
            LogKeepAliveEvent("Keep Alive Started");
        }
        
        public bool Stop()
        {
            // If a check holds the lock for more than 3000 ms, this returns false and the timer
            // keeps running.
            if (Monitor.TryEnter(m_lockKeepAliveObject, EXACT_PING_TIME))
            {
                try
                {
                    m_timerKeepAlive.Stop();
                    LogKeepAliveEvent("Keep Alive Stopped");
                }
                finally
                {
                    Monitor.Exit(m_lockKeepAliveObject);
                }
            }//Failed to get lock on keep alive
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike Stop, this waits without limit for the lock.
        /// </summary>
        public void StopTimer()
        {
            lock (m_lockKeepAliveObject)
            {
                m_timerKeepAlive.Stop();
                LogKeepAliveEvent("Keep Alive Stopped");
            }
        }

        public bool EnableKeepAliveEvent
        {
            set { m_keepAliveEventEnabled = value; }
        }

        public void OnKeepAlive()
        {
            // A tick that finds the lock held is skipped, not queued, so overlapping ticks never
            // send two keep-alive commands at once.
            if (m_keepAliveEventEnabled && Monitor.TryEnter(m_lockKeepAliveObject))
            {
                bool bStopKeepAlive = false;
                bool bBroadcastDisconnect = false;

                try
                {
                    if (!m_instrument.IsConnected())
                    {
                        // The finally block still runs; both flags are false, so only the lock is
                        // released.
                        return;
                    }

                    Thread keepAliveThread =
                        ThreadUtility.CreateAndStartThread(KeepAliveProc, "Keep Alive Thread",
                                                           ThreadPriority.AboveNormal);
			        // A Join timeout leaves the thread running; its later result no longer affects
			        // this tick.
			        if (!keepAliveThread.Join(KEEP_ALIVE_TIMEOUT) || !_isKeepAliveResponseOk)
                    {
                        ATSIIScanLogger.LogWarning("KeepAlive Thread Failed to respond in time");
                        ATSIIScanLogger.FlushLogger();
                        bStopKeepAlive = true;

                        // Clears the connected flag before the event fires, so later sends through
                        // the instrument are refused.
                        m_instrument.SetIsConnectedTurnTrueToFalse();
                        bBroadcastDisconnect = true;
                    }
                }
                finally
                {
                    // The lock is released before the disconnect event fires, so a handler that
                    // calls Stop from another thread is not held up by this check.
                    Monitor.Exit(m_lockKeepAliveObject);
                    if (bStopKeepAlive)
                    {
                        StopTimer();
                    }
                    if (bBroadcastDisconnect)
                    {
                        ATSIIScanLogger.LogEvent("Broadcasting Disconnect InstrumentDisconnectEvent");
                        ATSIIScanLogger.FlushLogger();
                        // Here the flag passed is true whenever a disconnect is broadcast, because
                        // both are set together.
                        GenericEventWithBoolHandlerHelper.FireEvent(InstrumentDisconnectEvent, bStopKeepAlive);
                        ATSIIScanLogger.LogEvent("Finished broadcasting Disconnect InstrumentDisconnectEvent");
                        ATSIIScanLogger.FlushLogger();
                    }
                }
            }
        }


        private void KeepAliveProc()
        {
            if (!m_instrument.IsConnected())
            {
                ATSIIScanLogger.LogWarning("Instrument was not connected.  Ignoring Reset LED command.");
                return;
            }
            LogKeepAliveEvent("Sending Keep Alive Command");
            _isKeepAliveResponseOk = m_instrument.SendKeepAliveCommand();
	        if (_isKeepAliveResponseOk)
            {
                LogKeepAliveEvent("Completed Sending Keep Alive Command");
            }else
                ATSIIScanLogger.LogWarning("KeepAlive Command responded with 0 byte response");
        }


        private static void LogKeepAliveEvent(string str)
        {
            ATSIIScanLogger.LogEvent(str);
            ATSIIScanLogger.FlushLogger();
        }

        #endregion

    }
}
