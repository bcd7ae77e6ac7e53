/*
 * Creates ColorLibraryController instances through virtual methods, so a subclass can return a
 * different controller; leaving out the patch type gives the SOLID filter.
 */
using ATSIICore.UI.ColorChooser;

namespace ColorLibrary.UI
{
    public class ColorLibraryControllerConstructor
    {
        public virtual ColorLibraryController GetColorLibraryController(IColorLibraryChooserView userControl, ColorLibraryModel colorModel, ColorBar.EPatchType patchType)
        {
            return new ColorLibraryController(userControl, colorModel, patchType);
        }

        public virtual ColorLibraryController GetColorLibraryController(IColorLibraryChooserView userControl, ColorLibraryModel colorModel)
        {
            // Uses the default patch type Solid
            return new ColorLibraryController(userControl, colorModel);
        }
    }
}
