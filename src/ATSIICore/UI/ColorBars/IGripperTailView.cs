/*
 * View contract for picking the gripper or tail colorbar location. The location and MaximumKey are
 * set as write-only values, and button clicks come back as parameterless events.
 */
using System;
using ATSIICore.Jobs;

namespace ATSIICore.UI.ColorBars
{
    public interface IGripperTailView
    {
        void SetColorbarLocation(EColorbarLocation colorbarLocation);

        event Action GripperButtonClicked;
        event Action TailButtonClicked;
        string MaximumKey { set; }
    }
}
