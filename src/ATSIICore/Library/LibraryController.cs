using System;
using System.Collections;
using System.Windows.Forms;
using GenericGUI;
using LibraryUI;
using AlraLio.Localization;
using AlraLio.UI.TigerStudio.Dialogs;
using AlraLio.Utility.IniFile;
using ATSIICore.Editors;
using ATSIICore.Library.Model;
using ATSIICore.Util;
using AlraLio.Help.UI;
using NUnit.Framework;
using NMock;

namespace ATSIICore.Library
{
    /// <summary>
    /// Defines the LibraryController.
    /// </summary>
    public abstract class LibraryController : IReloadList, ILibraryCreatorLauncher, ILibraryImporterLauncher
    {
        /// <summary>
        /// Defines the m_shower protected field.
        /// </summary>
        protected GenericGUI.Shower m_shower;

        /// <summary>
        /// Defines the m_model protected field.
        /// </summary>
        protected LibraryModel m_model;

        /// <summary>
        /// Defines the component that asks the user for a good item name.
        /// </summary>
        private readonly IGoodItemNameInformationShower m_goodItemNameInformationShower;

        /// <summary>
        /// Defines the m_userControl protected field.
        /// </summary>
        protected ILibraryUserControl m_userControl;

        /// <summary>
        /// Defines the m_helpEvent protected field.
        /// </summary>
        protected HelpEvent m_helpEvent;

        /// <summary>
        /// Defines the _ats2INIFile protected field.
        /// </summary>
        protected readonly ATS2IniFile _ats2INIFile;

        /// <summary>
        /// Defines the _measurementOptions protected field.
        /// </summary>
        protected readonly IMeasurementOptions _measurementOptions;

        /// <summary>
        /// Defines the _instrumentOptions protected field.
        /// </summary>
        protected readonly InstrumentOptions _instrumentOptions;

        /// <summary>
        /// Defines the G7Compatible protected field.
        /// </summary>
        protected readonly bool G7Compatible;

        /// <summary>
        /// Defines the m_iAmountOfItems private field.
        /// </summary>
        private int m_iAmountOfItems;

        /// <summary>
        /// Defines the ActionsView - UI context that shows different color matching sequence actions.
        /// </summary>
        protected readonly IEditorActionsView ActionsView;

        /// <summary>
        /// Returns whether this editor type is controlled by this class.
        /// </summary>
        /// <param name="editorType">The editorType<see cref="EEditorType"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        protected abstract bool IsMatchingEditorType(EEditorType editorType);

        /// <summary>
        /// The CreateEventHandler.
        /// </summary>
        /// <returns>The <see cref="string"/>.</returns>
        protected abstract string CreateEventHandler();

        /// <summary>
        /// The EditEventHandler.
        /// </summary>
        protected abstract void EditEventHandler();

        /// <summary>
        /// The DuplicateEventHandler.
        /// </summary>
        protected abstract void DuplicateEventHandler();

        /// <summary>
        /// The DeleteEventHandler.
        /// </summary>
        protected abstract void DeleteEventHandler();

        /// <summary>
        /// The ExportEventHandler.
        /// </summary>
        protected abstract void ExportEventHandler();

        /// <summary>
        /// The ImportEventHandler.
        /// </summary>
        protected abstract void ImportEventHandler();

        /// <summary>
        /// Initializes a new instance of the <see cref="LibraryController"/> class. 
        /// </summary>
        /// <param name="userControl">The userControl<see cref="LibraryUserControl"/>.</param>
        /// <param name="actionsView">The actionsView<see cref="IEditorActionsView"/>.</param>
        /// <param name="model">The model<see cref="LibraryModel"/>.</param>
        /// <param name="shower">The shower<see cref="GenericGUI.Shower"/>.</param>
        /// <param name="helpEvent">The helpEvent<see cref="AlraLio.Help.UI.HelpEvent"/>.</param>
        /// <param name="ats2INIFile">The ats2INIFile<see cref="ATS2IniFile"/>.</param>
        /// <param name="instrumentOptions">The instrumentOptions<see cref="InstrumentOptions"/>.</param>
        /// <param name="measurementOptions">The measurementOptions<see cref="IMeasurementOptions"/>.</param>
        protected LibraryController(
            ILibraryUserControl userControl,
            IEditorActionsView actionsView,
            LibraryModel model,
            GenericGUI.Shower shower,
            HelpEvent helpEvent,
            ATS2IniFile ats2INIFile,
            InstrumentOptions instrumentOptions,
            IMeasurementOptions measurementOptions)
            : this(
                userControl: userControl,
                actionsView: actionsView,
                model: model,
                goodItemNameInformationShower: null,
                shower: shower,
                helpEvent: helpEvent,
                ats2INIFile: ats2INIFile,
                instrumentOptions: instrumentOptions,
                measurementOptions: measurementOptions
                )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LibraryController"/> class.
        /// </summary>
        /// <param name="userControl">The userControl<see cref="LibraryUserControl"/>.</param>
        /// <param name="actionsView">The actionsView<see cref="IEditorActionsView"/>.</param>
        /// <param name="model">The model<see cref="LibraryModel"/>.</param>
        /// <param name="goodItemNameInformationShower">The goodItemNameInformationShower<see cref="IGoodItemNameInformationShower"/>.</param>
        /// <param name="shower">The shower<see cref="GenericGUI.Shower"/>.</param>
        /// <param name="helpEvent">The helpEvent<see cref="AlraLio.Help.UI.HelpEvent"/>.</param>
        /// <param name="ats2INIFile">The ats2INIFile<see cref="ATS2IniFile"/>.</param>
        /// <param name="instrumentOptions">The instrumentOptions<see cref="InstrumentOptions"/>.</param>
        /// <param name="measurementOptions">The measurementOptions<see cref="IMeasurementOptions"/>.</param>
        protected LibraryController(
            ILibraryUserControl userControl,
            IEditorActionsView actionsView,
            LibraryModel model,
            IGoodItemNameInformationShower goodItemNameInformationShower,
            GenericGUI.Shower shower,
            HelpEvent helpEvent,
            ATS2IniFile ats2INIFile,
            InstrumentOptions instrumentOptions,
            IMeasurementOptions measurementOptions)
        {
            // Only userControl, model, shower and helpEvent are checked. actionsView is used right
            // away in InitializeHandlers and RefreshWidgetsEnabled, so it must also be non-null.
            // The INI file and option objects are only stored and may be null as far as this class
            // goes.
            if (userControl == null)
            {
                throw new System.ArgumentNullException("userControl");
            }
            if (model == null)
            {
                throw new System.ArgumentNullException("model");
            }
            if (shower == null)
            {
                throw new System.ArgumentNullException("shower");
            }
            if (helpEvent == null)
            {
                throw new System.ArgumentNullException("helpEvent");
            }

            // A missing name shower is replaced by a default built from the model and the shower.
            // That is why those two are null-checked first, so the default never receives a null.
            if (goodItemNameInformationShower == null)
            {
                goodItemNameInformationShower = new GoodItemNameInformationShower(
                    model,
                    shower
                    );
            }

            ActionsView = actionsView;

            m_userControl = userControl;
            m_model = model;
            m_goodItemNameInformationShower = goodItemNameInformationShower;
            m_shower = shower;
            m_helpEvent = helpEvent;


            _ats2INIFile = ats2INIFile;
            _instrumentOptions = instrumentOptions;
            _measurementOptions = measurementOptions;

            // The title is whatever the model reports as the library type. A null type leaves the
            // title null.
            m_userControl.Title = m_model.GetLibraryType();

            // InitializeHandlers, ReloadSelectionList and RefreshWidgetsEnabled are virtual.
            // Overrides therefore run before a derived constructor body, and must not rely on
            // fields that body sets. Handlers are attached before the first reload, so a
            // SelectedIndexChanged raised by that reload reaches ItemSelectedEventHandler. Buttons
            // are refreshed last so they reflect the index the reload chose.
            InitializeHandlers();
            ReloadSelectionList();
            RefreshWidgetsEnabled();
        }

