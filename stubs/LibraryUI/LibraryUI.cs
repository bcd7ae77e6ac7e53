// Stand-in for the vendor library LibraryUI: the library browser user control (titled list of item names) and the naming dialog contract.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace LibraryUI
{
	// A dialog asking for an item name: the form to show, the name entered, and a way to highlight the name for correction.
	public interface INameUserControl
	{
		Form UserControlForm { get; }
		string ItemName { get; set; }
		void HighlightName();
	}

	// User control with a name field; UserControlForm is the form it is placed on.
	public class NameUserControl : UserControl, INameUserControl
	{
		private readonly Label _lblName;
		private readonly TextBox _txtName;

		public NameUserControl()
		{
			_lblName = new Label();
			_lblName.Text = "Name";
			_lblName.Dock = DockStyle.Top;
			_lblName.Height = 22;
			_txtName = new TextBox();
			_txtName.Dock = DockStyle.Top;
			Controls.Add(_txtName);
			Controls.Add(_lblName);
			Height = 50;
		}

		public Form UserControlForm
		{
			get { return FindForm(); }
		}

		public string ItemName
		{
			get { return _txtName.Text; }
			set { _txtName.Text = value ?? string.Empty; }
		}

		// Focuses the name field with its whole text selected, so that the user can retype it.
		public void HighlightName()
		{
			_txtName.Focus();
			_txtName.SelectAll();
		}
	}

	public interface ILibraryUserControl
	{
		string Title { get; set; }
		event Action<int> SelectedIndexChanged;
		void ReloadSelectionList(ArrayList list, int iIndexToSelect);
		void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber);
	}

	public class LibraryUserControl : UserControl, ILibraryUserControl
	{
		private readonly Label _lblTitle;
		private readonly Label _lblSelectionNumber;
		private readonly System.Windows.Forms.ListBox _lstItems;
		private bool _bReloading;

		public event Action<int> SelectedIndexChanged;

		public LibraryUserControl()
		{
			_lblTitle = new Label();
			_lblTitle.Dock = DockStyle.Top;
			_lblTitle.Height = 28;
			_lblTitle.Font = new Font(Font, FontStyle.Bold);
			_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			_lblSelectionNumber = new Label();
			_lblSelectionNumber.Dock = DockStyle.Bottom;
			_lblSelectionNumber.Height = 22;
			_lblSelectionNumber.TextAlign = ContentAlignment.MiddleRight;
			_lstItems = new System.Windows.Forms.ListBox();
			_lstItems.Dock = DockStyle.Fill;
			_lstItems.IntegralHeight = false;
			_lstItems.SelectedIndexChanged += OnListSelectedIndexChanged;
			Controls.Add(_lstItems);
			Controls.Add(_lblSelectionNumber);
			Controls.Add(_lblTitle);
		}

		public string Title
		{
			get { return _lblTitle.Text; }
			set { _lblTitle.Text = value; }
		}

		// Replaces the listed names and selects iIndexToSelect (no selection when out of range).
		public virtual void ReloadSelectionList(ArrayList list, int iIndexToSelect)
		{
			_bReloading = true;
			try
			{
				_lstItems.BeginUpdate();
				_lstItems.Items.Clear();
				if (list != null)
				{
					foreach (object item in list)
					{
						_lstItems.Items.Add(item);
					}
				}
				_lstItems.EndUpdate();
				_lstItems.SelectedIndex = iIndexToSelect >= 0 && iIndexToSelect < _lstItems.Items.Count ? iIndexToSelect : -1;
			}
			finally
			{
				_bReloading = false;
			}
			SetItemSelectionNumber(_lstItems.SelectedIndex + 1, _lstItems.Items.Count);
		}

		// Shows "current / total" below the list.
		public virtual void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber)
		{
			_lblSelectionNumber.Text = iTotalNumber > 0 ? string.Format("{0} / {1}", iCurrentNumber, iTotalNumber) : string.Empty;
		}

		private void OnListSelectedIndexChanged(object sender, EventArgs e)
		{
			if (_bReloading || _lstItems.SelectedIndex < 0)
			{
				return;
			}
			SetItemSelectionNumber(_lstItems.SelectedIndex + 1, _lstItems.Items.Count);
			Action<int> handler = SelectedIndexChanged;
			if (handler != null)
			{
				handler(_lstItems.SelectedIndex);
			}
		}
	}
}
