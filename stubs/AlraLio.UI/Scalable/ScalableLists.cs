// Stand-in for the vendor library AlraLio.UI.Scalable.Control: the scalable list box (a title, a list of
// items, paging and find buttons), and AlraLio.UI.Enums.EListBoxItemType it takes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlraLio.UI.Enums;

namespace AlraLio.UI.Scalable.Control
{
    // Titled list box of texts or objects (shown by their ToString), with page up/down buttons and an
    // optional find box. ListBoxItemSelected is raised when the user selects an item.
    public class CtrlScalableListBox : ScalablePanel
    {
        public delegate void ListBoxItemSelectedDelegate(object sender, EventArgs e);

        public event ListBoxItemSelectedDelegate ListBoxItemSelected;

        private readonly Label _lblTitle;
        private readonly ListBox _lstbx;
        private readonly Button _btnPageUp;
        private readonly Button _btnPageDown;
        private readonly TextBox _txtFind;
        private readonly Button _btnFind;
        private int _iVisibleItems = 5;
        private bool _bUseFindButton = true;
        private bool _bSelectingInCode;
        private bool _bPageLocationSet;
        private bool _bForcedLayout;

        public CtrlScalableListBox()
        {
            _lblTitle = new Label { AutoSize = false, Location = new Point(0, 0), Height = 22, TextAlign = ContentAlignment.MiddleLeft };
            _lstbx = new ListBox { Location = new Point(0, 24), IntegralHeight = false, DrawMode = DrawMode.OwnerDrawFixed };
            _lstbx.DrawItem += OnDrawItem;
            _lstbx.SelectedIndexChanged += OnSelectedIndexChanged;
            _btnPageUp = new Button { Text = "\u25B2", Size = new Size(44, 44) };
            _btnPageDown = new Button { Text = "\u25BC", Size = new Size(44, 44) };
            _btnPageUp.Click += (sender, e) => Page(-1);
            _btnPageDown.Click += (sender, e) => Page(1);
            _txtFind = new TextBox { Width = 120 };
            _btnFind = new Button { Text = "Find", Size = new Size(60, 24) };
            _btnFind.Click += (sender, e) => FindText(_txtFind.Text);
            Controls.AddRange(new System.Windows.Forms.Control[] { _lblTitle, _lstbx, _btnPageUp, _btnPageDown, _txtFind, _btnFind });
            UseFindButton = false;
            LayoutList();
        }

        public string ListBoxTitle { get { return _lblTitle.Text; } set { _lblTitle.Text = value; } }

        // Number of items shown at once: the item height is the list height divided by it.
        public int VisibleItems
        {
            get { return _iVisibleItems; }
            set { _iVisibleItems = Math.Max(1, value); LayoutList(); }
        }

        public Point PageComponentsLocation
        {
            get { return _btnPageUp.Location; }
            set
            {
                _bPageLocationSet = true;
                PlacePageButtons(value);
            }
        }

        private void PlacePageButtons(Point ptLocation)
        {
            _btnPageUp.Location = ptLocation;
            _btnPageDown.Location = new Point(ptLocation.X, ptLocation.Y + _btnPageUp.Height + 4);
        }

        public Point FindComponentsLocation
        {
            get { return _txtFind.Location; }
            set
            {
                _txtFind.Location = value;
                _btnFind.Location = new Point(value.X + _txtFind.Width + 4, value.Y);
            }
        }

        public bool UseFindButton
        {
            get { return _bUseFindButton; }
            set { _bUseFindButton = value; _txtFind.Visible = value; _btnFind.Visible = value; }
        }

        // Lays the list out with the given size and puts the list and the page buttons at the given places.
        public void ForeceListBoxLayout(Size sizeList, Point ptList, Point ptPageComponents)
        {
            _bForcedLayout = true;
            _lstbx.Location = ptList;
            _lstbx.Size = sizeList;
            PageComponentsLocation = ptPageComponents;
            _lstbx.ItemHeight = Math.Max(1, Math.Min(255, sizeList.Height / _iVisibleItems));
        }

