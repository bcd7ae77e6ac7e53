using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlraLio.UI;
using AlraLio.UI.TigerStudio.ListBox;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>What a user does on a screen: finds a control by its designer name, clicks it, picks a list row.</summary>
    internal static class ScreenUser
    {
        public static T Find<T>(Control root, string strName) where T : Control
        {
            // Searches all descendants and returns the first match, so nested Finds are needed
            // where names repeat. No match throws IndexOutOfRangeException; a wrong type throws
            // InvalidCastException.
            return (T)root.Controls.Find(strName, true)[0];
        }

        public static void Click(Control control)
        {
            // OnClick raises Click directly, with no mouse or window message, so it also reaches
            // disabled or hidden controls.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        // Types strText into a field and presses Enter.
        public static void Type(TextBox txt, string strText)
        {
            txt.Text = strText;
            // Text is set first so KeyDown handlers read the new value. Only KeyDown is raised,
            // not KeyPress or KeyUp.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(txt, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        // Answers the next on-screen keyboard: types strText and presses OK.
        public static void AnswerKeyboard(string strText)
        {
            // The keyboard dialog is matched by its caption alone.
            Answer<Form>(frm => frm.Text == "Keyboard", strText);
        }

        // Answers the next numeric key pad: types strValue and presses Enter.
        public static void AnswerKeyPad(string strValue)
        {
            Answer<DlgNumericKeyPad>(dlg => true, strValue);
        }

        private static void Answer<T>(Func<T, bool> match, string strText) where T : Form
        {
            WhenOpen<T>(match, dlg =>
            {
                // The first text box found depth-first takes the text. Setting DialogResult on a
                // modal form ends its modal loop.
                FirstTextBox(dlg).Text = strText;
                dlg.DialogResult = DialogResult.OK;
            });
        }

        // Runs action on the next modal dialog T that opens (one the code under test creates itself).
        public static void WhenOpen<T>(Func<T, bool> match, Action<T> action) where T : Form
        {
            // A WinForms Timer ticks inside the dialog's modal loop, while the test's own call is
            // still blocked in ShowDialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Modal && Visible matches only a dialog whose modal loop is already running.
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(frm => frm.Modal && frm.Visible && match(frm));
                if (dlg != null)
                {
                    // Disposed at the first match, so the action runs once. If no dialog ever
                    // opens, the timer keeps ticking.
                    timer.Dispose();
                    Act(dlg, () => action(dlg));
                }
            };
            timer.Start();
        }

        private static TextBox FirstTextBox(Control root)
        {
            foreach (Control control in root.Controls)
            {
                // Depth-first: a control is tested before its children, so the first text box in
                // Controls order wins. Null if none.
                TextBox txt = control as TextBox ?? FirstTextBox(control);
                if (txt != null)
                {
                    return txt;
                }
            }
            return null;
        }

        // Clicks the row named strItem of a list box, as the mouse does.
        public static void Pick(ScalableListBox lstbx, string strItem)
        {
            ListBox lst = (ListBox)lstbx.Controls[0];
            // FindStringExact returns -1 for a missing row, and GetItemRectangle then throws
            // ArgumentOutOfRangeException.
            int iIndex = lst.FindStringExact(strItem);
            Rectangle rect = lst.GetItemRectangle(iIndex);
            // 4 px inside the row's top-left corner, so the click lands in that row.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(lst, new object[] { new MouseEventArgs(MouseButtons.Left, 1, rect.X + 4, rect.Y + 4, 0) });
        }

        // Shows the screen (a panel in a plain form) and lets it paint.
        public static Form Show(Control screen)
        {
            Form frm = screen as Form;
            if (frm == null)
            {
                frm = new Form();
                // The client area takes the panel's size, so the whole panel is shown.
                frm.ClientSize = screen.Size;
                frm.Controls.Add(screen);
            }
            // Non-modal, so the test goes on while the form is open.
            frm.Show();
            Settle();
            return frm;
        }

        // A failing step closes the dialog, so that its modal loop ends and the test reports the failure.
        private static void Act(Form dlg, Action action)
        {
            try
            {
                Settle();
                action();
            }
            catch (Exception e)
            {
                TestContext.Error.WriteLine(e);
                // Abort makes the modal call return even if an action set no result.
                dlg.DialogResult = DialogResult.Abort;
                dlg.Close();
            }
        }

        // Lets the shown screen paint.
        private static void Settle()
        {
            // A fixed ten passes of the message queue; screens that need longer are settled by the
            // tests themselves.
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
            }
        }
    }

    /// <summary>The screens run in the installed folder: the screen colours come from its default display profiles.</summary>
    [SetUpFixture]
    public class InstalledFolder
    {
        private string _strOldDirectory;

        [OneTimeSetUp]
        public void GoToTheInstalledFolder()
        {
            // Kept so the teardown can restore the process-wide current directory.
            _strOldDirectory = Environment.CurrentDirectory;
            // the display profiles the colour tests use (tests/Colour/Data/DefaultProfiles)
            Environment.CurrentDirectory = Path.Combine(TestContext.CurrentContext.TestDirectory, "Colour", "Data");
        }

        [OneTimeTearDown]
        public void BackToTheOldFolder()
        {
            Environment.CurrentDirectory = _strOldDirectory;
        }
    }
}
