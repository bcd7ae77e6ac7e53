/*
 * Connects a color library chooser view to a ColorLibraryModel. Construction subscribes to three
 * view events, shows the four process colors and the library list, and selects the first library
 * if there is one. Choosing a library stores its name in the model and reloads the view's colors,
 * filtered by the patch type fixed at construction. Choosing a color or a process ink raises the
 * view's target color event.
 */
using System.Collections.Generic;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Targets;
using NUnit.Framework;
using ATSIICore.UI.ColorChooser;

namespace ColorLibrary.UI
{
    public class ColorLibraryController
    {
        private readonly IColorLibraryChooserView _view;
        private readonly ColorLibraryModel _model;
        private readonly ColorBar.EPatchType _patchfilterType;

        public ColorLibraryController(IColorLibraryChooserView view, ColorLibraryModel model)
            : this(view, model, ColorBar.EPatchType.SOLID)
        {
        }

        public ColorLibraryController(IColorLibraryChooserView view, ColorLibraryModel model, ColorBar.EPatchType patchTypePatchfilter)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            if (model == null)
            {
                throw new System.ArgumentNullException("model");
            }

            _view = view;
            _model = model;
            _patchfilterType = patchTypePatchfilter;

            Initialize();
        }

        /// <summary>
        /// Called from the constructor, so an override runs before any derived constructor body.
        /// Handlers are attached first, so if SelectLibrary raises ColorLibrarySelected, the color
        /// list fills at once.
        /// </summary>
        protected virtual void Initialize()
        {
            _view.ColorLibrarySelected += ColorLibrarySelectedHandler;
            _view.ColorSelected += ColorSelectedHandler;
            _view.ProcessInkSelected += ProcessColorClickedHandler;

            // Entries 0 to 3 are Black, Cyan, Magenta and Yellow.
            System.Drawing.Color[] vals =
            {
                    _model.ProcessTargetColors[0].GetColor(), 
                    _model.ProcessTargetColors[1].GetColor(),
                    _model.ProcessTargetColors[2].GetColor(),
                    _model.ProcessTargetColors[3].GetColor()
            };
            _view.SetProcessColors(vals);

            _view.ReloadLibrariesSelectionList(_model.GetColorLibraries());
            SelectFirstColorLibrary(_model.GetColorLibraries());
        }

        /// <summary>
        /// An empty list selects nothing and leaves the color list unfilled.
        /// </summary>
        private void SelectFirstColorLibrary(IList<TemplateColorGroup> list)
        {
            if (list.Count > 0)
            {
                _view.SelectLibrary(0);
            }
        }

        /// <summary>
        /// The name is stored first because both model lookups throw while no library is loaded.
        /// </summary>
        private void ColorLibrarySelectedHandler(string selected)
        {
            _model.LoadLibraryName(selected);

            List<TargetColor> tlist = new List<TargetColor>();
            foreach (string colorName in _model.GetCurrentTargetColors(_patchfilterType))
            {
                tlist.Add(_model.GetCurrentTargetColor(colorName));
            }
            _view.ReloadColorsSelectionList(tlist);            
        }

        private void ColorSelectedHandler(string selected)
        {
            _view.SelectedColor = _model.GetCurrentTargetColor(selected);
            _view.FireTargetColorSelectedEvent(_model.GetCurrentTargetColor(selected));
        }

        private void ProcessColorClickedHandler(int index)
        {
            // index must be 0 to 3, otherwise the array access throws IndexOutOfRangeException.
            _view.FireTargetColorSelectedEvent(_model.ProcessTargetColors[index]);
        }
    }
}
