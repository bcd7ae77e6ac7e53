/*
 * Turns ColorData into a System.Drawing.Color for on-screen display.
 */
using System.Drawing;

namespace Util
{
	public interface IColorUtility
	{
		Color GetDisplayColor(ATSIICore.ColorData colorData);
	}
}
