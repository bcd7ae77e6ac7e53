/*
 * Shows a press's ink wells as a top row and a bottom row. Each row is a PnlPressSideInkWells
 * paired with a perfecting-symbol panel, and all four panels are built from resources in
 * InitializeComponent. Public calls take a bTop flag, or separate top and bottom arguments, and
 * pass the request to the matching row; UnSelectAllInkWells and SelectedInkWells cover both rows.
 * Clicks raised by either row come back through two private handlers, which add the side and
 * re-raise them as InkWellClicked. InitializeComponent must run before any other member, because
 * every method uses the child panels it creates.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using AlraLio.ColorContainer;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore
{
    /// <summary>
    /// Summary description for PnlPressInkWells.
    /// </summary>
    public class PnlPressInkWells : ScalablePanel
    {
        /// <summary>
        /// Child panels created in InitializeComponent. SetEnabledInkWells enables or disables each
        /// side's symbol panel and ink-well row together.
        /// </summary>
        private PnlPerfectingSymbolTop m_pnlPerfectingSymbolTop;
        private PnlPressSideInkWells m_pnlPressSideInkWellsTop;
        private PnlPressSideInkWells m_pnlPressSideInkWellsBottom;
        private PnlPerfectingSymbolBottom m_pnlPerfectingSymbolBottom;
        
        /// <summary>
        /// bTop is true when the click came from the top row and false when it came from the bottom
        /// row, as set by the forwarding handlers below.
        /// </summary>
        public delegate void InkWellClickedDelegate(int iInkWellNumber, string strColorName, string strColorGroupName, bool bTop);
        public event InkWellClickedDelegate InkWellClicked;

        //---------------------------------------------------------------
        public PnlPressInkWells()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Starts with no descriptors on either side, which hides the bottom perfecting symbol
            // until a bottom array is loaded.
            LoadInkWells(0, null);
        }
        //---------------------------------------------------------------
        public void SetEnabledInkWells(bool bIsTop, bool bIsEnabled)
        {
            if (bIsTop)
            {
                m_pnlPerfectingSymbolTop.Enabled = bIsEnabled;
                m_pnlPressSideInkWellsTop.Enabled = bIsEnabled;
            }
            else
            {
                m_pnlPerfectingSymbolBottom.Enabled = bIsEnabled;
                m_pnlPressSideInkWellsBottom.Enabled = bIsEnabled;
            }
        }
        //---------------------------------------------------------------
        public void LoadInkWells(int iStartInkWellTop, IColorContainer[] inkDescriptorsTop, int iStartInkWellBottom, IColorContainer[] inkDescriptorsBottom)
        {
            // Only the bottom symbol's visibility follows its data. A null bottom array hides it,
            // and any array, even an empty one, shows it. The top symbol is left as it was set.
            m_pnlPerfectingSymbolBottom.Visible = (inkDescriptorsBottom != null);

            m_pnlPressSideInkWellsTop.LoadInkWells(inkDescriptorsTop, iStartInkWellTop);
            m_pnlPressSideInkWellsBottom.LoadInkWells(inkDescriptorsBottom, iStartInkWellBottom);
        }
        //---------------------------------------------------------------
        public void LoadInkWells(int iStartInkWell, IColorContainer[] inkDescriptors)
        {
            // Single-sided load: passing null for the bottom side also hides the bottom perfecting
            // symbol.
            LoadInkWells(iStartInkWell, inkDescriptors, 0, null);
        }
        //---------------------------------------------------------------
        public void LoadInkWell(int iInkWellNumber, bool bTop, IColorContainer inkDescriptor)
        {
            if (bTop)
            {
                m_pnlPressSideInkWellsTop.LoadInkWell(iInkWellNumber, inkDescriptor);
            }
            else
            {
                m_pnlPressSideInkWellsBottom.LoadInkWell(iInkWellNumber, inkDescriptor);
            }
        }
        //---------------------------------------------------------------
        public void SelectInkWell(int iInkwellNum, bool bTop, bool bSelect)
        {
            if (bTop)
                m_pnlPressSideInkWellsTop.SelectInkWell(iInkwellNum, bSelect);
            else
                m_pnlPressSideInkWellsBottom.SelectInkWell(iInkwellNum, bSelect);
        }
        //---------------------------------------------------------------
        public bool IsFromPantoneLive(int iInkWellNumber, bool bTop)
        {
            if (bTop)
                return (m_pnlPressSideInkWellsTop.IsFromPantoneLive(iInkWellNumber));
            else
                return (m_pnlPressSideInkWellsBottom.IsFromPantoneLive(iInkWellNumber));
        }
        //---------------------------------------------------------------
        public void UnSelectAllInkWells()
        {
            // Clears the top row first, then the bottom row.
            UnSelectAllInkWells(true);
            UnSelectAllInkWells(false);
        }
        //---------------------------------------------------------------
        public void UnSelectAllInkWells(bool bTop)
        {
            if (bTop)
                m_pnlPressSideInkWellsTop.UnSelectAllInkWells();
            else
                m_pnlPressSideInkWellsBottom.UnSelectAllInkWells();
        }

        /// <summary>
        /// Builds a new array on each read, listing top selections first and then bottom ones. For
        /// example, top {2, 5} and bottom {1} give (2, true), (5, true), (1, false).
        /// </summary>
        public InkWellInfo[] SelectedInkWells
        {
            get
            {
                List<InkWellInfo> inkWellInfoList = new List<InkWellInfo>();
                foreach (int i in m_pnlPressSideInkWellsTop.SelectedInkWells)
                {
                    inkWellInfoList.Add(new InkWellInfo(i, true));
                }
                foreach (int i in m_pnlPressSideInkWellsBottom.SelectedInkWells)
                {
                    inkWellInfoList.Add(new InkWellInfo(i, false));
                }

                return inkWellInfoList.ToArray();
            }
        }
        //---------------------------------------------------------------
        #region Methods for Event Handlers

        private void OnInkWellTopClicked(int iInkWellNumber, string strColorName, string strColorGroupName)
        {
            // Raised only when at least one handler is attached; the trailing true marks the click
            // as coming from the top row.
            if (InkWellClicked != null)
                InkWellClicked(iInkWellNumber, strColorName, strColorGroupName, true);
        }

        /// <summary>
        /// Works like the top handler, but passes false to mark the bottom row.
        /// </summary>
        private void OnInkWellBottomClicked(int iInkWellNumber, string strColorName, string strColorGroupName)
        {
            if (InkWellClicked != null)
                InkWellClicked(iInkWellNumber, strColorName, strColorGroupName, false);
        }

        #endregion
        //---------------------------------------------------------------
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new System.Resources.ResourceManager(typeof(PnlPressInkWells));
            this.m_pnlPerfectingSymbolTop = new AlraLio.UI.Scalable.Control.PnlPerfectingSymbolTop();
            this.m_pnlPerfectingSymbolBottom = new AlraLio.UI.Scalable.Control.PnlPerfectingSymbolBottom();
            this.m_pnlPressSideInkWellsTop = new PnlPressSideInkWells();
            this.m_pnlPressSideInkWellsBottom = new PnlPressSideInkWells();
            this.SuspendLayout();
            // 
            // m_pnlPerfectingSymbolTop
            // 
            this.m_pnlPerfectingSymbolTop.AccessibleDescription = resources.GetString("m_pnlPerfectingSymbolTop.AccessibleDescription");
            this.m_pnlPerfectingSymbolTop.AccessibleName = resources.GetString("m_pnlPerfectingSymbolTop.AccessibleName");
            this.m_pnlPerfectingSymbolTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlPerfectingSymbolTop.Anchor")));
            this.m_pnlPerfectingSymbolTop.AutoScroll = ((bool)(resources.GetObject("m_pnlPerfectingSymbolTop.AutoScroll")));
            this.m_pnlPerfectingSymbolTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlPerfectingSymbolTop.AutoScrollMargin")));
            this.m_pnlPerfectingSymbolTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlPerfectingSymbolTop.AutoScrollMinSize")));
            this.m_pnlPerfectingSymbolTop.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlPerfectingSymbolTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlPerfectingSymbolTop.BackgroundImage")));
            this.m_pnlPerfectingSymbolTop.BackGroundImageSelected = null;
            this.m_pnlPerfectingSymbolTop.BackGroundImageUnSelected = null;
            this.m_pnlPerfectingSymbolTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlPerfectingSymbolTop.Dock")));
            this.m_pnlPerfectingSymbolTop.Enabled = ((bool)(resources.GetObject("m_pnlPerfectingSymbolTop.Enabled")));
            this.m_pnlPerfectingSymbolTop.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlPerfectingSymbolTop.Font")));
            this.m_pnlPerfectingSymbolTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlPerfectingSymbolTop.ImeMode")));
            this.m_pnlPerfectingSymbolTop.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlPerfectingSymbolTop.Location")));
            this.m_pnlPerfectingSymbolTop.Name = "m_pnlPerfectingSymbolTop";
            this.m_pnlPerfectingSymbolTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlPerfectingSymbolTop.RightToLeft")));
            this.m_pnlPerfectingSymbolTop.Selected = false;
            this.m_pnlPerfectingSymbolTop.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlPerfectingSymbolTop.Size")));
            this.m_pnlPerfectingSymbolTop.TabIndex = ((int)(resources.GetObject("m_pnlPerfectingSymbolTop.TabIndex")));
            this.m_pnlPerfectingSymbolTop.Visible = ((bool)(resources.GetObject("m_pnlPerfectingSymbolTop.Visible")));
            // 
            // m_pnlPerfectingSymbolBottom
            // 
            this.m_pnlPerfectingSymbolBottom.AccessibleDescription = resources.GetString("m_pnlPerfectingSymbolBottom.AccessibleDescription");
            this.m_pnlPerfectingSymbolBottom.AccessibleName = resources.GetString("m_pnlPerfectingSymbolBottom.AccessibleName");
            this.m_pnlPerfectingSymbolBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlPerfectingSymbolBottom.Anchor")));
            this.m_pnlPerfectingSymbolBottom.AutoScroll = ((bool)(resources.GetObject("m_pnlPerfectingSymbolBottom.AutoScroll")));
            this.m_pnlPerfectingSymbolBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlPerfectingSymbolBottom.AutoScrollMargin")));
            this.m_pnlPerfectingSymbolBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlPerfectingSymbolBottom.AutoScrollMinSize")));
            this.m_pnlPerfectingSymbolBottom.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlPerfectingSymbolBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlPerfectingSymbolBottom.BackgroundImage")));
            this.m_pnlPerfectingSymbolBottom.BackGroundImageSelected = null;
            this.m_pnlPerfectingSymbolBottom.BackGroundImageUnSelected = null;
            this.m_pnlPerfectingSymbolBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlPerfectingSymbolBottom.Dock")));
            this.m_pnlPerfectingSymbolBottom.Enabled = ((bool)(resources.GetObject("m_pnlPerfectingSymbolBottom.Enabled")));
            this.m_pnlPerfectingSymbolBottom.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlPerfectingSymbolBottom.Font")));
            this.m_pnlPerfectingSymbolBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlPerfectingSymbolBottom.ImeMode")));
            this.m_pnlPerfectingSymbolBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlPerfectingSymbolBottom.Location")));
            this.m_pnlPerfectingSymbolBottom.Name = "m_pnlPerfectingSymbolBottom";
            this.m_pnlPerfectingSymbolBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlPerfectingSymbolBottom.RightToLeft")));
            this.m_pnlPerfectingSymbolBottom.Selected = false;
            this.m_pnlPerfectingSymbolBottom.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlPerfectingSymbolBottom.Size")));
            this.m_pnlPerfectingSymbolBottom.TabIndex = ((int)(resources.GetObject("m_pnlPerfectingSymbolBottom.TabIndex")));
            this.m_pnlPerfectingSymbolBottom.Visible = ((bool)(resources.GetObject("m_pnlPerfectingSymbolBottom.Visible")));
            // 
            // m_pnlPressSideInkWellsTop
            // 
            this.m_pnlPressSideInkWellsTop.AccessibleDescription = resources.GetString("m_pnlPressSideInkWellsTop.AccessibleDescription");
            this.m_pnlPressSideInkWellsTop.AccessibleName = resources.GetString("m_pnlPressSideInkWellsTop.AccessibleName");
            this.m_pnlPressSideInkWellsTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlPressSideInkWellsTop.Anchor")));
            this.m_pnlPressSideInkWellsTop.AutoScroll = ((bool)(resources.GetObject("m_pnlPressSideInkWellsTop.AutoScroll")));
            this.m_pnlPressSideInkWellsTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlPressSideInkWellsTop.AutoScrollMargin")));
            this.m_pnlPressSideInkWellsTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlPressSideInkWellsTop.AutoScrollMinSize")));
            this.m_pnlPressSideInkWellsTop.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlPressSideInkWellsTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlPressSideInkWellsTop.BackgroundImage")));
            this.m_pnlPressSideInkWellsTop.BackGroundImageSelected = null;
            this.m_pnlPressSideInkWellsTop.BackGroundImageUnSelected = null;
            this.m_pnlPressSideInkWellsTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlPressSideInkWellsTop.Dock")));
            this.m_pnlPressSideInkWellsTop.Enabled = ((bool)(resources.GetObject("m_pnlPressSideInkWellsTop.Enabled")));
            this.m_pnlPressSideInkWellsTop.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlPressSideInkWellsTop.Font")));
            this.m_pnlPressSideInkWellsTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlPressSideInkWellsTop.ImeMode")));
            this.m_pnlPressSideInkWellsTop.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlPressSideInkWellsTop.Location")));
            this.m_pnlPressSideInkWellsTop.Name = "m_pnlPressSideInkWellsTop";
            this.m_pnlPressSideInkWellsTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlPressSideInkWellsTop.RightToLeft")));
            this.m_pnlPressSideInkWellsTop.Selected = false;
            this.m_pnlPressSideInkWellsTop.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlPressSideInkWellsTop.Size")));
            this.m_pnlPressSideInkWellsTop.TabIndex = ((int)(resources.GetObject("m_pnlPressSideInkWellsTop.TabIndex")));
            this.m_pnlPressSideInkWellsTop.Visible = ((bool)(resources.GetObject("m_pnlPressSideInkWellsTop.Visible")));
            this.m_pnlPressSideInkWellsTop.InkWellClicked += new PnlPressSideInkWells.InkWellClickedDelegate(this.OnInkWellTopClicked);
            // 
            // m_pnlPressSideInkWellsBottom
            // 
            this.m_pnlPressSideInkWellsBottom.AccessibleDescription = resources.GetString("m_pnlPressSideInkWellsBottom.AccessibleDescription");
            this.m_pnlPressSideInkWellsBottom.AccessibleName = resources.GetString("m_pnlPressSideInkWellsBottom.AccessibleName");
            this.m_pnlPressSideInkWellsBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_pnlPressSideInkWellsBottom.Anchor")));
            this.m_pnlPressSideInkWellsBottom.AutoScroll = ((bool)(resources.GetObject("m_pnlPressSideInkWellsBottom.AutoScroll")));
            this.m_pnlPressSideInkWellsBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_pnlPressSideInkWellsBottom.AutoScrollMargin")));
            this.m_pnlPressSideInkWellsBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_pnlPressSideInkWellsBottom.AutoScrollMinSize")));
            this.m_pnlPressSideInkWellsBottom.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlPressSideInkWellsBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_pnlPressSideInkWellsBottom.BackgroundImage")));
            this.m_pnlPressSideInkWellsBottom.BackGroundImageSelected = null;
            this.m_pnlPressSideInkWellsBottom.BackGroundImageUnSelected = null;
            this.m_pnlPressSideInkWellsBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_pnlPressSideInkWellsBottom.Dock")));
            this.m_pnlPressSideInkWellsBottom.Enabled = ((bool)(resources.GetObject("m_pnlPressSideInkWellsBottom.Enabled")));
            this.m_pnlPressSideInkWellsBottom.Font = ((System.Drawing.Font)(resources.GetObject("m_pnlPressSideInkWellsBottom.Font")));
            this.m_pnlPressSideInkWellsBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_pnlPressSideInkWellsBottom.ImeMode")));
            this.m_pnlPressSideInkWellsBottom.Location = ((System.Drawing.Point)(resources.GetObject("m_pnlPressSideInkWellsBottom.Location")));
            this.m_pnlPressSideInkWellsBottom.Name = "m_pnlPressSideInkWellsBottom";
            this.m_pnlPressSideInkWellsBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_pnlPressSideInkWellsBottom.RightToLeft")));
            this.m_pnlPressSideInkWellsBottom.Selected = false;
            this.m_pnlPressSideInkWellsBottom.Size = ((System.Drawing.Size)(resources.GetObject("m_pnlPressSideInkWellsBottom.Size")));
            this.m_pnlPressSideInkWellsBottom.TabIndex = ((int)(resources.GetObject("m_pnlPressSideInkWellsBottom.TabIndex")));
            this.m_pnlPressSideInkWellsBottom.Visible = ((bool)(resources.GetObject("m_pnlPressSideInkWellsBottom.Visible")));
            this.m_pnlPressSideInkWellsBottom.InkWellClicked += new PnlPressSideInkWells.InkWellClickedDelegate(this.OnInkWellBottomClicked);
            // 
            // PnlPressInkWells
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_pnlPressSideInkWellsBottom);
            this.Controls.Add(this.m_pnlPressSideInkWellsTop);
            this.Controls.Add(this.m_pnlPerfectingSymbolBottom);
            this.Controls.Add(this.m_pnlPerfectingSymbolTop);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PnlPressInkWells";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion
    }
}
