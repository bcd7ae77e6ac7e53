/*
 * Contract for the ink chooser dialog: a set of numbered inkwells plus an embedded
 * IColorLibraryChooserView. Extending IWin32Window lets it act as the owner of other dialogs.
 * ISynchronizeInvoke lets callers on other threads marshal calls onto its UI thread through
 * InvokeRequired and Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Targets;
using ATSIICore.UI.ColorChooser;
using AlraLio.UI.Scalable.Form;

namespace ATSIICore.UI
{
    public interface IInkChooserView : IWin32Window, IKeyCallThrough, ISynchronizeInvoke
    {
        event Action<int> InkwellSelected;
        event Action<TargetColor> TargetColorSelected;
        event Action EmptyColorAction;
        event Action CloseAction;
        event Action SaveInkColorChanger;

        bool XRGALogoVisible { set; }
        string InkName { set; }
        string LibraryName { set; }
        IColorLibraryChooserView ColorChooser { get; }

        void SelectInkwell(int inkwellNumber);
        void SelectInkwellAndFireEvent(int inkwellNumber);
        void SetInkWellColor(int inkwellNumber, Color color);
        void EmptyInkwell(int inkwellNumber);
        bool InkPickerSaveButtonEnable { set; }
    }
}
