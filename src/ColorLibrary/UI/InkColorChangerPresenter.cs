/*
 * Connects an ink-chooser view to an ink model so the user can assign library colors to ink wells
 * 1 to 16. InkColorChangerConstructor builds presenters, and its shorter overload supplies a new
 * ColorLibraryControllerConstructor. On construction the presenter paints each well that holds an
 * ink and builds a ColorLibraryModel from the model's illuminant/observer, density status,
 * application type and INI file. It attaches a color library controller to the view's color
 * chooser, subscribes to three view events and selects well 1. After that the model's
 * SelectedInkWell is the shared state: choosing a target color fills it, the empty action clears
 * it, and both then move the selection to the well IncrementSelectedInkWell returns.
 */
using System;

using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Inks;
using ATSIICore.Targets;
using ATSIICore.UI;
using Util;

using AlraLio.ColorEnumerations;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Both methods are virtual, so a subclass can return a different presenter for the same
    /// arguments.
    /// </summary>
    public class InkColorChangerConstructor
    {
        #region Methods

        public virtual InkColorChangerPresenter GetInkColorChangerPresenter(IInkChooserView form, InkColorChangerModel model, ColorDataSourceFactory factory, ColorLibraryControllerConstructor colorLibraryControllerConstructor, ATS2IniFile ats2INIFile)
        {
            return new InkColorChangerPresenter(form, model, factory, colorLibraryControllerConstructor, ats2INIFile);
        }
        public virtual InkColorChangerPresenter GetInkColorChangerPresenter(IInkChooserView form, InkColorChangerModel model, ColorDataSourceFactory factory, ATS2IniFile ats2INIFile)
        {
            return GetInkColorChangerPresenter(form, model, factory, new ColorLibraryControllerConstructor(), ats2INIFile);
        }

        #endregion Methods
    }

    public class InkColorChangerPresenter
    {
        #region Fields

        private readonly IInkChooserView _view;
        private readonly InkColorChangerModel _model;
        private readonly ColorDataSourceFactory _factory;
        private readonly ColorLibraryControllerConstructor _colorLibraryControllerConstructor;
        private readonly ATS2IniFile _ats2INIFile;
        private ColorLibraryModel _clModel;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// model, factory and colorLibraryControllerConstructor must be non-null, while view and
        /// ats2INIFile are stored as given. Initialize runs last because it reads every one of
        /// these fields.
        /// </summary>
        public InkColorChangerPresenter(IInkChooserView view, InkColorChangerModel model, ColorDataSourceFactory factory, ColorLibraryControllerConstructor colorLibraryControllerConstructor, ATS2IniFile ats2INIFile)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            if (factory == null)
            {
                throw new ArgumentNullException("factory");
            }
            if (colorLibraryControllerConstructor == null)
            {
                throw new ArgumentNullException("colorLibraryControllerConstructor");
            }

            _view = view;
            _model = model;
            _factory = factory;
            _colorLibraryControllerConstructor = colorLibraryControllerConstructor;
            _ats2INIFile = ats2INIFile;
            Initialize();
        }

        /// <summary>
        /// Leaves every field null and skips Initialize, so no view events are subscribed.
        /// </summary>
        protected InkColorChangerPresenter()
        {
        }

        #endregion Constructors

        #region Methods

        private void Initialize()
        {
            // Wells are numbered 1 to 16 inclusive. A well with no ink is skipped and its display
            // is not set here.
            for (int i = 1; i <= 16; ++i)
            {
                var ink = _model.GetInk(i);
                if (ink != null)
                {
                    _view.SetInkWellColor(i, ColorUtility.GetDisplayColor(ink.GetInkColor()));
                }
            }

            // The library model takes the ink model's viewing conditions and is kept in _clModel,
            // then handed with the view's color chooser to the controller constructor.
            _clModel = new ColorLibraryModel(_factory, _model.EIllumOBS, _model.EDensityStatus, _model.ApplicationType, _ats2INIFile);
            _colorLibraryControllerConstructor.GetColorLibraryController(_view.ColorChooser, _clModel);

            // Handlers are attached before well 1 is selected so the event raised by that
            // selection can reach InkWellSelectedHandler and set the model's selection and labels.
            _view.TargetColorSelected += TargetColorSelectedEventHandler;
            _view.InkwellSelected += InkWellSelectedHandler;
            _view.EmptyColorAction += ColorNotUsedEventHandler;

            // Select ink well 1
            _view.SelectInkwellAndFireEvent(1);
        }

        /// <summary>
        /// Does nothing when no well is selected. Otherwise the view shows tc's own color, the
        /// model stores a new Ink built from tc, and selection moves to the well
        /// IncrementSelectedInkWell returns, so repeated picks fill successive wells.
        /// </summary>
        public virtual void TargetColorSelectedEventHandler(TargetColor tc)
        {
            if (_model.IsInkWellSelected)
            {
                _view.SetInkWellColor(_model.SelectedInkWell, tc.GetColor());
                _model.SetInk(_model.SelectedInkWell, new Ink(tc));

                // See if there is a next inkwell that is valid
                _view.SelectInkwellAndFireEvent(_model.IncrementSelectedInkWell()); // Go to the next selected ink well
            }
        }

        private void InkWellSelectedHandler(int inkWell)
        {
            // Set first so that GetInk below reads the newly chosen well.
            _model.SelectedInkWell = inkWell;
            var ink = _model.GetInk(_model.SelectedInkWell);
            if (ink != null)
            {
                _view.InkName = ink.GetColorName();
                _view.LibraryName = ink.GetColorGroupName();
                // The XRGA logo shows only when the ink's calibration space is XRGA.
                _view.XRGALogoVisible = (ink.GetInkColor().GetCalibrationSpaceType() == ECalSpaceType.XRGA);
            }
            else
            {
                // An empty well blanks both labels and hides the logo so nothing from the
                // previously selected well remains.
                _view.InkName = "";
                _view.LibraryName = "";
                _view.XRGALogoVisible = false;
            }
        }

        /// <summary>
        /// Works like a color choice in reverse: the well is emptied in both view and model, then
        /// selection advances the same way.
        /// </summary>
        private void ColorNotUsedEventHandler()
        {
            if (_model.IsInkWellSelected)
            {
                _view.EmptyInkwell(_model.SelectedInkWell);
                _model.RemoveInk(_model.SelectedInkWell);
                _view.SelectInkwellAndFireEvent(_model.IncrementSelectedInkWell()); // Go to the next selected ink well
            }
        }
        #endregion Methods
    }
}
