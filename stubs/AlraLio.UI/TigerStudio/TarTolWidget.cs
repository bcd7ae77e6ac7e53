// Stand-in for the vendor library AlraLio.UI.TigerStudio: TarTolWidget (a row showing a target with its action and control
// tolerances, each field optionally visible / editable; user edits raise TargetModified / ActionToleranceModified / ControlToleranceModified).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;

namespace AlraLio.UI.TigerStudio
{
	public class TarTolWidget : ScalablePanel
	{
		private readonly TextBox _txtTarget;
		private readonly TextBox _txtAction;
		private readonly TextBox _txtControl;
		private double _dTarget;
		private double _dActionTolerance;
		private double _dControlTolerance;
		private bool _bTargetVisible = true;
		private bool _bActionVisible = true;
		private bool _bControlVisible = true;

		public event Action<double> TargetModified;
		public event Action<double> ActionToleranceModified;
		public event Action<double> ControlToleranceModified;

		public TarTolWidget()
		{
			_txtTarget = CreateField();
			_txtAction = CreateField();
			_txtControl = CreateField();
			Controls.Add(_txtTarget);
			Controls.Add(_txtAction);
			Controls.Add(_txtControl);
			Size = new Size(300, 36);
			TargetEditable = false;
			ActionEditable = false;
			ControlEditable = false;
			ShowValues();
		}

		public bool TargetVisible
		{
			get { return _bTargetVisible; }
			set { _bTargetVisible = value; _txtTarget.Visible = value; }
		}

		public bool ActionVisible
		{
			get { return _bActionVisible; }
			set { _bActionVisible = value; _txtAction.Visible = value; }
		}

		public bool ControlVisible
		{
			get { return _bControlVisible; }
			set { _bControlVisible = value; _txtControl.Visible = value; }
		}

		public bool TargetEditable
		{
			get { return !_txtTarget.ReadOnly; }
			set { SetEditable(_txtTarget, value); }
		}

		public bool ActionEditable
		{
			get { return !_txtAction.ReadOnly; }
			set { SetEditable(_txtAction, value); }
		}

		public bool ControlEditable
		{
			get { return !_txtControl.ReadOnly; }
			set { SetEditable(_txtControl, value); }
		}

		// Shows the given values (without raising the modified events).
		public void SetTarTolData(double dActionTolerance, double dControlTolerance, double dTarget)
		{
			_dActionTolerance = dActionTolerance;
			_dControlTolerance = dControlTolerance;
			_dTarget = dTarget;
			ShowValues();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutFields();
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			foreach (TextBox txt in new[] { _txtTarget, _txtAction, _txtControl })
			{
				// a text box takes no transparent colour
				if (txt.ReadOnly && BackColor.A == 255)
				{
					txt.BackColor = BackColor;
				}
			}
		}

		private TextBox CreateField()
		{
			TextBox txt = new TextBox();
			txt.TextAlign = HorizontalAlignment.Right;
			txt.Leave += OnFieldCommit;
			txt.KeyDown += OnFieldKeyDown;
			return txt;
		}

		private void SetEditable(TextBox txt, bool bEditable)
		{
			txt.ReadOnly = !bEditable;
			txt.TabStop = bEditable;
			txt.BorderStyle = bEditable ? BorderStyle.FixedSingle : BorderStyle.None;
			txt.BackColor = bEditable ? Color.White : (BackColor.A == 255 ? BackColor : SystemColors.Control); // a text box takes no transparent colour
			LayoutFields(); // the border changes the field's height
		}

		// Target, action and control fields share the width in fixed columns (so rows stay aligned when a field is hidden).
		private void LayoutFields()
		{
			TextBox[] fields = { _txtTarget, _txtAction, _txtControl };
			int iSlot = Math.Max(1, Width / 3);
			int iIndex = 0;
			foreach (TextBox txt in fields)
			{
				txt.SetBounds(iIndex * iSlot + 4, Math.Max(0, (Height - txt.PreferredHeight) / 2), Math.Max(10, iSlot - 8), txt.PreferredHeight);
				iIndex++;
			}
		}

		private void ShowValues()
		{
			_txtTarget.Text = Format(_dTarget);
			_txtAction.Text = Format(_dActionTolerance);
			_txtControl.Text = Format(_dControlTolerance);
		}

		private static string Format(double dValue)
		{
			return dValue.ToString("0.00", CultureInfo.CurrentCulture);
		}

		private void OnFieldKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				OnFieldCommit(sender, EventArgs.Empty);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				ShowValues();
				e.Handled = true;
			}
		}

		// Takes a changed, valid number from an editable field and raises the matching modified event; invalid input is reverted.
		private void OnFieldCommit(object sender, EventArgs e)
		{
			TextBox txt = (TextBox)sender;
			if (txt.ReadOnly)
			{
				return;
			}
			double dValue;
			if (!double.TryParse(txt.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue) &&
				!double.TryParse(txt.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
			{
				ShowValues();
				return;
			}
			Action<double> handler = null;
			if (txt == _txtTarget && dValue != _dTarget)
			{
				_dTarget = dValue;
				handler = TargetModified;
			}
			else if (txt == _txtAction && dValue != _dActionTolerance)
			{
				_dActionTolerance = dValue;
				handler = ActionToleranceModified;
			}
			else if (txt == _txtControl && dValue != _dControlTolerance)
			{
				_dControlTolerance = dValue;
				handler = ControlToleranceModified;
			}
			ShowValues();
			if (handler != null)
			{
				handler(dValue);
			}
		}
	}
}
