// Stand-in for the vendor library AlraLio.Utility.Timers: a timer whose ticks never overlap, and a reminder
// that says when an action (calibration) is due again, with snoozing.
using System;
using System.Threading;

namespace AlraLio.Utility.Timers
{
    // Raises eTick every interval on a pool thread; a tick is skipped while the previous one still runs.
    public class SynchronizedTimer : IDisposable
    {
        private readonly object _lock = new object();
        private readonly int _iIntervalMs;
        private Timer _timer;
        private int _iInTick;

        public event GenericEventHandler eTick;

        public SynchronizedTimer(int iIntervalMs)
        {
            if (iIntervalMs <= 0)
            {
                throw new ArgumentOutOfRangeException("iIntervalMs");
            }
            _iIntervalMs = iIntervalMs;
        }

        protected SynchronizedTimer()
            : this(1000)
        {
        }

        public virtual void Start()
        {
            lock (_lock)
            {
                if (_timer == null)
                {
                    _timer = new Timer(OnTimer, null, _iIntervalMs, _iIntervalMs);
                }
            }
        }

        public virtual void Stop()
        {
            lock (_lock)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void OnTimer(object state)
        {
            if (Interlocked.CompareExchange(ref _iInTick, 1, 0) != 0)
            {
                return;
            }
            try
            {
                GenericEventHandlerHelper.FireEvent(eTick);
            }
            finally
            {
                Interlocked.Exchange(ref _iInTick, 0);
            }
        }
    }

    // An action is due when the interval has passed since it was last done; a snooze postpones the
    // reminder by the snooze time from when it was set.
    public class ActionReminderTimer
    {
        private readonly TimeSpan _interval;
        private readonly TimeSpan _snooze;
        private DateTime? _snoozeStart;

        public ActionReminderTimer(double dIntervalMinutes, double dSnoozeMinutes)
        {
            _interval = TimeSpan.FromMinutes(dIntervalMinutes);
            _snooze = TimeSpan.FromMinutes(dSnoozeMinutes);
        }

        public bool IsItTimeForAction(DateTime now, DateTime lastActionTime)
        {
            if (_snoozeStart.HasValue && now - _snoozeStart.Value < _snooze)
            {
                return false;
            }
            return now - lastActionTime >= _interval;
        }

        public void SetSnooze(DateTime snoozeStart)
        {
            _snoozeStart = snoozeStart;
        }

        public void TurnOffSnooze()
        {
            _snoozeStart = null;
        }
    }
}
