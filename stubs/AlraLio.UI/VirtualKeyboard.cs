// Stand-in for the vendor library AlraLio.UI.VirtualKeyboard: the keyboard type kept in the INI file, the
// factory the application tells which keyboard to use, and the keyboard dialog (a plain dialog with a text
// box, plus on-screen keys when the virtual keyboard is chosen) the editable scalable buttons open; and
// AlraLio.UI.DlgNumericKeyPad, the numeric key pad dialog built the same way.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlraLio.UI.VirtualKeyboard
{
    // Keyboard the application uses for text entry; stored in the INI file as its number (default 1).
    public enum EKeyboardType
    {
        Hardware = 0,
        Virtual = 1
    }

    // Holds the keyboard type chosen by the application and opens the matching keyboard dialog.
    public static class VirtualKeyboardFactory
    {
        private static EKeyboardType _eKeyboardType = EKeyboardType.Virtual;

        public static void SetKeyboardType(EKeyboardType eKeyboardType)
        {
            _eKeyboardType = eKeyboardType;
        }

        internal static EKeyboardType KeyboardType
        {
            get { return _eKeyboardType; }
        }

        // Shows the keyboard modally over owner starting with strText; on OK strText gets the typed text.
        internal static DialogResult ShowKeyboard(IWin32Window owner, string strCaption, ref string strText)
        {
            using (DlgVirtualKeyboard dlg = new DlgVirtualKeyboard(_eKeyboardType == EKeyboardType.Virtual))
            {
                if (!string.IsNullOrEmpty(strCaption))
                {
                    dlg.Text = strCaption;
                }
                dlg.InputText = strText ?? string.Empty;
                DialogResult result = owner == null ? dlg.ShowDialog() : dlg.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    strText = dlg.InputText;
                }
                return result;
            }
        }
    }

    // Dialog asking for a text: a text box, OK / Cancel and, for the virtual keyboard, on-screen keys.
    internal class DlgVirtualKeyboard : System.Windows.Forms.Form
    {
        private readonly TextBox _txtInput;

        public DlgVirtualKeyboard(bool bOnScreenKeys)
        {
            Text = "Keyboard";
            _txtInput = KeyPad.Build(this, bOnScreenKeys, "OK");
        }

        public string InputText
        {
            get { return _txtInput.Text; }
            set { _txtInput.Text = value; _txtInput.SelectAll(); }
        }
    }

    // Lays out a key pad dialog: a text box, the number keys and a backspace key, OK (or Enter) and Cancel.
    internal static class KeyPad
    {
        private const string KeyChars = "789456123-0.";

        public static TextBox Build(System.Windows.Forms.Form form, bool bOnScreenKeys, string strOkText)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            TextBox txtInput = new TextBox { Location = new Point(12, 12), Width = 228 };
            form.Controls.Add(txtInput);
            int iTop = 44;
            if (bOnScreenKeys)
            {
                for (int i = 0; i < KeyChars.Length; i++)
                {
                    string strKey = KeyChars[i].ToString();
                    Button btnKey = new Button { Text = strKey, Size = new Size(72, 44), Location = new Point(12 + (i % 3) * 78, iTop + (i / 3) * 50) };
                    btnKey.Click += (sender, e) => TypeText(txtInput, strKey);
                    form.Controls.Add(btnKey);
                }
                iTop += 4 * 50;
                Button btnBack = new Button { Text = "\u2190", Size = new Size(72, 44), Location = new Point(12, iTop) };
                btnBack.Click += (sender, e) => Backspace(txtInput);
                form.Controls.Add(btnBack);
                iTop += 50;
            }
            Button btnOk = new Button { Text = strOkText, DialogResult = DialogResult.OK, Location = new Point(84, iTop), Size = new Size(75, 28) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(165, iTop), Size = new Size(75, 28) };
            form.Controls.Add(btnOk);
            form.Controls.Add(btnCancel);
            form.AcceptButton = btnOk;
            form.CancelButton = btnCancel;
            form.ClientSize = new Size(252, iTop + 40);
            return txtInput;
        }

        // Puts strText where the caret is (replacing the selection), as a key press would.
        private static void TypeText(TextBox txtInput, string strText)
        {
            txtInput.SelectedText = strText;
            txtInput.Focus();
        }

        private static void Backspace(TextBox txtInput)
        {
            int iStart = txtInput.SelectionStart;
            if (txtInput.SelectionLength > 0)
            {
                txtInput.SelectedText = string.Empty;
            }
            else if (iStart > 0)
            {
                txtInput.Text = txtInput.Text.Remove(iStart - 1, 1);
                txtInput.SelectionStart = iStart - 1;
            }
            txtInput.Focus();
        }
    }
}

namespace AlraLio.UI
{
    // Numeric key pad dialog opened with the current value: Enter parses the typed number, raises
    // EnterButtonClicked with it and closes the dialog (a text that is no number keeps the dialog open).
    public class DlgNumericKeyPad : System.Windows.Forms.Form
    {
        public delegate void EnterButtonClickedDelegate(float fValue);

        public event EnterButtonClickedDelegate EnterButtonClicked;

        private readonly TextBox _txtInput;

        public DlgNumericKeyPad(string strValue)
        {
            Text = "Keypad";
            _txtInput = VirtualKeyboard.KeyPad.Build(this, true, "Enter");
            _txtInput.Text = strValue ?? string.Empty;
            _txtInput.SelectAll();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || DialogResult != DialogResult.OK)
            {
                return;
            }
            float fValue;
            if (!float.TryParse(_txtInput.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out fValue)
                && !float.TryParse(_txtInput.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fValue))
            {
                e.Cancel = true;
                _txtInput.SelectAll();
                return;
            }
            EnterButtonClicked?.Invoke(fValue);
        }
    }
}
