// Stand-in for the vendor library AlraLio.ColorContainer: IColorContainer, anything that holds a named colour of
// a colour group (inks, target colours) and can be shown as an ink-well swatch or a list entry.
using System.Drawing;

namespace AlraLio.ColorContainer
{
    public interface IColorContainer
    {
        string GetColorName();

        string GetColorGroupName();

        Color GetColor();
    }
}
