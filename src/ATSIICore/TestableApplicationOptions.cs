/*
 * Exposes the static ApplicationOptions state through instance members for IApplicationOptions and
 * IApplicationTypeSettings. It reads the shared state on every call, so values follow any later
 * SetApplicationMode. The properties are virtual and can be overridden by subclasses; the two
 * ink-well methods are not.
 */
using PressInterface;
using AlraLio.Utility.Application;

namespace ATSIICore
{
    public class TestableApplicationOptions : IApplicationOptions, IApplicationTypeSettings
    {
        public virtual bool IsDensityOnly
        {
            get { return ApplicationOptions.IsDensityOnly(); }
        }

        public virtual bool IsCapricorn
        {
            get { return ApplicationOptions.IsCapricorn(); }
        }

        public virtual bool IsBelrero
        {
            get { return ApplicationOptions.IsBelrero(); }
        }

        public virtual bool IsProfilingEnabled
        {
            get { return ApplicationOptions.IsProfilingEnabled(); }
        }

        public virtual bool IsProfilingAUIEnabled
        {
            get { return ApplicationOptions.IsProfilingAUIEnable(); }
        }

        public virtual EApplicationType ApplicationType
        {
            get { return ApplicationOptions.ApplicationType; }
        }

        public int MaximumNumberOfSupportedInkwells(EPressType pressType)
        {
            return ApplicationOptions.MaximumNumberOfSupportedInkwells(pressType);
        }

        public int MaximumInkWellsPerSideForPerfecting()
        {
            return ApplicationOptions.MaximumInkWellsPerSideForPerfecting();
        }
    }
}
