// Stand-in for the vendor library AlraLio.UI.TigerStudio.ListBox: ListBoxItem, ITargetColorContainer and the TigerStudio list boxes
// (ScalableListBox, ScalableListControl) whose items are selected by a click.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio.ListBox
{
	// A colour that can be listed by its name.
	public interface ITargetColorContainer
	{
		string ColorName { get; }
	}

	// An entry of a list box: its shown Name and its Selected state. Two items are equal when their names are equal.
	public class ListBoxItem
	{
		private readonly string _strName;
		private bool _bSelected;

		public ListBoxItem(string strName)
		{
			_strName = strName ?? string.Empty;
		}

		public ListBoxItem(ITargetColorContainer colorContainer)
		{
			_strName = colorContainer != null ? colorContainer.ColorName ?? string.Empty : string.Empty;
		}

		public string Name
		{
			get { return _strName; }
		}

		public bool Selected
		{
			get { return _bSelected; }
			set { _bSelected = value; }
		}

		public override bool Equals(object obj)
		{
			ListBoxItem other = obj as ListBoxItem;
			return other != null && string.Equals(_strName, other._strName, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return _strName.GetHashCode();
		}

		public override string ToString()
		{
			return _strName;
		}
	}

	// List of ListBoxItems drawn as rows; a click on a row selects that item (unselecting the others) and raises ListBoxItemClicked.
	public class ScalableListBox : ScalablePanel
	{
		private readonly Label _lblTitle;
		private readonly System.Windows.Forms.ListBox _lstbx;
		private readonly List<ListBoxItem> _listItems = new List<ListBoxItem>();

		public event Action<ListBoxItem> ListBoxItemClicked;

		public ScalableListBox()
		{
			_lstbx = new System.Windows.Forms.ListBox();
			_lstbx.Dock = DockStyle.Fill;
			_lstbx.IntegralHeight = false;
			_lstbx.BorderStyle = BorderStyle.None;
			_lstbx.DrawMode = DrawMode.OwnerDrawFixed;
			_lstbx.ItemHeight = 36;
			_lstbx.SelectionMode = SelectionMode.None;
			_lstbx.DrawItem += OnDrawItem;
			_lstbx.MouseClick += OnListMouseClick;
			_lblTitle = new Label();
			_lblTitle.Dock = DockStyle.Top;
			_lblTitle.Height = 24;
			_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			_lblTitle.Visible = false;
			Controls.Add(_lstbx);
			Controls.Add(_lblTitle);
		}

		// Title shown above the rows (hidden when empty).
		public string ListBoxTitle
		{
			get { return _lblTitle.Text; }
			set
			{
				_lblTitle.Text = value ?? string.Empty;
				_lblTitle.Visible = _lblTitle.Text.Length > 0;
			}
		}

		public IList<ListBoxItem> ListBoxItems
		{
			get { return _listItems; }
		}

		public int ListBoxItemHeightPx
		{
			get { return _lstbx.ItemHeight; }
			set { _lstbx.ItemHeight = Math.Max(1, Math.Min(255, value)); }
		}

		public void AddItem(ListBoxItem item)
		{
			if (item == null)
			{
				return;
			}
			_listItems.Add(item);
			SyncList();
		}

		public void AddItems(IEnumerable<ListBoxItem> items)
		{
			if (items == null)
			{
				return;
			}
			_listItems.AddRange(items);
			SyncList();
		}

		public void ClearItems()
		{
			_listItems.Clear();
			SyncList();
		}

		// Rebuilds the rows from ListBoxItems (items may have been added, removed or (un)selected directly).
		public override void Refresh()
		{
			SyncList();
			base.Refresh();
		}

		public void ScrollToFirstSelected()
		{
			int iIndex = _listItems.FindIndex(item => item.Selected);
			if (iIndex >= 0 && iIndex < _lstbx.Items.Count)
			{
				_lstbx.TopIndex = iIndex;
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			_lstbx.Invalidate();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			if (BackColor.A == 255)
			{
				_lstbx.BackColor = BackColor;
			}
		}

		private void SyncList()
		{
			_lstbx.BeginUpdate();
			_lstbx.Items.Clear();
			foreach (ListBoxItem item in _listItems)
			{
				_lstbx.Items.Add(item);
			}
			_lstbx.EndUpdate();
			_lstbx.Invalidate();
		}

		private void OnListMouseClick(object sender, MouseEventArgs e)
		{
			if (!Enabled)
			{
				return;
			}
			int iIndex = _lstbx.IndexFromPoint(e.Location);
			if (iIndex < 0 || iIndex >= _listItems.Count)
			{
				return;
			}
			ListBoxItem itemClicked = _listItems[iIndex];
			foreach (ListBoxItem item in _listItems)
			{
				item.Selected = ReferenceEquals(item, itemClicked);
			}
			_lstbx.Invalidate();
			Action<ListBoxItem> handler = ListBoxItemClicked;
			if (handler != null)
			{
				handler(itemClicked);
			}
		}

		private void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0 || e.Index >= _listItems.Count)
			{
				return;
			}
			ListBoxItem item = _listItems[e.Index];
			Color back = item.Selected ? Color.FromArgb(0, 122, 195) : BackColor;
			Color fore = !Enabled ? SystemColors.GrayText : item.Selected ? Color.White : ForeColor;
			using (Brush brush = new SolidBrush(back))
			{
				e.Graphics.FillRectangle(brush, e.Bounds);
			}
			Rectangle rectText = Rectangle.Inflate(e.Bounds, -6, 0);
			TextRenderer.DrawText(e.Graphics, item.Name, Font, rectText, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
		}
	}

	// List control of ListBoxItems (the same behaviour as ScalableListBox, used for filter choices).
	public class ScalableListControl : ScalableListBox
	{
	}
}
