/*
 * Timer abstraction using System.Timers' ElapsedEventHandler. It has write-only Interval and
 * AutoReset, Start and Stop, and an Elapsed event.
 */
using System.Timers;

namespace ATSIICore
{
    public interface ITimer
    {
        int Interval
        {
            set;
        }

        bool AutoReset
        {
            set;
        }

        void Start();

        void Stop();

        event ElapsedEventHandler Elapsed;
    }
}
