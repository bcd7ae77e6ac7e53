/*
 * Loads a TargetColor using a color name and a color group name.
 */
using ATSIICore.Targets;

namespace ATSIICore.ColorLibrary
{
    public interface ITargetColorLoader
    {
        TargetColor LoadTargetColor(string strColorName, string strColorGroupName);
    }
}
