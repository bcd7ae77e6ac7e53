using ATSIICore.Help;
using ATSIICore.Targets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using AlraLio.UI.Scalable.Form;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Localization;
using AlraLio.Utility;
using AlraLio.Help.UI;

namespace ATSIICore.UI.ColorChooser
{
    /// <summary>
    /// A color chooser that uses an ink wells and color library.
    /// </summary>
    public partial class FrmInkChooser : FrmTemplate, IInkChooserView, IColorLibraryChooserView
    {
        #region Public Events

        /// <summary>
        ///     Fired when 'Save' button is clicked.
        /// </summary>
        public event Action SaveInkColorChanger;

        /// <summary>
        /// Fired when an inkwell is selected.
        /// </summary>
        public event Action<int> InkwellSelected;

        /// <summary>
        /// Fired when a target color is selected.
        /// </summary>
        public event Action<TargetColor> TargetColorSelected;

        /// <summary>
        ///     Fired when the empty ink selected
        /// </summary>
        public event Action EmptyColorAction;

        /// <summary>
        ///     Fired when color library selected
        /// </summary>
        public event Action<string> ColorLibrarySelected;

        /// <summary>
        ///     Fired when color is selected
        /// </summary>
        public event Action<string> ColorSelected;

        /// <summary>
        /// Fired when a process ink is selected.
        /// </summary>
        public event Action<int> ProcessInkSelected;

        #endregion Public Events

        #region Private Data Members

        /// <summary>
        /// This dictionary has a ListBoxItem as the key and an 
        /// integer that represents the library index as the value.
        /// </summary>
        private readonly IDictionary<ListBoxItem, int> _availableLibraries;

        /// <summary>
        /// This dictionary has a ListBoxItem as the key and a TargetColor object as
        /// the value.
        /// </summary>
        private readonly IDictionary<ListBoxItem, TargetColor> _availableColors;

        #endregion Private Data Members

        #region Constructors
        public FrmInkChooser()
        {
            // These dictionaries are readonly. The reload methods only clear and refill them and
            // never replace them.
            _availableLibraries = new Dictionary<ListBoxItem, int>();
            _availableColors = new Dictionary<ListBoxItem, TargetColor>();

            InitializeComponent();

            CloseVisible = true;
            HelpVisible = true;
            InfoVisible = false;
            CenterPanelVisible = true;

            // The help handler and its topic path are bound once, when the form is built.
            this.HelpAction += new Action(HelpHelper.CreateHelpEventWithOutApplicationName(this.GetType(), this, "ColorBarEditor\\CBE_InkPicker.htm").DisplayHelpDialog);
            // The designer sets AutoScaleMode to None, so scaling to the screen is done here,
            // after every control exists.
            AdjustFormToUsersResolution();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Sets the four process colors for color chooser display.
        /// </summary>
        ///
        /// <exception cref="ArgumentException">Thrown when one or more arguments have unsupported or illegal values.</exception>
        ///
        /// <param name="colors">The colors.</param>
        public void SetProcessColors(IList<Color> colors)
        {
            // must make sure these are set on the UI thread so that we don't get marshaling exceptions.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                // The length check runs inside the UI-thread delegate, so with a wrong count the
                // exception is raised there and none of the four swatches changes.
                if (colors.Count != 4)
                    throw new ArgumentException("Must be of length 4.", "colors");

                // Index order is fixed: colors[0] goes to swatch 1 and colors[3] to swatch 4. The
                // click handlers report the same zero-based indices, so clicking swatch 2 reports
                // 1, which is the slot colors[1] filled.
                _processColor1.Color = colors[0];
                _processColor2.Color = colors[1];
                _processColor3.Color = colors[2];
                _processColor4.Color = colors[3];
            });
        }

        /// <summary>
        /// Reloads the library selection list.
        /// </summary>
        ///
        /// <param name="libraries">The libraries.</param>
        public void ReloadLibrariesSelectionList(IList<TemplateColorGroup> libraries)
        {
            // Every reload creates new ListBoxItem keys, so items from an earlier load no longer
            // map to anything. An empty list leaves both the dictionary and the list box empty.
            _availableLibraries.Clear();
            _lstBoxLibrary.ClearItems();

            for (int i = 0; i < libraries.Count; i++)
            {
                ListBoxItem item = new ListBoxItem(libraries[i].Name);
                // The value is the position in the list passed in. For example, the third library
                // maps to 2, which is what SelectLibrary(2) looks for.
                _availableLibraries.Add(item, i);

                _lstBoxLibrary.AddItem(item);
            }
        }

