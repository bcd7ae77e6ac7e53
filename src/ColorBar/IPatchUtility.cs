/*
 * Returns ColorData for a patch, given its ink wells, paper color, EIllumObs, density status and
 * cal-space type.
 */
using ATSIICore;
using ATSIICore.Inks;
using AlraLio.ColorEnumerations;

namespace ColorBar
{
	/// <summary>
	/// Patch services interface.
	/// </summary>
	public interface IPatchUtility
	{
		ColorData GetPatchColorData(Patch patch, InkWellsInterface inkWells, ColorData paperColor, EIllumObs illObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType);
	}
}
