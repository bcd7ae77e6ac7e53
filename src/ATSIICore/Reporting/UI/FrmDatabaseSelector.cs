using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.UI.Scalable.Control;
using AlraLio.UI.TigerStudio;
using AlraLio.UI.TigerStudio.Buttons;
using AlraLio.UI.TigerStudio.ListBox;
using ATSIICore.Database.Selection;
using AlraLio.Utility;

namespace ATSIICore.Reporting.UI
{
  /// <summary>
  /// This form is used to select a database.
  /// </summary>
  public partial class FrmDatabaseSelector : FrmTemplate, IDatabaseSelectionView
  {
    /// <summary>
    /// This method is called to get the selection 
    /// </summary>
    /// <returns></returns>
    public string GetSelection()
    {
      // get the selected item - If there was one.
      foreach(KeyValuePair<string,ListBoxItem> listBoxItem in _databases.Where(listBoxItem => listBoxItem.Value.Selected))
      {
        // If several items are selected, whichever the dictionary enumerates first is returned.
        return listBoxItem.Key;
      }
      // Nothing selected gives an empty string, never null.
      return "";
    }

    public event System.Action DatabaseSelectionChanged;


    /// <summary>
    /// Sets the list of databases shown on the form
    /// </summary>
    /// <param name="availableDatabases"></param>
    public void SetSelectionList(string[] availableDatabases)
    {
      this.ExecuteOnCreateThread(() =>
      {
        // Both collections are cleared and refilled together so each key maps to the item shown.
        _databases.Clear();
        _lstbxDatabases.ClearItems();
        foreach (string db in availableDatabases)
        {
          ListBoxItem item = new ListBoxItem(db);
          // A duplicate or null name throws here, leaving the list only partly filled.
          _databases.Add(db, item);
          _lstbxDatabases.AddItem(item);
        }
      });
    }

    /// <summary>
    /// Gets or sets the dialog result of the form
    /// </summary>
    public DialogResult DlgDialogResult
    {
      get { return DialogResult; }
      set { DialogResult = value; }
    }

    #region Private Methods

    /// <summary>
    /// This is the constructor for this class.
    /// </summary>
    public FrmDatabaseSelector()
    {
      InitializeComponent();

      CenterPanelVisible = true;
      HelpVisible = false;
      InfoVisible = false;
      CloseVisible = true;

      AdjustFormToUsersResolution();
      // Save stays disabled until an item is clicked.
      _btnSave.Enabled = false; // neither database is selected.
      // Closing without Save leaves Cancel as the result.
      DialogResult = DialogResult.Cancel;

    }

    private readonly System.Collections.Generic.IDictionary<string, ListBoxItem> _databases = new System.Collections.Generic.Dictionary<string, ListBoxItem>();

    /// <summary>
    /// Called when the save button is pressed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnSaveClicked(object sender, EventArgs e)
    {
      // Result is set before the event so handlers see OK; on a modal form this also closes it.
      DialogResult = DialogResult.OK;
      DatabaseSelectionChanged?.Invoke();
    }

    /// <summary>
    /// Called when a database is selected
    /// </summary>
    /// <param name="database"></param>
    private void OnDatabaseSelected(ListBoxItem database)
    {
      // Save is never disabled again, even after SetSelectionList replaces the items.
      _btnSave.Enabled = true;
    }

    /// <summary>
    /// This method closes this instance of the dialog.
    /// </summary>
    void IDatabaseSelectionView.Close()
    {
      Close();
    }

    /// <summary>
    /// This shows the instance of the dialog as a modal dialog Box
    /// </summary>
    /// <param name="owner"></param>
    /// <returns></returns>
    DialogResult IDatabaseSelectionView.ShowDialog(IWin32Window owner)
    {
      return ShowDialog(owner);
    }
    #endregion Private Methods



  }
}
