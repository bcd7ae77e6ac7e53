/*
 * A panel of two list boxes, one for color libraries and one for colors, plus four process-color
 * ink wells and a not-used ink well, whose UI events are turned into the control's own public
 * events. Callers fill the lists through ReloadLibrariesSelectionList and
 * ReloadColorsSelectionList, choose a library with SelectLibrary and paint the ink wells with
 * SetProcessColors. The flag m_bColorChangeAllowed is shared between the reload methods and the
 * colors list handler, so that selection changes raised while the colors list is being rebuilt are
 * not forwarded to subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.ColorContainer;
using AlraLio.ColorEnumerations;
using ATSIICore.Targets;
using AlraLio.UI.Enums;
using AlraLio.UI.Scalable.Control;

namespace ColorLibrary.UI
{
    /// <summary>
    /// User Control for displaying a Color Library and the Colors in the libraries.
    /// </summary>
    public class ColorLibraryUserControl : ScalablePanel
    {
        /// <summary>
        /// Delegate definition for handling the Change in the Colour Library.
        /// </summary>
        /// <param name="selected"></param>
        public delegate void ColorLibrarySelectedEventHandler(string selected);

        /// <summary>
        /// Delegate definition for handling the changes in color group selection.
        /// </summary>
        /// <param name="selected"></param>
        public delegate void ColorSelectedEventHandler(string selected);
        /// <summary>
        /// Delegate definition to process the click on ProcessColors.
        /// </summary>
        public delegate void ProcessColorClickedEventHanlder(int index);
        /// <summary>
        /// Delegate definition for handling the changes in Target Color selection.
        /// </summary>
        /// <param name="tc"></param>
        public delegate void TargetColorSelectedEventHandler(TargetColor tc);

        /// <summary>
        /// Delegate definition for handling the Ink Well Clicked Event with no
        /// selection Event.
        /// </summary>
        public delegate void ColorNotUsedEventHandler();

        /// <summary>
        /// Inner panel that hosts both list boxes and all five ink well buttons; the control itself
        /// holds only this panel.
        /// </summary>
        private ScalablePanel m_gb;
        private BtnInkWell m_btnProcessColor1;
        private BtnInkWell m_btnProcessColor2;
        private BtnInkWell m_btnProcessColor3;
        private BtnInkWell m_btnProcessColor4;
        private BtnInkWell m_btnNotUsed;
        /// <summary>
        /// False only while a reload method is repopulating a list; read only by the colors list
        /// handler to drop selection events raised during that time.
        /// </summary>
        private bool m_bColorChangeAllowed;
        private CtrlScalableListBox m_ctrlListBoxLibrary;
        private CtrlScalableListBox m_ctrlListBoxColors;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Each of these events is checked for null before it is invoked, so raising one with no
        /// subscribers does nothing.
        /// </summary>
        public virtual event TargetColorSelectedEventHandler eTargetColorSelectedEventHandler;
        public virtual event ProcessColorClickedEventHanlder eProcessColorClickedEventHanlder;
        public virtual event ColorLibrarySelectedEventHandler eColorLibrarySelectedEventHandler;
        public virtual event ColorSelectedEventHandler eColorSelectedEventHandler;
        public virtual event ColorNotUsedEventHandler eColorNotUsedEventHandler;
        /// <summary>
        /// Constructor for the Color Library User Control.
        /// </summary>
        public ColorLibraryUserControl()
        {
            // Must run first because the list boxes are created there; the two titles set next
            // replace the designer's fixed "Library" and "Colors" with strings from the resource
            // bundle.
            InitializeComponent();
            m_bColorChangeAllowed = true;
            m_ctrlListBoxLibrary.ListBoxTitle = ATSIICore.ResourceBundleATSIICore.GetResourceBundle().GetString("Library");
            SetColorBoxText(ATSIICore.ResourceBundleATSIICore.GetResourceBundle().GetString("Colors"));
        }

        /// <summary>
        /// Method to set Custom Text for the Colors List Box
        /// </summary>
        /// <param name="strText">Name of the Custom List Box Text</param>
        public void SetColorBoxText(string strText)
        {
            // Changes only the title of the colors list, not its items.
            m_ctrlListBoxColors.ListBoxTitle = strText;
        }

        /// <summary>
        /// Property to set whether the ProcessColor ink well buttons
        /// are visible or not.
        /// </summary>
        public virtual bool ProcessColorsVisible
        {
            // Write-only; the not-used ink well keeps its own visibility.
            set
            {
                m_btnProcessColor1.Visible = value;
                m_btnProcessColor2.Visible = value;
                m_btnProcessColor3.Visible = value;
                m_btnProcessColor4.Visible = value;
            }
        }

        /// <summary>
        /// A routine to free Memory usage.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing == true) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reload the list of process colors.
        /// </summary>
        /// <param name="colors">list of new colors</param>
        public virtual void SetProcessColors(Color[] colors)
        {
            // Both checks run before any button changes, so a bad array never leaves the ink wells
            // partly updated; for example, a 3-element array throws ArgumentException and all four
            // colors stay as they were.
            if (colors == null)
            {
                throw new System.ArgumentNullException(nameof(colors));
            }

            if (colors.Length != 4)
            {
                throw new System.ArgumentException("Must be of length 4.", nameof(colors));
            }

            // Array order maps to buttons one to four: colors[0] goes to m_btnProcessColor1 and
            // colors[3] to m_btnProcessColor4.
            m_btnProcessColor1.InkColor = colors[0];
            m_btnProcessColor2.InkColor = colors[1];
            m_btnProcessColor3.InkColor = colors[2];
            m_btnProcessColor4.InkColor = colors[3];
        }

        /// <summary>
        /// Notify the listeners that a Target Color was selected.
        /// </summary>
        /// <param name="tc">Selected Target Color</param>
        public virtual void FireTargetColorSelectedEvent(TargetColor tc)
        {
            // A null color throws even when nobody is subscribed; this method does not change
            // SelectedColor.
            if (tc == null)
            {
                throw new System.ArgumentNullException(nameof(tc));
            }
            // Notify the listeners
            if (eTargetColorSelectedEventHandler != null)
            {
                eTargetColorSelectedEventHandler(tc);
            }
        }

        /// <summary>
        /// Property to obtain the color selected.
        /// </summary>
        public TargetColor SelectedColor { get; set; }

        /// <summary>
        /// Reload the List Box with new Libraries.
        /// </summary>
        /// <param name="list">List of Libraries</param>
        public virtual void ReloadLibrariesSelectionList(List<ATSIICore.TemplateColorGroup> list)
        {
            // The flag is cleared before the list is emptied and set again after it is refilled. A
            // null list leaves the box empty, null groups are skipped, and each group is shown as
            // text by its Name.
            m_bColorChangeAllowed = false;
            m_ctrlListBoxLibrary.RemoveAllItems();
            if (list != null)
            {
                foreach (ATSIICore.TemplateColorGroup colorGroup in list)
                {
                    if (colorGroup != null)
                    {
                        m_ctrlListBoxLibrary.AddItem(colorGroup.Name, EListBoxItemType.AsText);
                    }
                }
            }
            m_bColorChangeAllowed = true;
        }

        /// <summary>
        /// Select the current active Library
        /// </summary>
        /// <param name="iIndexOfSelectedLib">Library Index</param>
        public virtual void SelectLibrary(int iIndexOfSelectedLib)
        {
            // The index is passed straight to the list box with no range check here.
            this.m_ctrlListBoxLibrary.SelectListBoxIndex(iIndexOfSelectedLib);
        }

        /// <summary>
        /// Reload the List Box with new Target Colours.
        /// </summary>
        /// <param name="list">List of Target Colours</param>
        public virtual void ReloadColorsSelectionList(ArrayList list)
        {
            // Same guard pattern as the library reload. The foreach casts each ArrayList element
            // to IColorContainer, so an element of another type throws InvalidCastException
            // partway through the refill. Null entries are skipped, and each container is added as
            // an item object.
            m_bColorChangeAllowed = false;
            this.m_ctrlListBoxColors.RemoveAllItems();
            if (list != null)
            {
                foreach (IColorContainer container in list)
                {
                    if (container != null)
                    {
                        m_ctrlListBoxColors.AddItem(container);
                    }
                }
            }
            m_bColorChangeAllowed = true;
        }

        /// <summary>
        /// Routine to initialize the components
        /// </summary>
        private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColorLibraryUserControl));
            this.m_gb = new AlraLio.UI.Scalable.Control.ScalablePanel();
            this.m_ctrlListBoxColors = new AlraLio.UI.Scalable.Control.CtrlScalableListBox();
            this.m_ctrlListBoxLibrary = new AlraLio.UI.Scalable.Control.CtrlScalableListBox();
            this.m_btnNotUsed = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_btnProcessColor4 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_btnProcessColor3 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_btnProcessColor2 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_btnProcessColor1 = new AlraLio.UI.Scalable.Control.BtnInkWell();
            this.m_gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gb
            // 
            this.m_gb.AccessibleDescription = resources.GetString("m_gb.AccessibleDescription");
            this.m_gb.AccessibleName = resources.GetString("m_gb.AccessibleName");
            this.m_gb.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_gb.Anchor")));
            this.m_gb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_gb.BackgroundImage")));
            this.m_gb.Controls.Add(this.m_ctrlListBoxColors);
            this.m_gb.Controls.Add(this.m_ctrlListBoxLibrary);
            this.m_gb.Controls.Add(this.m_btnNotUsed);
            this.m_gb.Controls.Add(this.m_btnProcessColor4);
            this.m_gb.Controls.Add(this.m_btnProcessColor3);
            this.m_gb.Controls.Add(this.m_btnProcessColor2);
            this.m_gb.Controls.Add(this.m_btnProcessColor1);
            this.m_gb.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_gb.Dock")));
            this.m_gb.Enabled = ((bool)(resources.GetObject("m_gb.Enabled")));
            this.m_gb.Font = ((System.Drawing.Font)(resources.GetObject("m_gb.Font")));
            this.m_gb.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_gb.ImeMode")));
            this.m_gb.Location = ((System.Drawing.Point)(resources.GetObject("m_gb.Location")));
            this.m_gb.Name = "m_gb";
            this.m_gb.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_gb.RightToLeft")));
            this.m_gb.Size = ((System.Drawing.Size)(resources.GetObject("m_gb.Size")));
            this.m_gb.TabIndex = ((int)(resources.GetObject("m_gb.TabIndex")));
            this.m_gb.TabStop = false;
            this.m_gb.Text = resources.GetString("m_gb.Text");
            this.m_gb.Visible = ((bool)(resources.GetObject("m_gb.Visible")));
            // 
            // m_ctrlListBoxColors
            // 
            this.m_ctrlListBoxColors.AccessibleDescription = resources.GetString("m_ctrlListBoxColors.AccessibleDescription");
            this.m_ctrlListBoxColors.AccessibleName = resources.GetString("m_ctrlListBoxColors.AccessibleName");
            this.m_ctrlListBoxColors.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ctrlListBoxColors.Anchor")));
            this.m_ctrlListBoxColors.AutoScroll = ((bool)(resources.GetObject("m_ctrlListBoxColors.AutoScroll")));
            this.m_ctrlListBoxColors.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ctrlListBoxColors.AutoScrollMargin")));
            this.m_ctrlListBoxColors.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ctrlListBoxColors.AutoScrollMinSize")));
            this.m_ctrlListBoxColors.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlListBoxColors.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlListBoxColors.BackgroundImage")));
            this.m_ctrlListBoxColors.BackGroundImageSelected = null;
            this.m_ctrlListBoxColors.BackGroundImageUnSelected = null;
            this.m_ctrlListBoxColors.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ctrlListBoxColors.Dock")));
            this.m_ctrlListBoxColors.Enabled = ((bool)(resources.GetObject("m_ctrlListBoxColors.Enabled")));
            this.m_ctrlListBoxColors.FindComponentsLocation = new System.Drawing.Point(352, 31);
            this.m_ctrlListBoxColors.Font = ((System.Drawing.Font)(resources.GetObject("m_ctrlListBoxColors.Font")));
            this.m_ctrlListBoxColors.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ctrlListBoxColors.ImeMode")));
            this.m_ctrlListBoxColors.ListBoxTitle = "Colors";
            this.m_ctrlListBoxColors.Location = ((System.Drawing.Point)(resources.GetObject("m_ctrlListBoxColors.Location")));
            this.m_ctrlListBoxColors.Name = "m_ctrlListBoxColors";
            this.m_ctrlListBoxColors.PageComponentsLocation = new System.Drawing.Point(352, 142);
            this.m_ctrlListBoxColors.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ctrlListBoxColors.RightToLeft")));
            this.m_ctrlListBoxColors.Selected = false;
            this.m_ctrlListBoxColors.Size = ((System.Drawing.Size)(resources.GetObject("m_ctrlListBoxColors.Size")));
            this.m_ctrlListBoxColors.TabIndex = ((int)(resources.GetObject("m_ctrlListBoxColors.TabIndex")));
            this.m_ctrlListBoxColors.Visible = ((bool)(resources.GetObject("m_ctrlListBoxColors.Visible")));
            this.m_ctrlListBoxColors.ListBoxItemSelected += new AlraLio.UI.Scalable.Control.CtrlScalableListBox.ListBoxItemSelectedDelegate(this.m_ctrlListBoxColors_SelectedIndexChanged);
            // 
            // m_ctrlListBoxLibrary
            // 
            this.m_ctrlListBoxLibrary.AccessibleDescription = resources.GetString("m_ctrlListBoxLibrary.AccessibleDescription");
            this.m_ctrlListBoxLibrary.AccessibleName = resources.GetString("m_ctrlListBoxLibrary.AccessibleName");
            this.m_ctrlListBoxLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ctrlListBoxLibrary.Anchor")));
            this.m_ctrlListBoxLibrary.AutoScroll = ((bool)(resources.GetObject("m_ctrlListBoxLibrary.AutoScroll")));
            this.m_ctrlListBoxLibrary.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ctrlListBoxLibrary.AutoScrollMargin")));
            this.m_ctrlListBoxLibrary.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ctrlListBoxLibrary.AutoScrollMinSize")));
            this.m_ctrlListBoxLibrary.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlListBoxLibrary.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlListBoxLibrary.BackgroundImage")));
            this.m_ctrlListBoxLibrary.BackGroundImageSelected = null;
            this.m_ctrlListBoxLibrary.BackGroundImageUnSelected = null;
            this.m_ctrlListBoxLibrary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ctrlListBoxLibrary.Dock")));
            this.m_ctrlListBoxLibrary.Enabled = ((bool)(resources.GetObject("m_ctrlListBoxLibrary.Enabled")));
            this.m_ctrlListBoxLibrary.FindComponentsLocation = new System.Drawing.Point(352, 31);
            this.m_ctrlListBoxLibrary.Font = ((System.Drawing.Font)(resources.GetObject("m_ctrlListBoxLibrary.Font")));
            this.m_ctrlListBoxLibrary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ctrlListBoxLibrary.ImeMode")));
            this.m_ctrlListBoxLibrary.ListBoxTitle = "Library";
            this.m_ctrlListBoxLibrary.Location = ((System.Drawing.Point)(resources.GetObject("m_ctrlListBoxLibrary.Location")));
            this.m_ctrlListBoxLibrary.Name = "m_ctrlListBoxLibrary";
            this.m_ctrlListBoxLibrary.PageComponentsLocation = new System.Drawing.Point(352, 142);
            this.m_ctrlListBoxLibrary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ctrlListBoxLibrary.RightToLeft")));
            this.m_ctrlListBoxLibrary.Selected = false;
            this.m_ctrlListBoxLibrary.Size = ((System.Drawing.Size)(resources.GetObject("m_ctrlListBoxLibrary.Size")));
            this.m_ctrlListBoxLibrary.TabIndex = ((int)(resources.GetObject("m_ctrlListBoxLibrary.TabIndex")));
            this.m_ctrlListBoxLibrary.Visible = ((bool)(resources.GetObject("m_ctrlListBoxLibrary.Visible")));
            this.m_ctrlListBoxLibrary.ListBoxItemSelected += new AlraLio.UI.Scalable.Control.CtrlScalableListBox.ListBoxItemSelectedDelegate(this.m_ctrlListBoxLibrary_SelectedIndexChanged);
            // 
            // m_btnNotUsed
            // 
            this.m_btnNotUsed.AccessibleDescription = resources.GetString("m_btnNotUsed.AccessibleDescription");
            this.m_btnNotUsed.AccessibleName = resources.GetString("m_btnNotUsed.AccessibleName");
            this.m_btnNotUsed.AllowSelection = false;
            this.m_btnNotUsed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnNotUsed.Anchor")));
            this.m_btnNotUsed.BackColor = System.Drawing.Color.Transparent;
            this.m_btnNotUsed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnNotUsed.BackgroundImage")));
            this.m_btnNotUsed.ColorName = "";
            this.m_btnNotUsed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnNotUsed.Dock")));
            this.m_btnNotUsed.Enabled = ((bool)(resources.GetObject("m_btnNotUsed.Enabled")));
            this.m_btnNotUsed.Font = ((System.Drawing.Font)(resources.GetObject("m_btnNotUsed.Font")));
            this.m_btnNotUsed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnNotUsed.ImeMode")));
            this.m_btnNotUsed.InActive = false;
            this.m_btnNotUsed.InkColor = System.Drawing.Color.Red;
            this.m_btnNotUsed.InkWellNumber = 4;
            this.m_btnNotUsed.InkWellOn = false;
            this.m_btnNotUsed.Location = ((System.Drawing.Point)(resources.GetObject("m_btnNotUsed.Location")));
            this.m_btnNotUsed.Name = "m_btnNotUsed";
            this.m_btnNotUsed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnNotUsed.RightToLeft")));
            this.m_btnNotUsed.Selected = false;
            this.m_btnNotUsed.ShowInkWellLabel = false;
            this.m_btnNotUsed.Size = ((System.Drawing.Size)(resources.GetObject("m_btnNotUsed.Size")));
            this.m_btnNotUsed.TabIndex = ((int)(resources.GetObject("m_btnNotUsed.TabIndex")));
            this.m_btnNotUsed.Text = resources.GetString("m_btnNotUsed.Text");
            this.m_btnNotUsed.TextCentered = ((bool)(resources.GetObject("m_btnNotUsed.TextCentered")));
            this.m_btnNotUsed.TextXOffset = ((int)(resources.GetObject("m_btnNotUsed.TextXOffset")));
            this.m_btnNotUsed.Visible = ((bool)(resources.GetObject("m_btnNotUsed.Visible")));
            this.m_btnNotUsed.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            this.m_btnNotUsed.AlraLioFontStyle = AlraLio.UI.EFontStyle.Pushbutton;
            this.m_btnNotUsed.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            this.m_btnNotUsed.InkWellClickedWithNoSelection += new AlraLio.UI.Scalable.Control.BtnInkWell.InkWellClickedWithNoSelectionDelegate(this.ProcessNotUsedClicked);
            // 
            // m_btnProcessColor4
            // 
            this.m_btnProcessColor4.AccessibleDescription = resources.GetString("m_btnProcessColor4.AccessibleDescription");
            this.m_btnProcessColor4.AccessibleName = resources.GetString("m_btnProcessColor4.AccessibleName");
            this.m_btnProcessColor4.AllowSelection = false;
            this.m_btnProcessColor4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnProcessColor4.Anchor")));
            this.m_btnProcessColor4.BackColor = System.Drawing.Color.Transparent;
            this.m_btnProcessColor4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnProcessColor4.BackgroundImage")));
            this.m_btnProcessColor4.ColorName = "";
            this.m_btnProcessColor4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnProcessColor4.Dock")));
            this.m_btnProcessColor4.Enabled = ((bool)(resources.GetObject("m_btnProcessColor4.Enabled")));
            this.m_btnProcessColor4.Font = ((System.Drawing.Font)(resources.GetObject("m_btnProcessColor4.Font")));
            this.m_btnProcessColor4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnProcessColor4.ImeMode")));
            this.m_btnProcessColor4.InActive = false;
            this.m_btnProcessColor4.InkColor = System.Drawing.Color.Red;
            this.m_btnProcessColor4.InkWellNumber = 3;
            this.m_btnProcessColor4.Location = ((System.Drawing.Point)(resources.GetObject("m_btnProcessColor4.Location")));
            this.m_btnProcessColor4.Name = "m_btnProcessColor4";
            this.m_btnProcessColor4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnProcessColor4.RightToLeft")));
            this.m_btnProcessColor4.Selected = false;
            this.m_btnProcessColor4.ShowInkWellLabel = false;
            this.m_btnProcessColor4.Size = ((System.Drawing.Size)(resources.GetObject("m_btnProcessColor4.Size")));
            this.m_btnProcessColor4.TabIndex = ((int)(resources.GetObject("m_btnProcessColor4.TabIndex")));
            this.m_btnProcessColor4.Text = resources.GetString("m_btnProcessColor4.Text");
            this.m_btnProcessColor4.TextCentered = ((bool)(resources.GetObject("m_btnProcessColor4.TextCentered")));
            this.m_btnProcessColor4.TextXOffset = ((int)(resources.GetObject("m_btnProcessColor4.TextXOffset")));
            this.m_btnProcessColor4.Visible = ((bool)(resources.GetObject("m_btnProcessColor4.Visible")));
            this.m_btnProcessColor4.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            this.m_btnProcessColor4.AlraLioFontStyle = AlraLio.UI.EFontStyle.Pushbutton;
            this.m_btnProcessColor4.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            this.m_btnProcessColor4.InkWellClickedWithNoSelection += new AlraLio.UI.Scalable.Control.BtnInkWell.InkWellClickedWithNoSelectionDelegate(this.ProcessColorClicked);
            // 
            // m_btnProcessColor3
            // 
            this.m_btnProcessColor3.AccessibleDescription = resources.GetString("m_btnProcessColor3.AccessibleDescription");
            this.m_btnProcessColor3.AccessibleName = resources.GetString("m_btnProcessColor3.AccessibleName");
            this.m_btnProcessColor3.AllowSelection = false;
            this.m_btnProcessColor3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnProcessColor3.Anchor")));
            this.m_btnProcessColor3.BackColor = System.Drawing.Color.Transparent;
            this.m_btnProcessColor3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnProcessColor3.BackgroundImage")));
            this.m_btnProcessColor3.ColorName = "";
            this.m_btnProcessColor3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnProcessColor3.Dock")));
            this.m_btnProcessColor3.Enabled = ((bool)(resources.GetObject("m_btnProcessColor3.Enabled")));
            this.m_btnProcessColor3.Font = ((System.Drawing.Font)(resources.GetObject("m_btnProcessColor3.Font")));
            this.m_btnProcessColor3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnProcessColor3.ImeMode")));
            this.m_btnProcessColor3.InActive = false;
            this.m_btnProcessColor3.InkColor = System.Drawing.Color.Red;
            this.m_btnProcessColor3.InkWellNumber = 2;
            this.m_btnProcessColor3.Location = ((System.Drawing.Point)(resources.GetObject("m_btnProcessColor3.Location")));
            this.m_btnProcessColor3.Name = "m_btnProcessColor3";
            this.m_btnProcessColor3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnProcessColor3.RightToLeft")));
            this.m_btnProcessColor3.Selected = false;
            this.m_btnProcessColor3.ShowInkWellLabel = false;
            this.m_btnProcessColor3.Size = ((System.Drawing.Size)(resources.GetObject("m_btnProcessColor3.Size")));
            this.m_btnProcessColor3.TabIndex = ((int)(resources.GetObject("m_btnProcessColor3.TabIndex")));
            this.m_btnProcessColor3.Text = resources.GetString("m_btnProcessColor3.Text");
            this.m_btnProcessColor3.TextCentered = ((bool)(resources.GetObject("m_btnProcessColor3.TextCentered")));
            this.m_btnProcessColor3.TextXOffset = ((int)(resources.GetObject("m_btnProcessColor3.TextXOffset")));
            this.m_btnProcessColor3.Visible = ((bool)(resources.GetObject("m_btnProcessColor3.Visible")));
            this.m_btnProcessColor3.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            this.m_btnProcessColor3.AlraLioFontStyle = AlraLio.UI.EFontStyle.Pushbutton;
            this.m_btnProcessColor3.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            this.m_btnProcessColor3.InkWellClickedWithNoSelection += new AlraLio.UI.Scalable.Control.BtnInkWell.InkWellClickedWithNoSelectionDelegate(this.ProcessColorClicked);
            // 
            // m_btnProcessColor2
            // 
            this.m_btnProcessColor2.AccessibleDescription = resources.GetString("m_btnProcessColor2.AccessibleDescription");
            this.m_btnProcessColor2.AccessibleName = resources.GetString("m_btnProcessColor2.AccessibleName");
            this.m_btnProcessColor2.AllowSelection = false;
            this.m_btnProcessColor2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnProcessColor2.Anchor")));
            this.m_btnProcessColor2.BackColor = System.Drawing.Color.Transparent;
            this.m_btnProcessColor2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnProcessColor2.BackgroundImage")));
            this.m_btnProcessColor2.ColorName = "";
            this.m_btnProcessColor2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnProcessColor2.Dock")));
            this.m_btnProcessColor2.Enabled = ((bool)(resources.GetObject("m_btnProcessColor2.Enabled")));
            this.m_btnProcessColor2.Font = ((System.Drawing.Font)(resources.GetObject("m_btnProcessColor2.Font")));
            this.m_btnProcessColor2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnProcessColor2.ImeMode")));
            this.m_btnProcessColor2.InActive = false;
            this.m_btnProcessColor2.InkColor = System.Drawing.Color.Red;
            this.m_btnProcessColor2.Location = ((System.Drawing.Point)(resources.GetObject("m_btnProcessColor2.Location")));
            this.m_btnProcessColor2.Name = "m_btnProcessColor2";
            this.m_btnProcessColor2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnProcessColor2.RightToLeft")));
            this.m_btnProcessColor2.Selected = false;
            this.m_btnProcessColor2.ShowInkWellLabel = false;
            this.m_btnProcessColor2.Size = ((System.Drawing.Size)(resources.GetObject("m_btnProcessColor2.Size")));
            this.m_btnProcessColor2.TabIndex = ((int)(resources.GetObject("m_btnProcessColor2.TabIndex")));
            this.m_btnProcessColor2.Text = resources.GetString("m_btnProcessColor2.Text");
            this.m_btnProcessColor2.TextCentered = ((bool)(resources.GetObject("m_btnProcessColor2.TextCentered")));
            this.m_btnProcessColor2.TextXOffset = ((int)(resources.GetObject("m_btnProcessColor2.TextXOffset")));
            this.m_btnProcessColor2.Visible = ((bool)(resources.GetObject("m_btnProcessColor2.Visible")));
            this.m_btnProcessColor2.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            this.m_btnProcessColor2.AlraLioFontStyle = AlraLio.UI.EFontStyle.Pushbutton;
            this.m_btnProcessColor2.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            this.m_btnProcessColor2.InkWellClickedWithNoSelection += new AlraLio.UI.Scalable.Control.BtnInkWell.InkWellClickedWithNoSelectionDelegate(this.ProcessColorClicked);
            // 
            // m_btnProcessColor1
            // 
            this.m_btnProcessColor1.AccessibleDescription = resources.GetString("m_btnProcessColor1.AccessibleDescription");
            this.m_btnProcessColor1.AccessibleName = resources.GetString("m_btnProcessColor1.AccessibleName");
            this.m_btnProcessColor1.AllowSelection = false;
            this.m_btnProcessColor1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_btnProcessColor1.Anchor")));
            this.m_btnProcessColor1.BackColor = System.Drawing.Color.Transparent;
            this.m_btnProcessColor1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_btnProcessColor1.BackgroundImage")));
            this.m_btnProcessColor1.ColorName = "";
            this.m_btnProcessColor1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_btnProcessColor1.Dock")));
            this.m_btnProcessColor1.Enabled = ((bool)(resources.GetObject("m_btnProcessColor1.Enabled")));
            this.m_btnProcessColor1.Font = ((System.Drawing.Font)(resources.GetObject("m_btnProcessColor1.Font")));
            this.m_btnProcessColor1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_btnProcessColor1.ImeMode")));
            this.m_btnProcessColor1.InActive = false;
            this.m_btnProcessColor1.InkColor = System.Drawing.Color.Red;
            this.m_btnProcessColor1.InkWellNumber = 0;
            this.m_btnProcessColor1.Location = ((System.Drawing.Point)(resources.GetObject("m_btnProcessColor1.Location")));
            this.m_btnProcessColor1.Name = "m_btnProcessColor1";
            this.m_btnProcessColor1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_btnProcessColor1.RightToLeft")));
            this.m_btnProcessColor1.Selected = false;
            this.m_btnProcessColor1.ShowInkWellLabel = false;
            this.m_btnProcessColor1.Size = ((System.Drawing.Size)(resources.GetObject("m_btnProcessColor1.Size")));
            this.m_btnProcessColor1.TabIndex = ((int)(resources.GetObject("m_btnProcessColor1.TabIndex")));
            this.m_btnProcessColor1.Text = resources.GetString("m_btnProcessColor1.Text");
            this.m_btnProcessColor1.TextCentered = ((bool)(resources.GetObject("m_btnProcessColor1.TextCentered")));
            this.m_btnProcessColor1.TextXOffset = ((int)(resources.GetObject("m_btnProcessColor1.TextXOffset")));
            this.m_btnProcessColor1.Visible = ((bool)(resources.GetObject("m_btnProcessColor1.Visible")));
            this.m_btnProcessColor1.AlraLioFontSize = AlraLio.UI.EFontSize.Normal;
            this.m_btnProcessColor1.AlraLioFontStyle = AlraLio.UI.EFontStyle.Pushbutton;
            this.m_btnProcessColor1.AlraLioFontType = AlraLio.UI.EFontType.Regular;
            this.m_btnProcessColor1.InkWellClickedWithNoSelection += new AlraLio.UI.Scalable.Control.BtnInkWell.InkWellClickedWithNoSelectionDelegate(this.ProcessColorClicked);
            // 
            // ColorLibraryUserControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_gb);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ColorLibraryUserControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.m_gb.ResumeLayout(false);
            this.ResumeLayout(false);

        }

     
        /// <summary>
        /// Shared by all four process ink wells. Only the ink well number is forwarded, and the
        /// color and group names are dropped. The designer gives buttons 1, 3 and 4 the numbers 0,
        /// 2 and 3, so subscribers tell the buttons apart by that number.
        /// </summary>
        private void ProcessColorClicked(int iInkWell, string strColorName, string strColorGroupName)
        {
            if (eProcessColorClickedEventHanlder != null)
            {
                eProcessColorClickedEventHanlder(iInkWell);
            }
        }

        /// <summary>
        /// Wired only to the not-used ink well. All three arguments are ignored, and a
        /// parameterless event is raised.
        /// </summary>
        private void ProcessNotUsedClicked(int iInkWell, string strColorName, string strColorGroupName)
        {
            if (this.eColorNotUsedEventHandler != null)
            {
                eColorNotUsedEventHandler();
            }
        }



        /// <summary>
        /// Sends the selected item's text to subscribers; unlike the colors handler, this one does
        /// not check m_bColorChangeAllowed or the selected index.
        /// </summary>
        private void m_ctrlListBoxLibrary_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eColorLibrarySelectedEventHandler != null)
            {
                eColorLibrarySelectedEventHandler(m_ctrlListBoxLibrary.GetSelectedItem().ToString());
            }
        }

        private void m_ctrlListBoxColors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All three conditions must hold. The flag must be true, so events raised while
            // ReloadColorsSelectionList runs are dropped. A subscriber must exist. The index must
            // be above -1, so an empty or cleared selection is not reported.
            if ((m_bColorChangeAllowed == true) && (eColorSelectedEventHandler != null) && (this.m_ctrlListBoxColors.GetSelectedIndex() > -1))
            {
                eColorSelectedEventHandler(this.m_ctrlListBoxColors.GetSelectedItem().ToString());
            }

        }


    }
}
