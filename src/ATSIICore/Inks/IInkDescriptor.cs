/*
 * Describes an ink by its display color, unique name and color library name.
 */
using System.Drawing;

namespace ATSIICore.Inks
{
    public interface IInkDescriptor
    {
		  Color GetColor();
		  string InkUniqueName { get; }
		  string ColorLibraryName { get; }
    }
}
