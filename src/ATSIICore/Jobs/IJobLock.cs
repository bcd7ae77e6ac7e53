/*
 * A job lock that can be unlocked, checked, and used in a using block.
 */
using System;

namespace ATSIICore.Jobs
{
    public interface IJobLock : IDisposable
    {
        void Unlock();
        bool IsLocked { get; }
    }
}
