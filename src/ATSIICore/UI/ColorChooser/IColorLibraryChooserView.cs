/*
 * View contract for picking a color from libraries or from process inks. The presenter fills the
 * lists and sets the selection, and picks come back as four events that carry a library name, a
 * color name, a TargetColor or a process ink number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ATSIICore.Targets;

namespace ATSIICore.UI.ColorChooser
{
    public interface IColorLibraryChooserView
    {
        event Action<string> ColorLibrarySelected;
        event Action<string> ColorSelected;
        event Action<TargetColor> TargetColorSelected; 
        event Action<int> ProcessInkSelected;

        void SetProcessColors(IList<Color> colors);
        void ReloadLibrariesSelectionList(IList<TemplateColorGroup> libraries);
        /// <summary>
        /// Selects a library by its int position, while ColorLibrarySelected reports a string, so
        /// callers translate between the two.
        /// </summary>
        void SelectLibrary(int libraryIndex);
        void ReloadColorsSelectionList(IList<TargetColor> targetColors);
        TargetColor SelectedColor { get; set; }
        void FireTargetColorSelectedEvent(TargetColor tc);
        bool ProcessColorsVisible { set; }
    }
}
