// Stand-in for the vendor library AlraLio.UI.TigerStudio.TabbedControl: ScalableTabControl, a row of tabs over the page of the
// selected tab (pages are panels added with AddTabPage).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio.TabbedControl
{
	public class ScalableTabControl : ScalablePanel
	{
		private readonly FlowLayoutPanel _pnlTabs;
		private readonly Panel _pnlPage;
		private readonly List<Button> _tabs = new List<Button>();
		private readonly List<Control> _pages = new List<Control>();
		private Color _activeTabColor = Color.FromArgb(242, 242, 242);
		private Color _inactiveTabColor = Color.FromArgb(196, 204, 210);
		private int _iSelectedTabIndex;

		public ScalableTabControl()
		{
			_pnlTabs = new FlowLayoutPanel();
			_pnlTabs.Dock = DockStyle.Top;
			_pnlTabs.Height = 36;
			_pnlTabs.WrapContents = false;
			_pnlTabs.Margin = Padding.Empty;
			_pnlPage = new Panel();
			_pnlPage.Dock = DockStyle.Fill;
			Controls.Add(_pnlPage);
			Controls.Add(_pnlTabs);
		}

		public Color ActiveTabColor
		{
			get { return _activeTabColor; }
			set { _activeTabColor = value; UpdateTabs(); }
		}

		public Color InactiveTabColor
		{
			get { return _inactiveTabColor; }
			set { _inactiveTabColor = value; UpdateTabs(); }
		}

		// Number of pages; setting a smaller number removes the last pages.
		public int NumberTabPages
		{
			get { return _pages.Count; }
			set
			{
				while (_pages.Count > Math.Max(0, value))
				{
					RemoveTabPage(_pages.Count - 1);
				}
			}
		}

		public int SelectedTabIndex
		{
			get { return _iSelectedTabIndex; }
			set { SelectTabPage(value); }
		}

		public void AddTabPage(string strTabName, Control pnl)
		{
			Button btnTab = new Button();
			btnTab.Text = strTabName;
			btnTab.FlatStyle = FlatStyle.Flat;
			btnTab.FlatAppearance.BorderSize = 0;
			btnTab.AutoSize = true;
			btnTab.Height = _pnlTabs.Height - 4;
			btnTab.Margin = new Padding(0, 4, 2, 0);
			btnTab.Click += (sender, e) => SelectTabPage(_tabs.IndexOf((Button)sender));
			_tabs.Add(btnTab);
			_pnlTabs.Controls.Add(btnTab);
			pnl.Dock = DockStyle.Fill;
			pnl.Visible = false;
			_pages.Add(pnl);
			_pnlPage.Controls.Add(pnl);
			if (_pages.Count == 1)
			{
				SelectTabPage(0);
			}
			else
			{
				UpdateTabs();
			}
		}

		// Shows page iIndex and hides the others (ignored when out of range).
		public void SelectTabPage(int iIndex)
		{
			if (iIndex < 0 || iIndex >= _pages.Count)
			{
				_iSelectedTabIndex = Math.Max(0, Math.Min(iIndex, _pages.Count - 1));
				return;
			}
			_iSelectedTabIndex = iIndex;
			for (int i = 0; i < _pages.Count; i++)
			{
				_pages[i].Visible = i == iIndex;
			}
			UpdateTabs();
		}

		public void ClearAllTabPages()
		{
			while (_pages.Count > 0)
			{
				RemoveTabPage(_pages.Count - 1);
			}
			_iSelectedTabIndex = 0;
		}

		private void RemoveTabPage(int iIndex)
		{
			_pnlTabs.Controls.Remove(_tabs[iIndex]);
			_tabs[iIndex].Dispose();
			_tabs.RemoveAt(iIndex);
			_pnlPage.Controls.Remove(_pages[iIndex]);
			_pages.RemoveAt(iIndex);
			if (_iSelectedTabIndex >= _pages.Count)
			{
				_iSelectedTabIndex = Math.Max(0, _pages.Count - 1);
			}
			UpdateTabs();
		}

		private void UpdateTabs()
		{
			for (int i = 0; i < _tabs.Count; i++)
			{
				_tabs[i].BackColor = i == _iSelectedTabIndex ? _activeTabColor : _inactiveTabColor;
				_tabs[i].ForeColor = ForeColor;
			}
			_pnlPage.BackColor = _activeTabColor;
		}
	}
}
