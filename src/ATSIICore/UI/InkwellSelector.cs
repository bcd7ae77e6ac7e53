/*
 * Shows sixteen clickable color swatches (inkwells) and tracks which one is selected. The
 * constructor gathers the swatches into an ordered list, numbers them 1 to 16 and wires each click
 * to select that swatch and raise InkwellSelected with its 1-based number. Callers can color,
 * disable, relabel, hide or select swatches, and each public method does its work through
 * ExecuteOnCreateThread. Callers use 1-based inkwell numbers while the list is 0-based, so lookups
 * subtract one and click handlers add one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility;

namespace ATSIICore.UI
{
    public class InkwellSelector : ScalablePanel
    {
        #region Data Members

        /// <summary>
        /// List position defines the inkwell number: index 0 is inkwell 1, index 15 is inkwell 16.
        /// </summary>
        private readonly List<SelectableColorSwatch> _colorSwatches;
        private IContainer components;
        private SelectableColorSwatch _colorSwatch1;
        private ScalableLabel m_lblTitle;
        private SelectableColorSwatch _colorSwatch2;

        private SelectableColorSwatch _colorSwatch9;
        private SelectableColorSwatch _colorSwatch4;
        private SelectableColorSwatch _colorSwatch3;
        private SelectableColorSwatch _colorSwatch8;
        private SelectableColorSwatch _colorSwatch7;
        private SelectableColorSwatch _colorSwatch6;
        private SelectableColorSwatch _colorSwatch5;

        private SelectableColorSwatch _colorSwatch16;
        private SelectableColorSwatch _colorSwatch15;
        private SelectableColorSwatch _colorSwatch14;
        private SelectableColorSwatch _colorSwatch13;
        private SelectableColorSwatch _colorSwatch12;
        private SelectableColorSwatch _colorSwatch11;
        private SelectableColorSwatch _colorSwatch10;

        /// <summary>
        /// Count of leading swatches shown; the default of 16 shows all of them, and only the
        /// VisibleInkWells setter changes it.
        /// </summary>
        private int _numVisibleColorSwatches = 16;
        
        /// <summary>
        /// Carries the 1-based inkwell number; raised on a swatch click and by
        /// SelectInkwellAndFireEvent, but not by SelectInkwell alone.
        /// </summary>
        public virtual event Action<int> InkwellSelected;

        #endregion

        public InkwellSelector()
        {
            // Must run before the list is built, because the swatch fields are null until
            // InitializeComponent creates them.
            InitializeComponent();
            _colorSwatches = new List<SelectableColorSwatch>
                             {
                                 _colorSwatch1,
                                 _colorSwatch2,
                                 _colorSwatch3,
                                 _colorSwatch4,
                                 _colorSwatch5,
                                 _colorSwatch6,
                                 _colorSwatch7,
                                 _colorSwatch8,
                                 _colorSwatch9,
                                 _colorSwatch10,
                                 _colorSwatch11,
                                 _colorSwatch12,
                                 _colorSwatch13,
                                 _colorSwatch14,
                                 _colorSwatch15,
                                 _colorSwatch16
                             };
            for (var i = 0; i < _colorSwatches.Count; i++)
            {
                // Each lambda needs its own copy of the index; capturing the shared loop variable
                // would leave every handler seeing 16 after the loop, so a click would call
                // SelectInkwell(17) and fail in the list indexer.
                var en = i;
                // Replaces the designer's InkwellUnit of 0 with 1 to 16; SetInkwellLabels may
                // overwrite it later.
                _colorSwatches[i].InkwellUnit = i + 1;
                _colorSwatches[i].ColorSwatchClicked += () => OnColorSwatchSelectedEvent(en);
            }
        }

        #region Public Methods

        public int VisibleInkWells
        {
            get { return _numVisibleColorSwatches; }
            set
            {
                // Swatches whose index is below the value stay visible. For example, 4 shows
                // inkwells 1 to 4 and hides 5 to 16; 0 or less hides all, and more than 16 shows
                // all. The stored value is not clamped.
                this.ExecuteOnCreateThread(() =>
                                           {
                                               _numVisibleColorSwatches = value;
                                               for (var index = 0; index < _colorSwatches.Count; index++)
                                               {
                                                   _colorSwatches[index].Visible = (index < value);
                                               }
                                           });
            }
        }

        /// <summary>
        /// If this call isn't made, the labels will be the swatch numbers
        /// on the Inkwell Selector. Note that they can specify up to 16
        /// strings.
        /// </summary>
        /// <param name="labels">A collection of strings specifying the
        /// labels to show for the swatches on the Inkwell Selector
        /// </param>
        public void SetInkwellLabels(IList<string> labels)
        {
            this.ExecuteOnCreateThread(() =>
                                              {
                                                  // Fewer labels than swatches is allowed; swatches
                                                  // past the last label keep their current unit and
                                                  // description.
                                                  if (labels.Count > _colorSwatches.Count)
                                                  {
                                                      throw new Exception(string.Format(
                                                          "The number of Inkwell labels [{0}] is greater than the number of available inkwells [{1}]",
                                                          labels.Count, _colorSwatches.Count));
                                                  }
                                                  for (var index = 0; index < labels.Count; index++)
                                                  {
                                                      // Each label is parsed as an integer, so a
                                                      // non-numeric label throws FormatException and stops
                                                      // the loop partway. Click events still report the
                                                      // list position plus one, whatever InkwellUnit
                                                      // holds.
                                                      _colorSwatches[index].InkwellUnit = Convert.ToInt32(labels[index]);
                                                      _colorSwatches[index].Description = labels[index];
                                                  }
                                              });
        }

        /// <summary>
        /// Sets the specified inkwell to the specified color
        /// </summary>
        /// <param name="inkWellNumber">Inkwell swatch number</param>
        /// <param name="inkWellColor">Color of inkwell</param>
        public virtual void SetInkWellColor(int inkWellNumber, Color inkWellColor)
        {
            this.ExecuteOnCreateThread(() => SetInkWellColorAndState(inkWellNumber, inkWellColor, true));
        }

        public virtual void DisableInkWell(int iInkWellNumber)
        {
            // A disabled inkwell is marked empty and its color is cleared to Color.Empty.
            this.ExecuteOnCreateThread(() => SetInkWellColorAndState(iInkWellNumber, Color.Empty, false));
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// The index comes from the constructor's captured copy. Selection is updated before
        /// subscribers are told, so they see the new selection.
        /// </summary>
        private void OnColorSwatchSelectedEvent(int colorSwatchIndex)
        {
            SelectInkwell(colorSwatchIndex + 1);
            InkwellSelected?.Invoke(colorSwatchIndex + 1);
        }

        #endregion

        #region Public Methods

        public void SelectInkwell(int inkwellNumber)
        {
            // Clearing every swatch before setting one leaves at most one selected. A number
            // outside 1 to 16 makes the list indexer throw after the others have already been
            // cleared.
            this.ExecuteOnCreateThread(() =>
                                          {
                                              // Suspending layout batches the sixteen selection
                                              // changes into a single layout pass.
                                              SuspendLayout();
                                              foreach (var csp in _colorSwatches)
                                              {
                                                  csp.SetSelected(false);
                                              }
                                              // Set the "selected" to actual selection
                                              _colorSwatches[inkwellNumber - 1].SetSelected(true);
                                              ResumeLayout(true);
                                          });
        }

        public void SelectInkwellAndFireEvent(int inkwellNumber)
        {
            // Selects the swatch and raises the event in one step, as if the user had clicked that
            // inkwell.
            this.ExecuteOnCreateThread(() =>
                                          {
                                              SelectInkwell(inkwellNumber);
                                              InkwellSelected?.Invoke(inkwellNumber);
                                          });
        }

        private void SetInkWellColorAndState(int inkWellNumber, Color inkWellColor, bool bIsInkWellOn)
        {
            // The upper bound is fixed at 16, which matches the size of the list built in the
            // constructor.
            if (inkWellNumber < 1 || inkWellNumber > 16)
            {
                throw new ArgumentException(string.Format("Ink well number is out of bounds [{0}].",
                                                          inkWellNumber));
            }

            // The empty flag is written before the color. Both setters share this path, with an
            // empty color for disabled inkwells.
            _colorSwatches[inkWellNumber - 1].IsColorSwatchEmpty = !bIsInkWellOn;
            _colorSwatches[inkWellNumber - 1].ColorSwatchColor = inkWellColor;
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (InkwellSelector));
            this._colorSwatch1 = new SelectableColorSwatch();
            this.m_lblTitle = new ScalableLabel();
            this._colorSwatch2 = new SelectableColorSwatch();
            this._colorSwatch9 = new SelectableColorSwatch();
            this._colorSwatch4 = new SelectableColorSwatch();
            this._colorSwatch3 = new SelectableColorSwatch();
            this._colorSwatch8 = new SelectableColorSwatch();
            this._colorSwatch7 = new SelectableColorSwatch();
            this._colorSwatch6 = new SelectableColorSwatch();
            this._colorSwatch5 = new SelectableColorSwatch();
            this._colorSwatch16 = new SelectableColorSwatch();
            this._colorSwatch15 = new SelectableColorSwatch();
            this._colorSwatch14 = new SelectableColorSwatch();
            this._colorSwatch13 = new SelectableColorSwatch();
            this._colorSwatch12 = new SelectableColorSwatch();
            this._colorSwatch11 = new SelectableColorSwatch();
            this._colorSwatch10 = new SelectableColorSwatch();
            this.SuspendLayout();
            // 
            // _colorSwatch1
            // 
            resources.ApplyResources(this._colorSwatch1, "_colorSwatch1");
            this._colorSwatch1.BackColor = Color.Transparent;
            this._colorSwatch1.BackGroundImageSelected = null;
            this._colorSwatch1.BackGroundImageUnSelected = null;
            this._colorSwatch1.ColorGroup = null;
            this._colorSwatch1.ColorName = null;
            this._colorSwatch1.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch1.Description = "0";
            this._colorSwatch1.InkwellUnit = 0;
            this._colorSwatch1.Name = "_colorSwatch1";
            this._colorSwatch1.Selected = false;
            this._colorSwatch1.IsFromPantoneLive = false;
            this._colorSwatch1.IsColorSwatchEmpty = true;
            // 
            // m_lblTitle
            // 
            resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
            this.m_lblTitle.BackColor = Color.Transparent;
            this.m_lblTitle.BorderColor = Color.Red;
            this.m_lblTitle.CausesValidation = false;
            this.m_lblTitle.ForeColor = Color.FromArgb(((int) (((byte) (91)))), ((int) (((byte) (91)))), ((int) (((byte) (91)))));
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.PaintBorder = false;
            this.m_lblTitle.AlraLioFontSize = EFontSize.ESmallFontAlraLio;
            this.m_lblTitle.AlraLioFontType = EFontType.EForegroundText;
            // 
            // _colorSwatch2
            // 
            resources.ApplyResources(this._colorSwatch2, "_colorSwatch2");
            this._colorSwatch2.BackColor = Color.Transparent;
            this._colorSwatch2.BackGroundImageSelected = null;
            this._colorSwatch2.BackGroundImageUnSelected = null;
            this._colorSwatch2.ColorGroup = null;
            this._colorSwatch2.ColorName = null;
            this._colorSwatch2.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch2.Description = "0";
            this._colorSwatch2.InkwellUnit = 0;
            this._colorSwatch2.Name = "_colorSwatch2";
            this._colorSwatch2.Selected = false;
            this._colorSwatch2.IsFromPantoneLive = false;
            this._colorSwatch2.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch9
            // 
            resources.ApplyResources(this._colorSwatch9, "_colorSwatch9");
            this._colorSwatch9.BackColor = Color.Transparent;
            this._colorSwatch9.BackGroundImageSelected = null;
            this._colorSwatch9.BackGroundImageUnSelected = null;
            this._colorSwatch9.ColorGroup = null;
            this._colorSwatch9.ColorName = null;
            this._colorSwatch9.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch9.Description = "0";
            this._colorSwatch9.InkwellUnit = 0;
            this._colorSwatch9.Name = "_colorSwatch9";
            this._colorSwatch9.Selected = false;
            this._colorSwatch9.IsFromPantoneLive = false;
            this._colorSwatch9.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch4
            // 
            resources.ApplyResources(this._colorSwatch4, "_colorSwatch4");
            this._colorSwatch4.BackColor = Color.Transparent;
            this._colorSwatch4.BackGroundImageSelected = null;
            this._colorSwatch4.BackGroundImageUnSelected = null;
            this._colorSwatch4.ColorGroup = null;
            this._colorSwatch4.ColorName = null;
            this._colorSwatch4.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch4.Description = "0";
            this._colorSwatch4.InkwellUnit = 0;
            this._colorSwatch4.Name = "_colorSwatch4";
            this._colorSwatch4.Selected = false;
            this._colorSwatch4.IsFromPantoneLive = false;
            this._colorSwatch4.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch3
            // 
            resources.ApplyResources(this._colorSwatch3, "_colorSwatch3");
            this._colorSwatch3.BackColor = Color.Transparent;
            this._colorSwatch3.BackGroundImageSelected = null;
            this._colorSwatch3.BackGroundImageUnSelected = null;
            this._colorSwatch3.ColorGroup = null;
            this._colorSwatch3.ColorName = null;
            this._colorSwatch3.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch3.Description = "0";
            this._colorSwatch3.InkwellUnit = 0;
            this._colorSwatch3.Name = "_colorSwatch3";
            this._colorSwatch3.Selected = false;
            this._colorSwatch3.IsFromPantoneLive = false;
            this._colorSwatch3.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch8
            // 
            resources.ApplyResources(this._colorSwatch8, "_colorSwatch8");
            this._colorSwatch8.BackColor = Color.Transparent;
            this._colorSwatch8.BackGroundImageSelected = null;
            this._colorSwatch8.BackGroundImageUnSelected = null;
            this._colorSwatch8.ColorGroup = null;
            this._colorSwatch8.ColorName = null;
            this._colorSwatch8.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch8.Description = "0";
            this._colorSwatch8.InkwellUnit = 0;
            this._colorSwatch8.Name = "_colorSwatch8";
            this._colorSwatch8.Selected = false;
            this._colorSwatch8.IsFromPantoneLive = false;
            this._colorSwatch8.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch7
            // 
            resources.ApplyResources(this._colorSwatch7, "_colorSwatch7");
            this._colorSwatch7.BackColor = Color.Transparent;
            this._colorSwatch7.BackGroundImageSelected = null;
            this._colorSwatch7.BackGroundImageUnSelected = null;
            this._colorSwatch7.ColorGroup = null;
            this._colorSwatch7.ColorName = null;
            this._colorSwatch7.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch7.Description = "0";
            this._colorSwatch7.InkwellUnit = 0;
            this._colorSwatch7.Name = "_colorSwatch7";
            this._colorSwatch7.Selected = false;
            this._colorSwatch7.IsFromPantoneLive = false;
            this._colorSwatch7.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch6
            // 
            resources.ApplyResources(this._colorSwatch6, "_colorSwatch6");
            this._colorSwatch6.BackColor = Color.Transparent;
            this._colorSwatch6.BackGroundImageSelected = null;
            this._colorSwatch6.BackGroundImageUnSelected = null;
            this._colorSwatch6.ColorGroup = null;
            this._colorSwatch6.ColorName = null;
            this._colorSwatch6.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch6.Description = "0";
            this._colorSwatch6.InkwellUnit = 0;
            this._colorSwatch6.Name = "_colorSwatch6";
            this._colorSwatch6.Selected = false;
            this._colorSwatch6.IsFromPantoneLive = false;
            this._colorSwatch6.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch5
            // 
            resources.ApplyResources(this._colorSwatch5, "_colorSwatch5");
            this._colorSwatch5.BackColor = Color.Transparent;
            this._colorSwatch5.BackGroundImageSelected = null;
            this._colorSwatch5.BackGroundImageUnSelected = null;
            this._colorSwatch5.ColorGroup = null;
            this._colorSwatch5.ColorName = null;
            this._colorSwatch5.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                 ((int) (((byte) (192)))));
            this._colorSwatch5.Description = "0";
            this._colorSwatch5.InkwellUnit = 0;
            this._colorSwatch5.Name = "_colorSwatch5";
            this._colorSwatch5.Selected = false;
            this._colorSwatch5.IsFromPantoneLive = false;
            this._colorSwatch5.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch16
            // 
            resources.ApplyResources(this._colorSwatch16, "_colorSwatch16");
            this._colorSwatch16.BackColor = Color.Transparent;
            this._colorSwatch16.BackGroundImageSelected = null;
            this._colorSwatch16.BackGroundImageUnSelected = null;
            this._colorSwatch16.ColorGroup = null;
            this._colorSwatch16.ColorName = null;
            this._colorSwatch16.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch16.Description = "0";
            this._colorSwatch16.InkwellUnit = 0;
            this._colorSwatch16.Name = "_colorSwatch16";
            this._colorSwatch16.Selected = false;
            this._colorSwatch16.IsFromPantoneLive = false;
            this._colorSwatch16.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch15
            // 
            resources.ApplyResources(this._colorSwatch15, "_colorSwatch15");
            this._colorSwatch15.BackColor = Color.Transparent;
            this._colorSwatch15.BackGroundImageSelected = null;
            this._colorSwatch15.BackGroundImageUnSelected = null;
            this._colorSwatch15.ColorGroup = null;
            this._colorSwatch15.ColorName = null;
            this._colorSwatch15.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch15.Description = "0";
            this._colorSwatch15.InkwellUnit = 0;
            this._colorSwatch15.Name = "_colorSwatch15";
            this._colorSwatch15.Selected = false;
            this._colorSwatch15.IsFromPantoneLive = false;
            this._colorSwatch15.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch14
            // 
            resources.ApplyResources(this._colorSwatch14, "_colorSwatch14");
            this._colorSwatch14.BackColor = Color.Transparent;
            this._colorSwatch14.BackGroundImageSelected = null;
            this._colorSwatch14.BackGroundImageUnSelected = null;
            this._colorSwatch14.ColorGroup = null;
            this._colorSwatch14.ColorName = null;
            this._colorSwatch14.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch14.Description = "0";
            this._colorSwatch14.InkwellUnit = 0;
            this._colorSwatch14.Name = "_colorSwatch14";
            this._colorSwatch14.Selected = false;
            this._colorSwatch14.IsFromPantoneLive = false;
            this._colorSwatch14.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch13
            // 
            resources.ApplyResources(this._colorSwatch13, "_colorSwatch13");
            this._colorSwatch13.BackColor = Color.Transparent;
            this._colorSwatch13.BackGroundImageSelected = null;
            this._colorSwatch13.BackGroundImageUnSelected = null;
            this._colorSwatch13.ColorGroup = null;
            this._colorSwatch13.ColorName = null;
            this._colorSwatch13.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch13.Description = "0";
            this._colorSwatch13.InkwellUnit = 0;
            this._colorSwatch13.Name = "_colorSwatch13";
            this._colorSwatch13.Selected = false;
            this._colorSwatch13.IsFromPantoneLive = false;
            this._colorSwatch13.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch12
            // 
            resources.ApplyResources(this._colorSwatch12, "_colorSwatch12");
            this._colorSwatch12.BackColor = Color.Transparent;
            this._colorSwatch12.BackGroundImageSelected = null;
            this._colorSwatch12.BackGroundImageUnSelected = null;
            this._colorSwatch12.ColorGroup = null;
            this._colorSwatch12.ColorName = null;
            this._colorSwatch12.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch12.Description = "0";
            this._colorSwatch12.InkwellUnit = 0;
            this._colorSwatch12.Name = "_colorSwatch12";
            this._colorSwatch12.Selected = false;
            this._colorSwatch12.IsFromPantoneLive = false;
            this._colorSwatch12.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch11
            // 
            resources.ApplyResources(this._colorSwatch11, "_colorSwatch11");
            this._colorSwatch11.BackColor = Color.Transparent;
            this._colorSwatch11.BackGroundImageSelected = null;
            this._colorSwatch11.BackGroundImageUnSelected = null;
            this._colorSwatch11.ColorGroup = null;
            this._colorSwatch11.ColorName = null;
            this._colorSwatch11.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch11.Description = "0";
            this._colorSwatch11.InkwellUnit = 0;
            this._colorSwatch11.Name = "_colorSwatch11";
            this._colorSwatch11.Selected = false;
            this._colorSwatch11.IsFromPantoneLive = false;
            this._colorSwatch11.IsColorSwatchEmpty = true;
            // 
            // _colorSwatch10
            // 
            resources.ApplyResources(this._colorSwatch10, "_colorSwatch10");
            this._colorSwatch10.BackColor = Color.Transparent;
            this._colorSwatch10.BackGroundImageSelected = null;
            this._colorSwatch10.BackGroundImageUnSelected = null;
            this._colorSwatch10.ColorGroup = null;
            this._colorSwatch10.ColorName = null;
            this._colorSwatch10.ColorSwatchColor = Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))),
                                                                  ((int) (((byte) (192)))));
            this._colorSwatch10.Description = "0";
            this._colorSwatch10.InkwellUnit = 0;
            this._colorSwatch10.Name = "_colorSwatch10";
            this._colorSwatch10.Selected = false;
            this._colorSwatch10.IsFromPantoneLive = false;
            this._colorSwatch10.IsColorSwatchEmpty = true;
            // 
            // InkwellSelector
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this._colorSwatch16);
            this.Controls.Add(this._colorSwatch15);
            this.Controls.Add(this._colorSwatch14);
            this.Controls.Add(this._colorSwatch13);
            this.Controls.Add(this._colorSwatch12);
            this.Controls.Add(this._colorSwatch11);
            this.Controls.Add(this._colorSwatch10);
            this.Controls.Add(this._colorSwatch8);
            this.Controls.Add(this._colorSwatch7);
            this.Controls.Add(this._colorSwatch6);
            this.Controls.Add(this._colorSwatch5);
            this.Controls.Add(this._colorSwatch4);
            this.Controls.Add(this._colorSwatch3);
            this.Controls.Add(this._colorSwatch9);
            this.Controls.Add(this._colorSwatch2);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this._colorSwatch1);
            this.Name = "InkwellSelector";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        #endregion
    }
}