        /// <summary>
        /// Select a library.
        /// </summary>
        ///
        /// <param name="libraryIndex">Zero-based index of the library.</param>
        public void SelectLibrary(int libraryIndex)
        {
            // Selecting by index also raises ColorLibrarySelected through OnLibrarySelected, just
            // as a user click would. If no entry has this index, every item is deselected and no
            // event fires.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                foreach (KeyValuePair<ListBoxItem, int> item in _availableLibraries)
                {
                    if (item.Value == libraryIndex)
                    {
                        item.Key.Selected = true;

                        OnLibrarySelected(item.Key);
                    }
                    else
                    {
                        item.Key.Selected = false;
                    }
                }
            });
        }

        /// <summary>
        /// Reloads the colors list.
        /// </summary>
        ///
        /// <param name="targetColors">The target colors.</param>
        public void ReloadColorsSelectionList(IList<TargetColor> targetColors)
        {
            _availableColors.Clear();
            _lstBoxTargets.ClearItems();

            foreach (TargetColor targetColor in targetColors)
            {
                // The cast picks the ITargetColorContainer overload of the ListBoxItem
                // constructor. Entries are keyed by item, so two colors with the same name both
                // get rows.
                ListBoxItem item = new ListBoxItem((ITargetColorContainer)targetColor);
                _availableColors.Add(item, targetColor);

                _lstBoxTargets.AddItem(item);
            }
        }

        /// <summary>
        /// Sets a value indicating whether the process colors visible.
        /// </summary>
        ///
        /// <value>
        ///   <c>true</c> if process colors visible; otherwise, <c>false</c>.
        /// </value>
        public bool ProcessColorsVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    // All four process swatches are always shown or hidden together.
                    _processColor1.Visible = value;
                    _processColor2.Visible = value;
                    _processColor3.Visible = value;
                    _processColor4.Visible = value;
                });
            }
        }

        /// <summary>
        /// Gets the selected color. Returns null if no color is being selected.
        /// </summary>
        ///
        /// <value>
        /// The selected color.
        /// </value>
        public TargetColor SelectedColor
        {
            get
            {
                // Returns the first entry whose item is selected, or the default when nothing is
                // selected or the list is empty.
                return _availableColors.Where(availableColor => availableColor.Key.Selected).Select(availableColor => availableColor.Value).FirstOrDefault();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {

                    foreach(KeyValuePair<ListBoxItem, TargetColor> entry in _availableColors)
                    {
                        // Matching is by ColorName, so every entry sharing the name becomes
                        // selected and all others are deselected. A null value or a null ColorName
                        // on an entry throws inside the UI-thread delegate. This setter never
                        // raises ColorSelected.
                        entry.Key.Selected = entry.Value.ColorName.Equals(value.ColorName);
                    }
                });
            }
        }

        /// <summary>
        /// Fire the TargetColorSelected event.
        /// </summary>
        ///
        /// <param name="tc"> The selected target color.</param>
        public void FireTargetColorSelectedEvent(TargetColor tc)
        {
            // Lets a caller raise TargetColorSelected on the form's behalf. It does nothing when
            // there are no subscribers.
            TargetColorSelected?.Invoke(tc);
        }


        /// <summary>
        /// Sets the number visible inkwells.
        /// </summary>
        ///
        /// <param name="num">The number visible inkwells.</param>
        public void SetNumberVisibleInkwells(int num)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                // This replaces the designer default of 16 visible inkwells.
                _inkwellSelector.VisibleInkWells = num;
            });
        }

        /// <summary>
        ///     Sets the inkwell labels.
        /// </summary>
        public void SetInkwellLabels(IList<string> inkLabelsList)
        {
            _inkwellSelector.SetInkwellLabels(inkLabelsList);
        }

        /// <summary>
        /// Sets a value indicating whether the XRGA logo visible.
        /// </summary>
        ///
        /// <value>
        ///   <c>true</c> if XRGA logo visible; otherwise, <c>false</c>.
        /// </value>
        public bool XRGALogoVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    // A disabled logo stays hidden even when true is assigned. XRGALogoDisabled is
                    // read only here, so it must be set before this property to take effect.
                    _xrgaLogo.Visible = !XRGALogoDisabled && value;
                });
            }
        }

        /// <summary>
        /// Sets the name of the ink.
        /// </summary>
        ///
        /// <value>
        /// The name of the ink.
        /// </value>
        public string InkName
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _lblColorName.Text = value;
                });
            }
        }

        /// <summary>
        ///     Sets the name of the ink library.
        /// </summary>
        public string LibraryName
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _lblColorLibrary.Text = value;
                });
            }
        }

        /// <summary>
        /// Gets the color chooser.
        /// </summary>
        ///
        /// <value>
        /// The color chooser.
        /// </value>
        public IColorLibraryChooserView ColorChooser
        {
            get
            {
                // The form implements IColorLibraryChooserView itself, so the chooser is the same
                // instance.
                return this;
            }
        }

        /// <summary>
        /// Sets whether to show ink information text.
        /// </summary>
        ///
        /// <param name="bShow">true if bShow.</param>
        public void InkInformationVisible(bool bShow)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _lblColorName.Visible = bShow;
                _lblColorLibrary.Visible = bShow;
            });
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ink picker save button enable.
        /// </summary>
        ///
        /// <value>
        /// True if Ink Picker save button Enabled or false if not.
        /// </value>
        public bool InkPickerSaveButtonEnable
        {
            get { return _btnSave.Enabled; }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    _btnSave.Enabled = value;
                });
            }
        }

        /// <summary>
        /// The getter is private because only the XRGALogoVisible setter reads it.
        /// </summary>
        public bool XRGALogoDisabled { private get; set; }
        #endregion

        #region Public and Private Methods

        /// <summary>
        ///     Select one of the inkwells.
        /// </summary>
        public void SelectInkwell(int inkwellNumber)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _inkwellSelector.SelectInkwell(inkwellNumber);
            });
        }

        /// <summary>
        /// Selects the inkwell and fire event.
        /// </summary>
        ///
        /// <param name="inkwellNumber">The inkwell number.</param>
        public void SelectInkwellAndFireEvent(int inkwellNumber)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                // The selector's InkwellSelected is wired to OnInkwellSelected in
                // InitializeComponent, so an event the selector raises here reaches this form's
                // InkwellSelected subscribers. SelectInkwell above only changes the selection.
                _inkwellSelector.SelectInkwellAndFireEvent(inkwellNumber);
            });
        }

        /// <summary>
        /// Sets the ink color for the specified inkwell number.
        /// </summary>
        ///
        /// <param name="inkwellNumber">The ink number.</param>
        /// <param name="color">   The color of the ink being used.</param>
        public void SetInkWellColor(int inkwellNumber, Color color)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                _inkwellSelector.SetInkWellColor(inkwellNumber, color);
            });
        }

        /// <summary>
        /// Disables the ink well.
        /// </summary>
        ///
        /// <param name="inkwellNumber">the ink number.</param>
        public void EmptyInkwell(int inkwellNumber)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                // Emptying an inkwell is shown by disabling it in the selector.
                _inkwellSelector.DisableInkWell(inkwellNumber);
            });
        }

        /// <summary>
        /// Fires the empty color action when the empty inkwell is clicked.
        /// </summary>
        private void OnEmptyInkwell(object sender, EventArgs e)
        {
            EmptyColorAction?.Invoke();
        }
        #endregion

        #region Private and Protected Methods

        /// <summary>
        /// Fires when ever the inkwell selected event.
        /// </summary>
        ///
        /// <param name="inkwell">The inkwell.</param>
        private void OnInkwellSelected(int inkwell)
        {
            InkwellSelected?.Invoke(inkwell);
        }

        /// <summary>
        /// Fires the color selected event.
        /// </summary>
        ///
        /// <param name="obj">The object.</param>
        private void OnTargetSelected(ListBoxItem obj)
        {
            // Subscribers receive the item's Name, not the TargetColor, so they must resolve the
            // color by name.
            ColorSelected?.Invoke(obj.Name);
        }

        /// <summary>
        /// Fires the color library selected event.
        /// </summary>
        ///
        /// <param name="obj">The object.</param>
        private void OnLibrarySelected(ListBoxItem obj)
        {
            // Passes the library name, not the index stored in _availableLibraries.
            ColorLibrarySelected?.Invoke(obj.Name);
        }

        /// <summary>
        /// Fires the save ink color changer event when the save button is clicked.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnSaveClicked(object sender, EventArgs e)
        {
            // DialogResult is set before the save event so handlers already see OK. Close runs
            // last, after every subscriber has returned.
            DialogResult = DialogResult.OK;
            SaveInkColorChanger?.Invoke();
            Close();
        }

        /// <summary>
        /// Fires the process ink selected event for ink 1.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnProcess1Clicked(object sender, EventArgs e)
        {
            // Index 0 is the first process color, matching colors[0] in SetProcessColors.
            ProcessInkSelected?.Invoke(0);
        }

        /// <summary>
        /// Fires the process ink selected event for ink 2.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnProcess2Clicked(object sender, EventArgs e)
        {
            ProcessInkSelected?.Invoke(1);
        }

        /// <summary>
        /// Fires the process ink selected event for ink 3.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnProcess3Clicked(object sender, EventArgs e)
        {
            ProcessInkSelected?.Invoke(2);
        }

        /// <summary>
        /// Fires the process ink selected event for ink 4.
        /// </summary>
        ///
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void OnProcess4Clicked(object sender, EventArgs e)
        {
            ProcessInkSelected?.Invoke(3);
        }

        #endregion
    }
}