        public void AddItems(string[] arrItems)
        {
            AddItems(arrItems, EListBoxItemType.TEXT_ONLY);
        }

        public void AddItems(string[] arrItems, EListBoxItemType eType)
        {
            if (arrItems == null)
            {
                return;
            }
            foreach (string strItem in arrItems)
            {
                _lstbx.Items.Add(strItem);
            }
        }

        public void AddItem(string strItem, EListBoxItemType eType)
        {
            _lstbx.Items.Add(strItem);
        }

        public void AddItem(object item)
        {
            _lstbx.Items.Add(item);
        }

        // Number of items in the list.
        public int Count
        {
            get { return _lstbx.Items.Count; }
        }

        public void RemoveAllItems()
        {
            _lstbx.Items.Clear();
        }

        public int GetSelectedIndex()
        {
            return _lstbx.SelectedIndex;
        }

        public object GetSelectedItem()
        {
            return _lstbx.SelectedItem;
        }

        public bool IsItemSelected()
        {
            return _lstbx.SelectedIndex >= 0;
        }

        // Selects the item at iIndex (as the user would, so ListBoxItemSelected is raised).
        public void SelectListBoxIndex(int iIndex)
        {
            if (iIndex >= 0 && iIndex < _lstbx.Items.Count)
            {
                _lstbx.SelectedIndex = iIndex;
            }
        }

        // Selects the first item equal to obj (or whose text equals obj's text).
        public void SelectListBoxObject(object obj)
        {
            for (int i = 0; i < _lstbx.Items.Count; i++)
            {
                object item = _lstbx.Items[i];
                if (Equals(item, obj) || (obj != null && item != null && item.ToString() == obj.ToString()))
                {
                    _lstbx.SelectedIndex = i;
                    return;
                }
            }
        }

        public void SetAllListBoxItemsAsUnSelected()
        {
            _bSelectingInCode = true;
            try
            {
                _lstbx.ClearSelected();
            }
            finally
            {
                _bSelectingInCode = false;
            }
        }

        private void FindText(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return;
            }
            int iIndex = _lstbx.FindString(strText);
            if (iIndex >= 0)
            {
                _lstbx.SelectedIndex = iIndex;
            }
        }

        private void Page(int iDirection)
        {
            int iTop = _lstbx.TopIndex + iDirection * _iVisibleItems;
            _lstbx.TopIndex = Math.Max(0, Math.Min(iTop, Math.Max(0, _lstbx.Items.Count - 1)));
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            _lstbx.Invalidate();
            if (!_bSelectingInCode && _lstbx.SelectedIndex >= 0)
            {
                ListBoxItemSelected?.Invoke(this, e);
            }
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < _lstbx.Items.Count)
            {
                string strText = Convert.ToString(_lstbx.Items[e.Index]);
                TextRenderer.DrawText(e.Graphics, strText, Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutList();
        }

        private void LayoutList()
        {
            if (_lstbx == null)
            {
                return;
            }
            _lblTitle.Width = Width;
            if (!_bPageLocationSet)
            {
                // page buttons at the right of the list until the caller places them
                PlacePageButtons(new Point(Math.Max(0, Width - _btnPageUp.Width), _lstbx.Top));
            }
            if (!_bForcedLayout)
            {
                _lstbx.Size = new Size(Math.Max(10, Width - _btnPageUp.Width - 8), Math.Max(10, Height - _lstbx.Top));
            }
            _lstbx.ItemHeight = Math.Max(1, Math.Min(255, _lstbx.Height / _iVisibleItems));
        }
    }
}

namespace AlraLio.UI.Enums
{
    // How an item of a scalable list box is shown.
    public enum EListBoxItemType
    {
        TEXT_ONLY = 0, AsText = 0
    }
}
