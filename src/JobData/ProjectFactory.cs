/*
 * Creates Project instances that all receive the PressToolGraphOptions given to the constructor;
 * CreateProject is virtual, so a subclass can change what gets built.
 */
using ATSIICore.Util;

namespace JobData
{
    public class ProjectFactory
    {
        private readonly PressToolGraphOptions _pressToolGraphOptions;

        public ProjectFactory(PressToolGraphOptions pressToolGraphOptions)
        {
            _pressToolGraphOptions = pressToolGraphOptions;
        }

        protected ProjectFactory()
        {
        }

        public virtual Project CreateProject()
        {
            return new Project(_pressToolGraphOptions);
        }
    }
}