        /// <summary>
        /// Clear out the selected item index counter as part of standard UI maintenance.
        /// </summary>
        private void ClearItemSelectionNumber()
        {
            ActionsView.SetItemSelectionNumber(
                0,
                0
                );
        }

        /// <summary>
        /// Gets or sets the AmountOfItems.
        /// <remarks>
        /// AmountOfItems is used to display how many items are in the UI selection list.
        /// </remarks>
        /// </summary>
        protected virtual int AmountOfItems
        {
            get
            {
                return m_iAmountOfItems;
            }
            // Only a count of zero touches the view. It clears the counter to 0 of 0 so it never
            // shows a stale position over an empty list. A non-zero count is shown the next time
            // an item is selected.
            set
            {
                m_iAmountOfItems = value;
                if (m_iAmountOfItems == 0)
                {
                    ClearItemSelectionNumber();
                }
            }
        }

        /// <summary>
        /// Init event handlers
        /// </summary>
        protected virtual void InitializeHandlers()
        {
            ActionsView.ActionClicked += OnActionClickedEvent;
            m_userControl.SelectedIndexChanged += ItemSelectedEventHandler;
        }

        /// <summary>
        /// Handles every click raised by the actions view. Each click carries its editor type, and
        /// clicks for other editor types are ignored here. Any exception, including the one for an
        /// unknown action, ends in an error popup and is never rethrown.
        /// </summary>
        private void OnActionClickedEvent(EEditorType editorType, EEditorActionType actionType)
        {
            try
            {
                // Without this filter, a controller would act on clicks meant for a different
                // editor.
                if (!IsMatchingEditorType(editorType))
                {
                    return;
                }
                
                switch (actionType)
                {
                    case EEditorActionType.Create:
                        CreateEvent();
                        break;

                    case EEditorActionType.Delete:
                        DeleteEvent();
                        break;

                    case EEditorActionType.Rename:
                        RenameEvent();
                        break;

                    case EEditorActionType.Duplicate:
                        DuplicateEvent();
                        break;

                    case EEditorActionType.Edit:
                        EditEvent();
                        break;

                    case EEditorActionType.Import:
                        ImportEvent();
                        break;

                    case EEditorActionType.Export:
                        ExportEvent();
                        break;

                    default:
                        // Reached only for an action value not listed above. The outer catch turns
                        // it into an error popup.
                        throw new ArgumentOutOfRangeException(nameof(actionType), actionType, null);
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Reload the selection list with all item names
        /// </summary>
        public virtual void ReloadSelectionList()
        {
            // Reload all names in library
            m_model.ReloadItemNames();

            // Get all names.
            ArrayList fileNames = GetItemNames();

            // -1 means nothing selected. With at least one name the first item is selected by
            // default. An empty list keeps -1, and the view is given -1 to select.
            if (m_model.ItemListIndex == -1 && fileNames.Count > 0)
            {
                m_model.ItemListIndex = 0;
            }
            m_userControl.ReloadSelectionList(
                fileNames,
                m_model.ItemListIndex);
        }

        /// <summary>
        /// The GetItemNames.
        /// </summary>
        /// <returns>The <see cref="ArrayList"/>.</returns>
        private ArrayList GetItemNames()
        {
            var itemNames = m_model.GetItemNames();
            AmountOfItems = itemNames.Count;
            return itemNames;
        }

        /// <summary>
        /// Reload the selection list, making sure the selected item is highlighted.
        /// </summary>
        /// <param name="strName">The strName<see cref="string"/>.</param>
        protected virtual void ReloadSelectionList(string strName)
        {
            // Reload all names in library
            m_model.ReloadItemNames();

            // On a null name the model still reloads its names. The view, the selection and
            // AmountOfItems are left unchanged.
            if (strName == null)
            {
                return;
            }

            // Search list for index to strName
            int iIndex = m_model.GetItemInLibraryIndex(strName);

            // Get all names.
            ArrayList fileNames = GetItemNames();
            m_userControl.ReloadSelectionList(
                fileNames,
                iIndex);
        }

        /// <summary>
        /// Presents the user with a dialog to enter a new unique name to create
        /// </summary>
        /// <param name="nameControl">The nameControl<see cref="INameUserControl"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        protected virtual bool GetGoodItemNameInformation(INameUserControl nameControl)
        {
            // Kept virtual so tests can replace the dialog with a fixed answer.
            return m_goodItemNameInformationShower.Show(nameControl);
        }

        /// <summary>
        /// Set the various buttons and menus enabled.
        /// </summary>
        protected virtual void RefreshWidgetsEnabled()
        {
            // Create button always 'enabled'
            ActionsView.CreateEnabled = true;

            // Import button always 'enabled'
            ActionsView.ImportEnabled = true;

            if (m_model.IsItemSelectionListSelected)
            {
                // An item is selected, enable the following buttons
                ActionsView.EditEnabled = true;

                ActionsView.DuplicateEnabled = true;

                // Delete also depends on the model allowing removal of the current item. A
                // selection alone is not enough.
                ActionsView.DeleteEnabled = m_model.CanRemoveSelectedItem();

                ActionsView.ExportEnabled = true;

                ActionsView.RenameEnabled = true;
            }
            else
            {
                // An item is not selected, enable(disable) the following buttons
                ActionsView.EditEnabled = false;

                ActionsView.DuplicateEnabled = false;

                ActionsView.DeleteEnabled = false;

                ActionsView.ExportEnabled = false;

                ActionsView.RenameEnabled = false;
            }
        }

        /// <summary>
        /// The ItemSelectedEventHandler.
        /// </summary>
        /// <param name="index">The index<see cref="int"/>.</param>
        protected virtual void ItemSelectedEventHandler(int index)
        {
            m_model.ItemListIndex = index;
            // The counter is one-based while the index is zero-based. Selecting index 5 of 10
            // items shows 6 of 10.
            ActionsView.SetItemSelectionNumber(index + 1, AmountOfItems);
            RefreshWidgetsEnabled();
        }

        /// <summary>
        /// Launch create event
        /// </summary>
        private void CreateEvent()
        {
            try
            {
                CreateEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                ActionsView.CreateSelected = false;
            }
        }

        /// <summary>
        /// Launch edit sequence
        /// </summary>
        private void EditEvent()
        {
            try
            {
                EditEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                ActionsView.EditSelected = false;
            }
        }

        /// <summary>
        /// Launch duplicate sequence
        /// </summary>
        private void DuplicateEvent()
        {
            try
            {
                DuplicateEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                ActionsView.DuplicateSelected = false;
            }
        }

        /// <summary>
        /// Launch delete sequence
        /// </summary>
        private void DeleteEvent()
        {
            try
            {
                DeleteEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                // If the library type can have an item deleted then
                var bCanRemoveSelectedItem = m_model.CanRemoveSelectedItem();
                if (bCanRemoveSelectedItem)
                {
                    ActionsView.DeleteSelected = false;
                }
                ActionsView.DeleteEnabled = bCanRemoveSelectedItem;
            }
        }

        /// <summary>
        /// Launch export event
        /// </summary>
        private void ExportEvent()
        {
            try
            {
                ExportEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                ActionsView.ExportSelected = false;
            }
        }

        /// <summary>
        /// Launch import dialog, find out filename to import, import it
        /// </summary>
        private void ImportEvent()
        {
            try
            {
                ImportEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                ActionsView.ImportSelected = false;
            }
        }

        /// <summary>
        /// Launch rename sequence
        /// </summary>
        private void RenameEvent()
        {
            try
            {
                RenameEventHandler();
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            finally
            {
                ActionsView.RenameSelected = false;
            }
        }

        /// <summary>
        /// The LaunchCreateSequence.
        /// </summary>
        /// <param name="owner">The owner<see cref="IWin32Window"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public virtual string LaunchCreateSequence(IWin32Window owner)
        {
            return string.Empty;
        }

        /// <summary>
        /// The LaunchImportColorbarSequence.
        /// </summary>
        /// <param name="owner">The owner<see cref="IWin32Window"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public virtual string LaunchImportColorbarSequence(IWin32Window owner)
        {
            return string.Empty;
        }

        /// <summary>
        /// The RenameEventHandler.
        /// </summary>
        protected virtual void RenameEventHandler()
        {
            // Does nothing when no item is selected. Both this handler and the RenameEvent wrapper
            // catch exceptions, so a rename error is shown at most once.
            try
            {
                if (m_model.IsItemSelectionListSelected)
                {
                    // Launch Change Name dialog box
                    FrmEditName frmName = new FrmEditName()
                    {
                        TitleText = string.Format(
                            ResourceBundleATSIICore.GetResourceBundle().GetString("Rename: {0}"),
                            m_model.GetLibraryType()),
                        ItemName = m_model.GetItemNames()[m_model.ItemListIndex] as string,
                        Text = string.Format(
                            ResourceBundleATSIICore.GetResourceBundle().GetString("Rename: {0}"),
                            m_model.GetLibraryType())
                    };
                    FrmEditName chgNameDialog = frmName;
                    chgNameDialog.SetDoneButtonText(ResourceBundleATSIICore.GetResourceBundle().GetString("Finish"));
                    chgNameDialog.Load += FrmChangeNameLoad;

                    // A false result means the user gave no acceptable name. Nothing is renamed
                    // and the list is left untouched.
                    if (GetGoodItemNameInformation(chgNameDialog))
                    {
                        // Rename
                        try
                        {
                            m_model.RenameSelectedItem(chgNameDialog.ItemName);
                        }
                        catch (Exception ex)
                        {
                            m_shower.PopupErrorMessageBox(ex);
                        }
                        ReloadSelectionList(chgNameDialog.ItemName);

                        RefreshWidgetsEnabled();
                    }
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// This is to avoid "Edit field" label being shown as first text box content
        /// during measurement name creation sequence. (so user can select entire content easily)
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private static void FrmChangeNameLoad(object sender, EventArgs e)
        {
            ((AlraLio.UI.TigerStudio.Buttons.IEditBox)sender).FireEditBoxClick();
        }

        /// <summary>
        /// Defines the <see cref="LibraryControllerTest" />.
        /// </summary>
        [TestFixture]
        public class LibraryControllerTest
        {
            #region Declarations
            /// <summary>
            /// Defines the m_model.
            /// </summary>
            public LibraryModelMock m_model;

            /// <summary>
            /// Defines the m_controller.
            /// </summary>
            public LibraryControllerMock m_controller;

            /// <summary>
            /// Defines the m_cbLibraryUserControl.
            /// </summary>
            public LibraryUserControlMock m_cbLibraryUserControl;

            /// <summary>
            /// Defines the _editorActionsViewMock.
            /// </summary>
            private EditorActionsViewMock _editorActionsViewMock;

            /// <summary>
            /// Defines the m_showerMock.
            /// </summary>
            public ShowerMock m_showerMock;

            /// <summary>
            /// Defines the m_helpEventMock.
            /// </summary>
            public HelpEventMock m_helpEventMock;

            /// <summary>
            /// Defines the m_goodShower.
            /// </summary>
            private NMock.DynamicMock m_goodShower;
            #endregion

            #region SetUp
            /// <summary>
            /// The SetUp.
            /// </summary>
            [SetUp]
            public void SetUp()
            {
                // The model mock starts with three names and a selected, removable item. After
                // construction every button is therefore enabled, which the tests below take as
                // their baseline.
                m_cbLibraryUserControl = new LibraryUserControlMock();
                _editorActionsViewMock = new EditorActionsViewMock();
                m_model = new LibraryModelMock();
                m_showerMock = new ShowerMock(new Form());
                m_helpEventMock = new HelpEventMock();
                // The dynamic mock answers Show with whatever each test sets up through
                // ExpectAndReturn.
                m_goodShower = new NMock.DynamicMock(typeof(IGoodItemNameInformationShower));
                m_controller = new LibraryControllerMock(
                    userControl: m_cbLibraryUserControl,
                    actionsView: _editorActionsViewMock,
                    model: m_model,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: m_showerMock,
                    helpEvent: m_helpEventMock
                    );
            }

            #endregion SetUp

            #region Tests
            /// <summary>
            /// The testConstructor_nullForm.
            /// </summary>
            [Test]
            [ExpectedException(typeof(ArgumentNullException))]
            public void testConstructor_nullForm()
            {
                new LibraryControllerMock(
                    userControl: null,
                    actionsView: _editorActionsViewMock,
                    model: m_model,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: m_showerMock,
                    helpEvent: m_helpEventMock
                    );
            }

            /// <summary>
            /// The testConstructor_nullModel.
            /// </summary>
            [Test]
            [ExpectedException(typeof(ArgumentNullException))]
            public void testConstructor_nullModel()
            {
                new LibraryControllerMock(
                    userControl: m_cbLibraryUserControl,
                    actionsView: _editorActionsViewMock,
                    model: null,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: m_showerMock,
                    helpEvent: m_helpEventMock
                    );
            }

            /// <summary>
            /// The testConstructor_nullShower.
            /// </summary>
            [Test]
            [ExpectedException(typeof(ArgumentNullException))]
            public void testConstructor_nullShower()
            {
                new LibraryControllerMock(
                    userControl: m_cbLibraryUserControl,
                    actionsView: _editorActionsViewMock,
                    model: m_model,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: null,
                    helpEvent: m_helpEventMock
                    );
            }

            /// <summary>
            /// The testConstructor_nullHelpEvent.
            /// </summary>
            [Test]
            [ExpectedException(typeof(ArgumentNullException))]
            public void testConstructor_nullHelpEvent()
            {
                new LibraryControllerMock(
                    userControl: m_cbLibraryUserControl,
                    actionsView: _editorActionsViewMock,
                    model: m_model,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: m_showerMock,
                    helpEvent: null
                    );
            }

            /// <summary>
            /// The testConstructor.
            /// </summary>
            [Test]
            public void testConstructor()
            {
                // Test for no exceptions!
                Assert.AreSame(m_model, m_controller.m_model);
                Assert.AreSame(m_showerMock, m_controller.m_shower);
                Assert.AreSame(m_cbLibraryUserControl, m_controller.m_userControl);
                Assert.AreSame(m_helpEventMock, m_controller.m_helpEvent);

                // we get a reload of the library items
                Assert.AreEqual(3, m_cbLibraryUserControl.m_ArrayListSelectionList.Count);
                // The constructor's reload passes the model's names to the view in their original
                // order.
                Assert.AreEqual("ColorBar1", m_cbLibraryUserControl.m_ArrayListSelectionList[0]);
                Assert.AreEqual("ColorBar2", m_cbLibraryUserControl.m_ArrayListSelectionList[1]);
                Assert.AreEqual("ColorBar3", m_cbLibraryUserControl.m_ArrayListSelectionList[2]);

                // make sure the buttons are enabled based on the selected item
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
                Assert.IsTrue(m_model.m_bReloadItemNamesCalled);
            }

            /// <summary>
            /// The testReloadSelectionList.
            /// </summary>
            [Test]
            public void testReloadSelectionList()
            {
                // Modify the data
                m_model.m_bReloadItemNamesCalled = false;
                // An index other than -1 is kept as it is after a reload, even though the list
                // contents changed.
                m_model.ItemListIndex = 1;
                ArrayList list = new ArrayList();
                list.Add("NewColorBar1");
                list.Add("NewColorBar2");
                m_model.m_cbNameList = list;

                // Invoke
                m_controller.ReloadSelectionList();

                // Test for no exceptions!
                Assert.AreEqual(2, m_cbLibraryUserControl.m_ArrayListSelectionList.Count);
                Assert.AreEqual("NewColorBar1", m_cbLibraryUserControl.m_ArrayListSelectionList[0]);
                Assert.AreEqual("NewColorBar2", m_cbLibraryUserControl.m_ArrayListSelectionList[1]);
                Assert.AreEqual(1, m_model.ItemListIndex);
                Assert.IsTrue(m_model.m_bReloadItemNamesCalled);

                Assert.AreEqual(2, m_controller.AmountOfItems);
            }

            /// <summary>
            /// The testReloadSelectionList_NoItemSelected.
            /// </summary>
            [Test]
            public void testReloadSelectionList_NoItemSelected()
            {
                // Modify the data
                m_model.m_bReloadItemNamesCalled = false;
                // Starting from no selection with two names, the reload must pick index 0.
                m_model.ItemListIndex = -1;
                ArrayList list = new ArrayList();
                list.Add("NewColorBar1");
                list.Add("NewColorBar2");
                m_model.m_cbNameList = list;

                // Invoke
                m_controller.ReloadSelectionList();

                // Test for no exceptions!
                Assert.AreEqual(0, m_model.ItemListIndex);
            }

            /// <summary>
            /// The testReloadSelectList_Empty.
            /// </summary>
            [Test]
            public void testReloadSelectList_Empty()
            {
                // Preset to 100 so the asserts prove that an empty reload really wrote 0 of 0.
                _editorActionsViewMock.SetItemSelectionNumberCurrentNumber = 100;
                _editorActionsViewMock.SetItemSelectionNumberTotalNumber = 100;

                // Modify the data
                m_model.m_bReloadItemNamesCalled = false;
                ArrayList  list = new ArrayList();
                m_model.m_cbNameList = list;

                // Invoke
                m_controller.ReloadSelectionList();

                // Test for no exceptions!
                Assert.AreEqual(0, m_cbLibraryUserControl.m_ArrayListSelectionList.Count);
                Assert.IsTrue(m_model.m_bReloadItemNamesCalled);

                Assert.AreEqual(0, m_controller.AmountOfItems);
                Assert.AreEqual(0, _editorActionsViewMock.SetItemSelectionNumberCurrentNumber);
                Assert.AreEqual(0, _editorActionsViewMock.SetItemSelectionNumberTotalNumber);
            }

            /// <summary>
            /// The testReloadSelectionList_WithIndex.
            /// </summary>
            [Test]
            public void testReloadSelectionList_WithIndex()
            {
                // Modify the data
                m_model.m_bReloadItemNamesCalled = false;
                ArrayList list = new ArrayList();
                list.Add("NewColorBar1");
                list.Add("NewColorBar2");
                m_model.m_cbNameList = list;

                // Invoke
                m_controller.ReloadSelectionList("NewColorBar2");

                // Test for no exceptions!
                Assert.AreEqual(2, m_cbLibraryUserControl.m_ArrayListSelectionList.Count);
                // The view must be told to select the renamed or located item, index 1 here.
                Assert.AreEqual(1, m_cbLibraryUserControl.m_iReloadSelectedIndex);
                Assert.AreEqual("NewColorBar1", m_cbLibraryUserControl.m_ArrayListSelectionList[0]);
                Assert.AreEqual("NewColorBar2", m_cbLibraryUserControl.m_ArrayListSelectionList[1]);
                Assert.IsTrue(m_model.m_bReloadItemNamesCalled);

                Assert.AreEqual(2, m_controller.AmountOfItems);
            }

            /// <summary>
            /// The testItemSelectedHandler.
            /// </summary>
            [Test]
            public void testItemSelectedHandler()
            {
                // Modify the data
                m_model.m_iSelectedIndex = 10;
                // Selection flag and removal flag are both true, so all buttons are expected to be
                // enabled.
                m_model.m_bIsItemSelectionListSelected = true;

                // Invoke
                m_controller.ItemSelectedEventHandler(5);

                // Test for no exceptions!
                Assert.AreEqual(5, m_model.m_iSelectedIndex);

                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);

                // Index 5 is shown as 6 because the counter is one-based.
                Assert.AreEqual(6, _editorActionsViewMock.SetItemSelectionNumberCurrentNumber);
            }

            /// <summary>
            /// The testRefreshWidgetsEnabled_Selected.
            /// </summary>
            [Test]
            public void testRefreshWidgetsEnabled_Selected()
            {
                // Modify the data
                m_model.m_bIsItemSelectionListSelected = true;

                // Invoke
                m_controller.RefreshWidgetsEnabled();

                // Test for no exceptions!
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
            }

            /// <summary>
            /// The testRefreshWidgetsEnabled_Selected_CannotDelete.
            /// </summary>
            [Test]
            public void testRefreshWidgetsEnabled_Selected_CannotDelete()
            {
                // Modify the data
                m_model.m_bIsItemSelectionListSelected = true;
                // Selected but not removable: only Delete is expected to be disabled.
                m_model.m_CanRemoveSelectedItem = false;

                // Invoke
                m_controller.RefreshWidgetsEnabled();

                // Test for no exceptions!
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
            }

            /// <summary>
            /// The testRefreshWidgetsEnabled_UnSelected.
            /// </summary>
            [Test]
            public void testRefreshWidgetsEnabled_UnSelected()
            {
                // Modify the data
                m_model.m_bIsItemSelectionListSelected = false;

                // Invoke
                m_controller.RefreshWidgetsEnabled();

                // Test for no exceptions!
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsFalse(_editorActionsViewMock.EditEnabled);
                Assert.IsFalse(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsFalse(_editorActionsViewMock.DeleteEnabled);
                Assert.IsFalse(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsFalse(_editorActionsViewMock.RenameEnabled);
            }

            /// <summary>
            /// The testGoodItemNameInformation_DuplicateNameGoodName.
            /// </summary>
            [Test]
            public void testGoodItemNameInformation_DuplicateNameGoodName()
            {
                // Modify the data
                m_model.m_invalidNames.Add("ColorBar2");
                m_showerMock.m_firstName = "ColorBar2";
                m_showerMock.m_secondName = "UniqueName";

                FormMock parent = new FormMock();
                NameUserControl nameControl = new NameUserControl();
                parent.Controls.Add(nameControl);
                // The controller only forwards to the name shower, so the result is whatever the
                // mock returns. The button states stay as the constructor set them.
                m_goodShower
                    .ExpectAndReturn(
                        "Show",
                        true,
                        nameControl
                        );

                // Invoke
                Assert.IsTrue(m_controller.GetGoodItemNameInformation(nameControl));

                // Test for no exceptions!
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
            }

            /// <summary>
            /// The testGoodItemNameInformation_Fail.
            /// </summary>
            [Test]
            public void testGoodItemNameInformation_Fail()
            {
                // Modify the data
                m_showerMock.m_Exception = new Exception("gotcha");
                m_model.m_invalidNames.Add("ColorBar2");
                m_showerMock.m_firstName = "ColorBar2";
                m_showerMock.m_secondName = "UniqueName";

                FormMock parent = new FormMock();
                NameUserControl nameControl = new NameUserControl();
                parent.Controls.Add(nameControl);
                m_goodShower
                    .ExpectAndReturn(
                        "Show",
                        false,
                        nameControl
                        );

                // Invoke
                Assert.IsFalse(m_controller.GetGoodItemNameInformation(nameControl));

                // Test for no exceptions!
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
            }

            /// <summary>
            /// The testRenameEventHandler.
            /// </summary>
            [Test]
            public void testRenameEventHandler()
            {
                // This controller subclass answers the name dialog with MockItem and true, so the
                // rename path runs without showing UI.
                m_controller = new LibraryControllerMockMock(
                    userControl: m_cbLibraryUserControl,
                    actionsView: _editorActionsViewMock,
                    model: m_model,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: m_showerMock,
                    helpEvent: m_helpEventMock
                    );

                // Modify the data
                m_model.m_bIsItemSelectionListSelected = true;
                _editorActionsViewMock.RenameSelected = true;
                ArrayList list = new ArrayList();
                list.Add("Pooh");
                m_model.m_cbNameList = list;
                m_model.m_iSelectedIndex = 0;
                // Every button starts disabled so the asserts prove that RefreshWidgetsEnabled ran
                // after the rename.
                _editorActionsViewMock.CreateEnabled = false;
                _editorActionsViewMock.EditEnabled = false;
                _editorActionsViewMock.DuplicateEnabled = false;
                _editorActionsViewMock.DeleteEnabled = false;
                _editorActionsViewMock.ExportEnabled = false;
                _editorActionsViewMock.ImportEnabled = false;
                _editorActionsViewMock.RenameEnabled = false;

                // Invoke
                m_controller.RenameEvent();

                // Test for no exceptions!
                Assert.IsTrue(m_cbLibraryUserControl.m_ReloadSelectionListWithIndexCalled);
                // The view receives the very list instance the model returns, not a copy.
                Assert.AreSame(
                    list,
                    m_cbLibraryUserControl.m_ArrayListSelectionList
                    );

                Assert.IsTrue(((LibraryControllerMockMock)m_controller).m_bGetGoodItemNameInformationCalled);
                Assert.AreEqual(
                    ((LibraryControllerMockMock)m_controller).m_nameControl.ItemName,
                    m_model.m_RenameItem
                    );
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
                Assert.IsFalse(m_showerMock.m_bPopupErrorMessageBoxCalled);
                Assert.IsFalse(_editorActionsViewMock.RenameSelected);
            }

            /// <summary>
            /// The testRenameEventHandler_exceptionCase.
            /// </summary>
            [Test]
            public void testRenameEventHandler_exceptionCase()
            {
                m_controller = new LibraryControllerMockMock(
                    userControl: m_cbLibraryUserControl,
                    actionsView: _editorActionsViewMock,
                    model: m_model,
                    goodShower: (IGoodItemNameInformationShower)m_goodShower.MockInstance,
                    shower: m_showerMock,
                    helpEvent: m_helpEventMock
                    );

                // Modify the data
                m_model.m_bIsItemSelectionListSelected = true;
                _editorActionsViewMock.RenameSelected = true;
                Exception theExceptionToThrow = new Exception("gotcha");
                // The model mock throws before recording the name, so m_RenameItem stays null.
                m_model.m_exRenameSelectedItem = theExceptionToThrow;
                m_model.m_iSelectedIndex = 0;
                // The list reference is captured before the call, so the assert proves the reload
                // still happened despite the exception.
                ArrayList list = m_cbLibraryUserControl.m_ArrayListSelectionList;
                _editorActionsViewMock.CreateEnabled = false;
                _editorActionsViewMock.EditEnabled = false;
                _editorActionsViewMock.DuplicateEnabled = false;
                _editorActionsViewMock.DeleteEnabled = false;
                _editorActionsViewMock.ExportEnabled = false;
                _editorActionsViewMock.ImportEnabled = false;
                _editorActionsViewMock.RenameEnabled = false;

                // Invoke
                m_controller.RenameEvent();

                // Test for no exceptions!
                Assert.IsTrue(m_cbLibraryUserControl.m_ReloadSelectionListWithIndexCalled);
                Assert.AreSame(
                    list,
                    m_cbLibraryUserControl.m_ArrayListSelectionList
                    );

                Assert.IsTrue(((LibraryControllerMockMock)m_controller).m_bGetGoodItemNameInformationCalled);
                Assert.IsNull(m_model.m_RenameItem);
                Assert.IsTrue(_editorActionsViewMock.CreateEnabled);
                Assert.IsTrue(_editorActionsViewMock.EditEnabled);
                Assert.IsTrue(_editorActionsViewMock.DuplicateEnabled);
                Assert.IsTrue(_editorActionsViewMock.DeleteEnabled);
                Assert.IsTrue(_editorActionsViewMock.ExportEnabled);
                Assert.IsTrue(_editorActionsViewMock.ImportEnabled);
                Assert.IsTrue(_editorActionsViewMock.RenameEnabled);
                // The popup must receive the same exception object the model threw.
                Assert.IsTrue(m_showerMock.m_bPopupErrorMessageBoxCalled);
                Assert.AreSame(
                    theExceptionToThrow,
                    m_showerMock.m_exPopupErrorMessageBox
                    );
                Assert.IsFalse(_editorActionsViewMock.RenameSelected);
            }
            #endregion Tests

            /// <summary>
            /// Defines the <see cref="LibraryControllerMock" />.
            /// </summary>
            public class LibraryControllerMock : LibraryController
            {
                #region Constructor
                /// <summary>
                /// Always true, so every action click is treated as belonging to this controller.
                /// </summary>
                private bool IsMatchingEditorTypeResult = true;
                /// <summary>
                /// Initializes a new instance of the <see cref="LibraryControllerMock"/> class.
                /// </summary>
                /// <param name="userControl">The userControl<see cref="LibraryUserControl"/>.</param>
                /// <param name="actionsView">The actionsView<see cref="IEditorActionsView"/>.</param>
                /// <param name="model">The model<see cref="LibraryModel"/>.</param>
                /// <param name="goodShower">The goodShower<see cref="IGoodItemNameInformationShower"/>.</param>
                /// <param name="shower">The shower<see cref="GenericGUI.Shower"/>.</param>
                /// <param name="helpEvent">The helpEvent<see cref="AlraLio.Help.UI.HelpEvent"/>.</param>
                public LibraryControllerMock(
                    LibraryUserControl userControl,
                    IEditorActionsView actionsView,
                    LibraryModel model,
                    IGoodItemNameInformationShower goodShower,
                    GenericGUI.Shower shower,
                    HelpEvent helpEvent)
                    : base(
                        userControl: userControl,
                        actionsView: actionsView,
                        model: model,
                        goodItemNameInformationShower: goodShower,
                        shower: shower,
                        helpEvent: helpEvent,
                        ats2INIFile: new ATS2IniFile(new TestingINIFileFactory()),
                        instrumentOptions: new InstrumentOptions(new TestingINIFileFactory()),
                        measurementOptions:
                            new PressToolOptionsFromIniFile(new TestingINIFileFactory())
                        )
                {
                }

                protected override bool IsMatchingEditorType(EEditorType editorType)
                {
                    return IsMatchingEditorTypeResult;
                }

                protected override string CreateEventHandler()
                {
                    return String.Empty;
                }

                protected override void EditEventHandler()
                {
                }

                protected override void DuplicateEventHandler()
                {
                }

                protected override void DeleteEventHandler()
                {
                }

                protected override void ExportEventHandler()
                {
                }

                protected override void ImportEventHandler()
                {
                }
                #endregion Constructor
            }

            /// <summary>
            /// Defines the <see cref="LibraryControllerMockMock" />.
            /// </summary>
            public class LibraryControllerMockMock : LibraryControllerMock
            {
                #region Constructor
                /// <summary>
                /// Defines the m_bGetGoodItemNameInformationCalled.
                /// </summary>
                public bool m_bGetGoodItemNameInformationCalled = false;

                /// <summary>
                /// Defines the m_nameControl.
                /// </summary>
                public INameUserControl m_nameControl;

                /// <summary>
                /// Initializes a new instance of the <see cref="LibraryControllerMockMock"/> class.
                /// </summary>
                /// <param name="userControl">The userControl<see cref="LibraryUserControl"/>.</param>
                /// <param name="actionsView">The actionsView<see cref="IEditorActionsView"/>.</param>
                /// <param name="model">The model<see cref="LibraryModel"/>.</param>
                /// <param name="goodShower">The goodShower<see cref="IGoodItemNameInformationShower"/>.</param>
                /// <param name="shower">The shower<see cref="GenericGUI.Shower"/>.</param>
                /// <param name="helpEvent">The helpEvent<see cref="AlraLio.Help.UI.HelpEvent"/>.</param>
                public LibraryControllerMockMock(
                    LibraryUserControl userControl,
                    IEditorActionsView actionsView,
                    LibraryModel model,
                    IGoodItemNameInformationShower goodShower,
                    GenericGUI.Shower shower,
                    HelpEvent helpEvent)
                    : base(
                        userControl: userControl,
                        actionsView: actionsView,
                        model: model,
                        goodShower: goodShower,
                        shower: shower,
                        helpEvent: helpEvent)
                {
                }

                protected override bool GetGoodItemNameInformation(INameUserControl nameControl)
                {
                    // Modify the data
                    nameControl.ItemName = "MockItem";
                    m_nameControl = nameControl;

                    m_bGetGoodItemNameInformationCalled = true;
                    return true;
                }
                #endregion Constructor
            }

            /// <summary>
            /// Defines the <see cref="ShowerMock" />.
            /// </summary>
            public class ShowerMock : GenericGUI.Shower
            {
                #region Declarations
                /// <summary>
                /// Defines the m_message.
                /// </summary>
                public string m_message;

                /// <summary>
                /// Defines the m_bPopupMessageBoxCalled.
                /// </summary>
                public bool m_bPopupMessageBoxCalled = false;

                /// <summary>
                /// Defines the m_bPopupErrorMessageBoxCalled.
                /// </summary>
                public bool m_bPopupErrorMessageBoxCalled = false;

                /// <summary>
                /// Defines the m_exPopupErrorMessageBox.
                /// </summary>
                public Exception m_exPopupErrorMessageBox;

                /// <summary>
                /// Defines the m_iNumTimes.
                /// </summary>
                public int m_iNumTimes = 0;

                /// <summary>
                /// Defines the m_Exception.
                /// </summary>
                public Exception m_Exception;

                /// <summary>
                /// Defines the m_firstName.
                /// </summary>
                public string m_firstName;

                /// <summary>
                /// Defines the m_secondName.
                /// </summary>
                public string m_secondName;
                #endregion

                #region Constructor
                /// <summary>
                /// Initializes a new instance of the <see cref="ShowerMock"/> class.
                /// </summary>
                /// <param name="parent">The parent<see cref="Form"/>.</param>
                public ShowerMock(Form parent)
                    : base(parent)
                {
                }

                /// <summary>
                /// The PopupMessageBox.
                /// </summary>
                /// <param name="message">The message<see cref="string"/>.</param>
                public override void PopupMessageBox(string message)
                {
                    m_bPopupMessageBoxCalled = true;
                    m_message = message;
                }

                /// <summary>
                /// The PopupErrorMessageBox.
                /// </summary>
                /// <param name="ex">The ex<see cref="Exception"/>.</param>
                public override void PopupErrorMessageBox(Exception ex)
                {
                    m_bPopupErrorMessageBoxCalled = true;
                    m_exPopupErrorMessageBox = ex;
                }
                #endregion Constructor
            }

            /// <summary>
            /// Defines the <see cref="LibraryModelMock" />.
            /// </summary>
            public class LibraryModelMock : LibraryModel
            {
                #region Declarations
                /// <summary>
                /// Defines the m_cbNameList.
                /// </summary>
                public ArrayList m_cbNameList;

                /// <summary>
                /// Defines the m_writtenFileName.
                /// </summary>
                public string m_writtenFileName;

                /// <summary>
                /// Defines the m_RenameItem.
                /// </summary>
                public string m_RenameItem;

                /// <summary>
                /// Defines the m_exRenameSelectedItem.
                /// </summary>
                public Exception m_exRenameSelectedItem = null;

                /// <summary>
                /// Defines the m_bReloadItemNamesCalled.
                /// </summary>
                public bool m_bReloadItemNamesCalled;

                /// <summary>
                /// Defines the m_bRemoveSelectedColorBarDefinition.
                /// </summary>
                public bool m_bRemoveSelectedColorBarDefinition;

                /// <summary>
                /// Defines the m_CanRemoveSelectedItem.
                /// </summary>
                public bool m_CanRemoveSelectedItem = true;

                /// <summary>
                /// Defines the m_invalidNames.
                /// </summary>
                public ArrayList m_invalidNames = new ArrayList();

                /// <summary>
                /// Defines the m_iSelectedIndex.
                /// </summary>
                public int m_iSelectedIndex = -1;

                /// <summary>
                /// Defines the m_bIsItemSelectionListSelected.
                /// </summary>
                public bool m_bIsItemSelectionListSelected = true;
                #endregion

                #region Constructor
                /// <summary>
                /// Initializes a new instance of the <see cref="LibraryModelMock"/> class.
                /// </summary>
                public LibraryModelMock()
                {
                    m_cbNameList = new ArrayList();
                    m_cbNameList.Add("ColorBar1");
                    m_cbNameList.Add("ColorBar2");
                    m_cbNameList.Add("ColorBar3");
                }



                /// <summary>
                /// The CanRemoveLibraryItem.
                /// </summary>
                /// <param name="strName">The strName<see cref="string"/>.</param>
                /// <returns>The <see cref="bool"/>.</returns>
                public override bool CanRemoveLibraryItem(string strName)
                {
                    return false;
                }

                /// <summary>
                /// The CanRemoveSelectedItem.
                /// </summary>
                /// <returns>The <see cref="bool"/>.</returns>
                public override bool CanRemoveSelectedItem()
                {
                    return m_CanRemoveSelectedItem;
                }

                /// <summary>
                /// The RenameSelectedItem.
                /// </summary>
                /// <param name="str">The str<see cref="string"/>.</param>
                public override void RenameSelectedItem(string str)
                {
                    // A configured exception is thrown before the name is recorded, to exercise
                    // the rename failure path.
                    if (m_exRenameSelectedItem != null)
                    {
                        throw m_exRenameSelectedItem;
                    }
                    m_RenameItem = str;
                }

                /// <summary>
                /// The RenameLibraryItem.
                /// </summary>
                /// <param name="strCurrentName">The strCurrentName<see cref="string"/>.</param>
                /// <param name="strNewName">The strNewName<see cref="string"/>.</param>
                public override void RenameLibraryItem(string strCurrentName, string strNewName)
                {
                }

                /// <summary>
                /// Reloads the item names from the library.
                /// </summary>
                public override void ReloadItemNames()
                {
                    m_bReloadItemNamesCalled = true;
                }

                /// <summary>
                /// The IsInvalidItemName.
                /// </summary>
                /// <param name="name">The name<see cref="string"/>.</param>
                /// <returns>The <see cref="bool"/>.</returns>
                public override bool IsInvalidItemName(string name)
                {
                    return m_invalidNames.Contains(name);
                }

                /// <summary>
                /// The RemoveSelectedItem.
                /// </summary>
                public override void RemoveSelectedItem()
                {
                    m_bRemoveSelectedColorBarDefinition = true;
                }

                /// <summary>
                /// The GetItemNames.
                /// </summary>
                /// <returns>The <see cref="ArrayList"/>.</returns>
                public override ArrayList GetItemNames()
                {
                    return m_cbNameList;
                }

                /// <summary>
                /// Gets the fileFilterString.
                /// </summary>
                /// <param name="bForImport">The bForImport<see cref="bool"/>.</param>
                /// <returns>The <see cref="string"/>.</returns>
                public override string GetFileFilterString(bool bForImport)
                {
                    return null;
                }

                /// <summary>
                /// The IsItemInLibrary.
                /// </summary>
                /// <param name="name">The name<see cref="string"/>.</param>
                /// <returns>The <see cref="bool"/>.</returns>
                public override bool IsItemInLibrary(string name)
                {
                    return true;
                }

                /// <summary>
                /// The RemoveLibraryItem.
                /// </summary>
                /// <param name="name">The name<see cref="string"/>.</param>
                public override void RemoveLibraryItem(string name)
                {
                }

                /// <summary>
                /// The IsPantoneLive.
                /// </summary>
                /// <returns>The <see cref="bool"/>.</returns>
                public override bool IsPantoneLive()
                {
                    return false;
                }

                /// <summary>
                /// The GetLibraryType.
                /// </summary>
                /// <returns>The <see cref="string"/>.</returns>
                public override string GetLibraryType()
                {
                    return null;
                }

                /// <summary>
                /// Gets or sets the ItemListIndex.
                /// </summary>
                public override int ItemListIndex
                {
                    // Backed by m_iSelectedIndex. It starts at -1, meaning no selection, until a
                    // test or the controller sets it.
                    get
                    {
                        return m_iSelectedIndex;
                    }
                    set
                    {
                        m_iSelectedIndex = value;
                    }
                }

                /// <summary>
                /// Gets the IsItemSelectionListSelected.
                /// </summary>
                public override bool IsItemSelectionListSelected
                {
                    get
                    {
                        return m_bIsItemSelectionListSelected;
                    }
                }
                #endregion
            }

            /// <summary>
            /// Defines the <see cref="FormMock" />.
            /// </summary>
            public class FormMock : Form
            {
                #region Declarations
                /// <summary>
                /// Defines the m_bDisposeCalled.
                /// </summary>
                public bool m_bDisposeCalled = false;


                /// <summary>
                /// The Dispose.
                /// </summary>
                /// <param name="disposing">The disposing<see cref="bool"/>.</param>
                protected override void Dispose(bool disposing)
                {
                    m_bDisposeCalled = true;
                }
                #endregion
            }

            /// <summary>
            /// Defines the <see cref="LibraryUserControlMock" />.
            /// </summary>
            public class LibraryUserControlMock : LibraryUserControl
            {
                #region Constructor
                /// <summary>
                /// The SetItemSelectionNumber.
                /// </summary>
                /// <param name="iCurrentNumber">The iCurrentNumber<see cref="int"/>.</param>
                /// <param name="iTotalNumber">The iTotalNumber<see cref="int"/>.</param>
                public override void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber)
                {
                }

                /// <summary>
                /// Defines the m_ArrayListSelectionList.
                /// </summary>
                public ArrayList m_ArrayListSelectionList;

                /// <summary>
                /// Defines the m_iReloadSelectedIndex.
                /// </summary>
                public int m_iReloadSelectedIndex;

                /// <summary>
                /// Defines the m_ReloadSelectionListWithIndexCalled.
                /// </summary>
                public bool m_ReloadSelectionListWithIndexCalled;

                /// <summary>
                /// The ReloadSelectionList.
                /// </summary>
                /// <param name="list">The list<see cref="ArrayList"/>.</param>
                /// <param name="iIndexToSelect">The iIndexToSelect<see cref="int"/>.</param>
                public override void ReloadSelectionList(ArrayList list, int iIndexToSelect)
                {
                    // Stores the list reference and the index exactly as given, so tests can check
                    // identity and the requested selection.
                    m_ReloadSelectionListWithIndexCalled = true;
                    m_ArrayListSelectionList = list;
                    m_iReloadSelectedIndex = iIndexToSelect;
                }
                #endregion
            }


            /// <summary>
            /// Defines the <see cref="HelpEventMock" />.
            /// </summary>
            public class HelpEventMock : HelpEvent
            {
            }
        }
    }
}
