/*
 * Shows sixteen selectable color swatches as numbered ink wells on one panel, loads ink colors
 * into a chosen run of them, and passes the swatches' clicks on through its own two events. The
 * constructor builds the swatches and stores them in _colorSwatches in well order 1 to 16, with
 * all of them hidden. LoadInkWells then makes only the filled run visible. Most public methods
 * take a 1-based well number, but LoadInkWell takes a 0-based index and SelectedInkWells returns
 * 0-based positions. BackColor and the two selection-permission methods go through
 * SynchronizedInvokeHelper.ExecuteOnCreateThread, while the load and select methods touch the
 * swatches directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ATSIICore.Inks;
using AlraLio.ColorContainer;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.Utility;

namespace ATSIICore
{
	public class PnlPressSideInkWells : ScalablePanel
	{
		#region Events

		/// <summary>
		/// Raised when any swatch fires InkWellInkClicked, with that swatch's three arguments
		/// passed on unchanged.
		/// </summary>
		public delegate void InkWellClickedDelegate(int iInkWellNumber, string strColorName, string strColorGroupName);
		public event InkWellClickedDelegate InkWellClicked;


		/// <summary>
		/// Raised when any swatch fires its own InkWellClickedWithNoSelection, with the arguments
		/// passed on unchanged.
		/// </summary>
		public delegate void InkWellClickedWithNoSelectionDelegate(int iInkWellNumber, string strColorName, string strColorGroupName);
		public event InkWellClickedWithNoSelectionDelegate InkWellClickedWithNoSelection;

		#endregion

		#region Fields

		/// <summary>
		/// Index 0 holds well 1 and index 15 holds well 16. InitializeInksWellsArray fixes this
		/// order, not the order of Controls.Add.
		/// </summary>
		private readonly List<SelectableColorSwatch> _colorSwatches = new List<SelectableColorSwatch>(16);

		#endregion

		public PnlPressSideInkWells()
		{
			InitializeComponent();

			// This must run after InitializeComponent, because the _inkWell fields are null until
			// that method creates them.
			InitializeInksWellsArray();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		public void AllowInkWellsToBeSelected(bool bAllowSelection)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
			{
				foreach (SelectableColorSwatch scs in _colorSwatches)
				{
					scs.AllowSelection = bAllowSelection;
				}
			}));
		}

		public void AllowInkWellToBeSelected(int iInkWellNumber, bool bAllowSelection)
		{
			SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
			{
				// The well number is 1-based, so 0 or anything above 16 makes the list indexer
				// throw.
				_colorSwatches[iInkWellNumber - 1].AllowSelection = bAllowSelection;
			}));
		}

		/// <summary>
		/// The background color of the panel and all color swatches
		/// </summary>
		override public Color BackColor
		{
			get => base.BackColor;
		    set 
            { 
                base.BackColor = value;
			    SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
			    {
				    foreach (SelectableColorSwatch swatch in _colorSwatches)
				    {
                        swatch.BackColor = value;
				    }
			    }));
            }
		}

		/// <summary>
		/// Load the color decriptors into (number of descriptors) inkwells.
		/// </summary>
		/// 
		/// <param name="inkDescriptors">List of ColorContainer objects to go into the first Number of Inkwells</param>
		/// <param name="iStartInkWellUnit">which inkwell unit the first descriptor belongs to.</param>
		/// <param name="bLeftAlign">when set, the descriptors fill the inkwells from the first one on and the inkwells
		/// are labelled with their units starting at iStartInkWellUnit; otherwise filling starts at inkwell iStartInkWellUnit</param>
		public void LoadInkWells(IColorContainer[] inkDescriptors, int iStartInkWellUnit, bool bLeftAlign)
		{
			// Example: start 3 with two descriptors fills wells 1 and 2, then labels them as units
			// 3 and 4.
			if (bLeftAlign)
			{
				LoadInkWells(inkDescriptors, 1);
				int iCount = 0;
				for (; inkDescriptors != null && iCount < inkDescriptors.Length; iCount++)
				{
					// The loop is null-guarded because the call above accepts a null array. This
					// overload is the only place InkwellUnit is rewritten, so other loads keep
					// whatever units it last set.
					_colorSwatches[iCount].InkwellUnit = iStartInkWellUnit + iCount;
				}
			}
			else
			{
				LoadInkWells(inkDescriptors, iStartInkWellUnit);
			}
		}


		/// <summary>
		/// Load the color decriptors into number of inkwells starting at iStartInkWellUnit.
		/// The rest of the inkwells are hidden.
		/// </summary>
		/// 
		/// <param name="inkDescriptors">List of ColorContainer objects to go into the first Number of Inkwells</param>
		/// <param name="iStartInkWellUnit">which inkwell should be the first position to fill, ie 2 for Tiger.</param>
		public void LoadInkWells(IColorContainer[] inkDescriptors, int iStartInkWellUnit)
		{
			m_inkDescriptors = inkDescriptors;

			// A range of (0, 0) hides every well, since each well number is at least 0. Swatch
			// contents are left as they were.
			if (inkDescriptors == null)
			{
				InitializeInkWellsToBeVisible(0, 0);
				return;
			}

			// Only the length is checked. Start plus length minus one must also stay at or below
			// 16, or LoadInkWell indexes past the list and throws.
			if (inkDescriptors.Length > 16)
				throw new ArgumentException(string.Format("Number of Inkwells is greater than Max Number of Inkwells [{0}].", 16));

			InitializeInkWellsToBeVisible(iStartInkWellUnit, inkDescriptors.Length);
			InitializeInkDescriptorsInInkwells(m_inkDescriptors, iStartInkWellUnit);
		}

		/// <summary>
		/// Loads the Color info for a specific Inkwell.
		/// </summary>
		/// 
		/// <param name="iInkWellNumber">The 0 based index of the inkwell to load, must be between 0 and 15 inclusive</param>
		public void LoadInkWell(int iInkWellNumber, IColorContainer colorContainer)
		{
			// The index is 0-based. A null container only marks the swatch empty and leaves its
			// earlier color data in place.
			if (colorContainer == null)
			{
				_colorSwatches[iInkWellNumber].IsColorSwatchEmpty = true;
				return;
			}

			_colorSwatches[iInkWellNumber].IsColorSwatchEmpty = false;
			// The container must be an Ink, or this cast throws InvalidCastException.
			_colorSwatches[iInkWellNumber].ChangeColor(colorContainer.GetColorGroupName(), colorContainer.GetColorName(), colorContainer.GetColor(),
				((Ink)colorContainer).IsFromPantoneLive);
		}

		public void SelectAllInkWells()
		{
			SelectAllInkWells(true);
		}
		public void UnSelectAllInkWells()
		{
			SelectAllInkWells(false);
		}

		public void SelectAllInkWells(bool bSelected)
		{
			for (int currentIK = 0; currentIK < _colorSwatches.Count; currentIK++)
			{
				// This converts the 0-based list index to the 1-based number that SelectInkWell
				// expects.
				SelectInkWell(currentIK + 1, bSelected);
			}
		}

		public void SelectInkWell(int iInkWellNumber, bool bSelect)
		{
			_colorSwatches[iInkWellNumber - 1].Selected = bSelect;
			// Invalidate forces a repaint so the new selection state is drawn.
			_colorSwatches[iInkWellNumber - 1].Invalidate();
		}

		public bool IsFromPantoneLive(int iInkWellNumber)
		{
			return _colorSwatches[iInkWellNumber - 1].IsFromPantoneLive;
		}

		public bool IsInkWellSelected(int iInkWellNumber)
		{
			return _colorSwatches[iInkWellNumber - 1].Selected;
		}

		public int[] SelectedInkWells
		{
			get
			{
				var selectedList = new List<int>();
				for (int currentIK = 0; currentIK < _colorSwatches.Count; currentIK++)
				{
					if (_colorSwatches[currentIK].Selected)
					{
						// This adds the 0-based list position, so a selected well 1 is reported as
						// 0.
						selectedList.Add(currentIK);
					}
				}
				return selectedList.ToArray();
			}
		}


		protected void InitializeInksWellsArray()
		{
			_colorSwatches.Add(_inkWell1);
			_colorSwatches.Add(_inkWell2);
			_colorSwatches.Add(_inkWell3);
			_colorSwatches.Add(_inkWell4);
			_colorSwatches.Add(_inkWell5);
			_colorSwatches.Add(_inkWell6);
			_colorSwatches.Add(_inkWell7);
			_colorSwatches.Add(_inkWell8);
			_colorSwatches.Add(_inkWell9);
			_colorSwatches.Add(_inkWell10);
			_colorSwatches.Add(_inkWell11);
			_colorSwatches.Add(_inkWell12);
			_colorSwatches.Add(_inkWell13);
			_colorSwatches.Add(_inkWell14);
			_colorSwatches.Add(_inkWell15);
			_colorSwatches.Add(_inkWell16);

			// Every well stays hidden until a LoadInkWells call makes its range visible.
			foreach (SelectableColorSwatch scs in _colorSwatches)
			{
				scs.Visible = false;
			}
		}


		/// <param name="iBeginInkWellNumber">Unit which is beginning</param>
		/// <param name="iNumberOfVisibleInkWells">How many inkwells should be filled</param>
		protected void InitializeInkWellsToBeVisible(int iBeginInkWellNumber, int iNumberOfVisibleInkWells)
		{
			for (int currentIK = 0; currentIK < _colorSwatches.Count; currentIK++)
			{

				int iCurrentInkWellNumber = currentIK + 1;

				// Wells from iBeginInkWellNumber through iBeginInkWellNumber + count - 1 are
				// shown. Example: begin 2, count 4 shows wells 2 to 5 and hides the rest.
				if (iCurrentInkWellNumber < iBeginInkWellNumber || iCurrentInkWellNumber >= iBeginInkWellNumber + iNumberOfVisibleInkWells)
				{
					_colorSwatches[currentIK].Visible = false;
				}
				else
				{
					_colorSwatches[currentIK].Visible = true;
				}
			}
		}


		/// <param name="inkDescriptors">Array of the ink descriptors, first one at 0th index, last one at n-1 index</param>
		/// <param name="iStartInkwellUnit">which inkwell was the first one to start in, 1 based indexing</param>
		protected void InitializeInkDescriptorsInInkwells(IColorContainer[] inkDescriptors, int iStartInkwellUnit)
		{
			for (int currentIK = 0; currentIK < inkDescriptors.Length; currentIK++)
			{
				// Example: start unit 2 puts descriptor 0 at index 1 (well 2) and descriptor 3 at
				// index 4 (well 5).
				LoadInkWell(currentIK + iStartInkwellUnit - 1, inkDescriptors[currentIK]);
			}
		}


		private void OnInkWellClicked(int iInkWellNumber, string strColorName, string strColorGroupName)
		{
			// With no subscribers the click is simply dropped.
			InkWellClicked?.Invoke(iInkWellNumber, strColorName, strColorGroupName);
		}


		private void OnInkWellClickedWithNoSelection(int iInkWellNumber, string strColorName, string strColorGroupName)
		{
			InkWellClickedWithNoSelection?.Invoke(iInkWellNumber, strColorName, strColorGroupName);
		}

		#region Designer Code

		private SelectableColorSwatch _inkWell4;
		private SelectableColorSwatch _inkWell3;
		private SelectableColorSwatch _inkWell2;
		private SelectableColorSwatch _inkWell1;
		private SelectableColorSwatch _inkWell5;
		private SelectableColorSwatch _inkWell6;
		private SelectableColorSwatch _inkWell7;
		private SelectableColorSwatch _inkWell8;
		private SelectableColorSwatch _inkWell9;
		private SelectableColorSwatch _inkWell10;
		private SelectableColorSwatch _inkWell11;
		private SelectableColorSwatch _inkWell12;
		private SelectableColorSwatch _inkWell13;
		private SelectableColorSwatch _inkWell14;
		private SelectableColorSwatch _inkWell15;
		private SelectableColorSwatch _inkWell16;

		/// <summary>
		/// Holds the array reference from the last two-argument LoadInkWells call, including null.
		/// </summary>
		private IColorContainer[] m_inkDescriptors;

		/// <summary>
		/// Each swatch starts empty and unselected, carries its own number as Description and
		/// InkwellUnit, and is wired to both relay handlers. Layout is suspended while the swatches
		/// are set up and added.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPressSideInkWells));
            _inkWell4 = new SelectableColorSwatch();
            _inkWell3 = new SelectableColorSwatch();
            _inkWell2 = new SelectableColorSwatch();
            _inkWell1 = new SelectableColorSwatch();
            _inkWell5 = new SelectableColorSwatch();
            _inkWell6 = new SelectableColorSwatch();
            _inkWell7 = new SelectableColorSwatch();
            _inkWell8 = new SelectableColorSwatch();
            _inkWell9 = new SelectableColorSwatch();
            _inkWell10 = new SelectableColorSwatch();
            _inkWell11 = new SelectableColorSwatch();
            _inkWell12 = new SelectableColorSwatch();
            _inkWell13 = new SelectableColorSwatch();
            _inkWell14 = new SelectableColorSwatch();
            _inkWell15 = new SelectableColorSwatch();
            _inkWell16 = new SelectableColorSwatch();
            this.SuspendLayout();
            // 
            // _inkWell4
            // 
            resources.ApplyResources(this._inkWell4, "_inkWell4");
            this._inkWell4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell4.BackGroundImageSelected = null;
            this._inkWell4.BackGroundImageUnSelected = null;
            this._inkWell4.ColorGroup = null;
            this._inkWell4.ColorName = null;
            this._inkWell4.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell4.Description = "4";
            this._inkWell4.InkwellUnit = 4;
            this._inkWell4.IsColorSwatchEmpty = true;
            this._inkWell4.Name = "_inkWell4";
            this._inkWell4.Selected = false;
            this._inkWell4.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell4.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell3
            // 
            resources.ApplyResources(this._inkWell3, "_inkWell3");
            this._inkWell3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell3.BackGroundImageSelected = null;
            this._inkWell3.BackGroundImageUnSelected = null;
            this._inkWell3.ColorGroup = null;
            this._inkWell3.ColorName = null;
            this._inkWell3.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell3.Description = "3";
            this._inkWell3.InkwellUnit = 3;
            this._inkWell3.IsColorSwatchEmpty = true;
            this._inkWell3.Name = "_inkWell3";
            this._inkWell3.Selected = false;
            this._inkWell3.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell3.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell2
            // 
            resources.ApplyResources(this._inkWell2, "_inkWell2");
            this._inkWell2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell2.BackGroundImageSelected = null;
            this._inkWell2.BackGroundImageUnSelected = null;
            this._inkWell2.ColorGroup = null;
            this._inkWell2.ColorName = null;
            this._inkWell2.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell2.Description = "2";
            this._inkWell2.InkwellUnit = 2;
            this._inkWell2.IsColorSwatchEmpty = true;
            this._inkWell2.Name = "_inkWell2";
            this._inkWell2.Selected = false;
            this._inkWell2.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell2.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell1
            // 
            resources.ApplyResources(this._inkWell1, "_inkWell1");
            this._inkWell1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell1.BackGroundImageSelected = null;
            this._inkWell1.BackGroundImageUnSelected = null;
            this._inkWell1.ColorGroup = null;
            this._inkWell1.ColorName = null;
            this._inkWell1.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell1.Description = "1";
            this._inkWell1.InkwellUnit = 1;
            this._inkWell1.IsColorSwatchEmpty = true;
            this._inkWell1.Name = "_inkWell1";
            this._inkWell1.Selected = false;
            this._inkWell1.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell1.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell5
            // 
            resources.ApplyResources(this._inkWell5, "_inkWell5");
            this._inkWell5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell5.BackGroundImageSelected = null;
            this._inkWell5.BackGroundImageUnSelected = null;
            this._inkWell5.ColorGroup = null;
            this._inkWell5.ColorName = null;
            this._inkWell5.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell5.Description = "5";
            this._inkWell5.InkwellUnit = 5;
            this._inkWell5.IsColorSwatchEmpty = true;
            this._inkWell5.Name = "_inkWell5";
            this._inkWell5.Selected = false;
            this._inkWell5.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell5.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell6
            // 
            resources.ApplyResources(this._inkWell6, "_inkWell6");
            this._inkWell6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell6.BackGroundImageSelected = null;
            this._inkWell6.BackGroundImageUnSelected = null;
            this._inkWell6.ColorGroup = null;
            this._inkWell6.ColorName = null;
            this._inkWell6.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell6.Description = "6";
            this._inkWell6.InkwellUnit = 6;
            this._inkWell6.IsColorSwatchEmpty = true;
            this._inkWell6.Name = "_inkWell6";
            this._inkWell6.Selected = false;
            this._inkWell6.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell6.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell7
            // 
            resources.ApplyResources(this._inkWell7, "_inkWell7");
            this._inkWell7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell7.BackGroundImageSelected = null;
            this._inkWell7.BackGroundImageUnSelected = null;
            this._inkWell7.ColorGroup = null;
            this._inkWell7.ColorName = null;
            this._inkWell7.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell7.Description = "7";
            this._inkWell7.InkwellUnit = 7;
            this._inkWell7.IsColorSwatchEmpty = true;
            this._inkWell7.Name = "_inkWell7";
            this._inkWell7.Selected = false;
            this._inkWell7.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell7.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell8
            // 
            resources.ApplyResources(this._inkWell8, "_inkWell8");
            this._inkWell8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell8.BackGroundImageSelected = null;
            this._inkWell8.BackGroundImageUnSelected = null;
            this._inkWell8.ColorGroup = null;
            this._inkWell8.ColorName = null;
            this._inkWell8.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell8.Description = "8";
            this._inkWell8.InkwellUnit = 8;
            this._inkWell8.IsColorSwatchEmpty = true;
            this._inkWell8.Name = "_inkWell8";
            this._inkWell8.Selected = false;
            this._inkWell8.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell8.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell9
            // 
            resources.ApplyResources(this._inkWell9, "_inkWell9");
            this._inkWell9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell9.BackGroundImageSelected = null;
            this._inkWell9.BackGroundImageUnSelected = null;
            this._inkWell9.ColorGroup = null;
            this._inkWell9.ColorName = null;
            this._inkWell9.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell9.Description = "9";
            this._inkWell9.InkwellUnit = 9;
            this._inkWell9.IsColorSwatchEmpty = true;
            this._inkWell9.Name = "_inkWell9";
            this._inkWell9.Selected = false;
            this._inkWell9.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell9.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell10
            // 
            resources.ApplyResources(this._inkWell10, "_inkWell10");
            this._inkWell10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell10.BackGroundImageSelected = null;
            this._inkWell10.BackGroundImageUnSelected = null;
            this._inkWell10.ColorGroup = null;
            this._inkWell10.ColorName = null;
            this._inkWell10.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell10.Description = "10";
            this._inkWell10.InkwellUnit = 10;
            this._inkWell10.IsColorSwatchEmpty = true;
            this._inkWell10.Name = "_inkWell10";
            this._inkWell10.Selected = false;
            this._inkWell10.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell10.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell11
            // 
            resources.ApplyResources(this._inkWell11, "_inkWell11");
            this._inkWell11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell11.BackGroundImageSelected = null;
            this._inkWell11.BackGroundImageUnSelected = null;
            this._inkWell11.ColorGroup = null;
            this._inkWell11.ColorName = null;
            this._inkWell11.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell11.Description = "11";
            this._inkWell11.InkwellUnit = 11;
            this._inkWell11.IsColorSwatchEmpty = true;
            this._inkWell11.Name = "_inkWell11";
            this._inkWell11.Selected = false;
            this._inkWell11.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell11.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell12
            // 
            resources.ApplyResources(this._inkWell12, "_inkWell12");
            this._inkWell12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell12.BackGroundImageSelected = null;
            this._inkWell12.BackGroundImageUnSelected = null;
            this._inkWell12.ColorGroup = null;
            this._inkWell12.ColorName = null;
            this._inkWell12.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell12.Description = "12";
            this._inkWell12.InkwellUnit = 12;
            this._inkWell12.IsColorSwatchEmpty = true;
            this._inkWell12.Name = "_inkWell12";
            this._inkWell12.Selected = false;
            this._inkWell12.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell12.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell13
            // 
            resources.ApplyResources(this._inkWell13, "_inkWell13");
            this._inkWell13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell13.BackGroundImageSelected = null;
            this._inkWell13.BackGroundImageUnSelected = null;
            this._inkWell13.ColorGroup = null;
            this._inkWell13.ColorName = null;
            this._inkWell13.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell13.Description = "13";
            this._inkWell13.InkwellUnit = 13;
            this._inkWell13.IsColorSwatchEmpty = true;
            this._inkWell13.Name = "_inkWell13";
            this._inkWell13.Selected = false;
            this._inkWell13.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell13.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell14
            // 
            resources.ApplyResources(this._inkWell14, "_inkWell14");
            this._inkWell14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell14.BackGroundImageSelected = null;
            this._inkWell14.BackGroundImageUnSelected = null;
            this._inkWell14.ColorGroup = null;
            this._inkWell14.ColorName = null;
            this._inkWell14.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell14.Description = "14";
            this._inkWell14.InkwellUnit = 14;
            this._inkWell14.IsColorSwatchEmpty = true;
            this._inkWell14.Name = "_inkWell14";
            this._inkWell14.Selected = false;
            this._inkWell14.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell14.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell15
            // 
            resources.ApplyResources(this._inkWell15, "_inkWell15");
            this._inkWell15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell15.BackGroundImageSelected = null;
            this._inkWell15.BackGroundImageUnSelected = null;
            this._inkWell15.ColorGroup = null;
            this._inkWell15.ColorName = null;
            this._inkWell15.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell15.Description = "15";
            this._inkWell15.InkwellUnit = 15;
            this._inkWell15.IsColorSwatchEmpty = true;
            this._inkWell15.Name = "_inkWell15";
            this._inkWell15.Selected = false;
            this._inkWell15.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell15.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // _inkWell16
            // 
            resources.ApplyResources(this._inkWell16, "_inkWell16");
            this._inkWell16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._inkWell16.BackGroundImageSelected = null;
            this._inkWell16.BackGroundImageUnSelected = null;
            this._inkWell16.ColorGroup = null;
            this._inkWell16.ColorName = null;
            this._inkWell16.ColorSwatchColor = System.Drawing.Color.Empty;
            this._inkWell16.Description = "16";
            this._inkWell16.InkwellUnit = 16;
            this._inkWell16.IsColorSwatchEmpty = true;
            this._inkWell16.Name = "_inkWell16";
            this._inkWell16.Selected = false;
            this._inkWell16.InkWellInkClicked += new System.Action<int, string, string>(this.OnInkWellClicked);
            this._inkWell16.InkWellClickedWithNoSelection += new System.Action<int, string, string>(this.OnInkWellClickedWithNoSelection);
            // 
            // PnlPressSideInkWells
            // 
            this.Controls.Add(this._inkWell16);
            this.Controls.Add(this._inkWell15);
            this.Controls.Add(this._inkWell14);
            this.Controls.Add(this._inkWell13);
            this.Controls.Add(this._inkWell12);
            this.Controls.Add(this._inkWell11);
            this.Controls.Add(this._inkWell10);
            this.Controls.Add(this._inkWell9);
            this.Controls.Add(this._inkWell8);
            this.Controls.Add(this._inkWell7);
            this.Controls.Add(this._inkWell6);
            this.Controls.Add(this._inkWell5);
            this.Controls.Add(this._inkWell1);
            this.Controls.Add(this._inkWell2);
            this.Controls.Add(this._inkWell3);
            this.Controls.Add(this._inkWell4);
            this.Name = "PnlPressSideInkWells";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

		#endregion

	}
}
