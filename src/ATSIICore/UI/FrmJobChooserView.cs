/*
 * Shows two list boxes, one for project names and one for job names. A clicked item's name is
 * raised through ProjectSelected or JobSelected. A controller fills, clears and enables the lists
 * through the IJobChooserView methods. Each of those methods passes its change as a delegate to
 * SynchronizedInvokeHelper.ExecuteOnCreateThread together with this form, rather than touching the
 * control directly. The normal constructor builds the controls and wires their clicks. The boolean
 * constructor skips that setup for mocking.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ATSIICore.Help;
using AlraLio.UI;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.Utility;

namespace ATSIICore.UI
{
    /// <summary>
    /// Summary description for FrmJobChooser.
    /// </summary>
    public class FrmJobChooserView : AlraLio.UI.TigerStudio.FrmTemplate, IJobChooserView
    {
        private IContainer components;
        private ScalableListBox _lstbxJobs;
        private ScalableListBox _lstbxProjects;

        /// <summary>
        /// Event raised when project is selected
        /// </summary>
        public event ProjectSelected ProjectSelected;

        /// <summary>
        /// Event raised when job is selected
        /// </summary>
        public event JobSelected JobSelected;

        /// <summary>
        /// Constructor
        /// </summary>
        public FrmJobChooserView()
        {
            // This runs first so that the list boxes exist and their click handlers are wired
            // before the visibility flags and the help hook are set.
            InitializeComponent();
            CloseVisible = true;
            CenterPanelVisible = true;
            HelpVisible = false;
            InfoVisible = false;
            // The help handler is attached to HelpAction even though HelpVisible is false here.
            var helpEvent = HelpHelper.CreateHelpEvent(GetType(), this, null);
            HelpAction += helpEvent.DisplayHelpDialog;
            AdjustFormToUsersResolution();
        }

        /// <summary>
        /// Constructor hack for mocking
        /// </summary>
        /// <param name="testingOnly">Always true, only used for differentiating constructor</param>
        public FrmJobChooserView(Boolean testingOnly)
        {
            // InitializeComponent is skipped, so _lstbxJobs and _lstbxProjects stay null; the
            // public members are virtual so that a subclass can replace them.
            Console.WriteLine($"I am a mock {testingOnly}");
        }

        /// <summary>
        /// Enables or disables project UI
        /// </summary>
        public virtual void EnableProjectUI(Boolean bEnable)
        {
            // Every UI method here follows this pattern, handing the change to the helper together
            // with this form.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() => _lstbxProjects.Enabled = bEnable));
        }

        /// <summary>
        /// Enables or disables job UI
        /// </summary>
        public virtual void EnableJobUI(Boolean bEnable)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() => _lstbxJobs.Enabled = bEnable));
        }

        /// <summary>
        /// Clears all jobs from list box
        /// </summary>
        public virtual void ClearJobs()
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() => _lstbxJobs.ClearItems()));
        }

        /// <summary>
        /// Populates project names list box with supplied values
        /// </summary>
        public virtual void SetProjects(String[] strProjects)
        {
            // The clear and refill run inside one delegate, so the list is replaced rather than
            // appended to; an empty array leaves it empty.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() =>
                                        {
                                            _lstbxProjects.ClearItems();

                                            foreach (var str in strProjects)
                                            {
                                                var item = new ListBoxItem(str);
                                                _lstbxProjects.AddItem(item);
                                            }
                                        }));
        }

        /// <summary>
        /// Clears all projects from list box
        /// </summary>
        public virtual void ClearProjects()
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() => _lstbxProjects.ClearItems()));
        }

        /// <summary>
        /// Populates job names list box with supplied values
        /// </summary>
        public virtual void SetJobs(String[] strJobs)
        {
            // Same replace-not-append behaviour as SetProjects, applied to the job list.
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() =>
                                        {
                                            _lstbxJobs.ClearItems();

                                            foreach (var str in strJobs)
                                            {
                                                var item = new ListBoxItem(str);
                                                _lstbxJobs.AddItem(item);
                                            }
                                        }));
        }

        /// <summary>
        /// Wired to _lstbxProjects.ListBoxItemClicked in InitializeComponent; forwards the item's
        /// Name, or does nothing when there are no subscribers.
        /// </summary>
        private void OnProjectSelected(ListBoxItem obj)
        {
            ProjectSelected?.Invoke(obj.Name);
        }

        /// <summary>
        /// Wired to _lstbxJobs.ListBoxItemClicked; raises JobSelected with the clicked item's Name.
        /// </summary>
        private void OnJobSelected(ListBoxItem obj)
        {
            JobSelected?.Invoke(obj.Name);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Owned components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form is disposed in both cases.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FrmJobChooserView));
            _lstbxJobs = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
            _lstbxProjects = new AlraLio.UI.TigerStudio.ListBox.ScalableListBox();
            SuspendLayout();
            // 
            // _lstbxJobs
            // 
            resources.ApplyResources(_lstbxJobs, "_lstbxJobs");
            _lstbxJobs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            _lstbxJobs.BackGroundImageSelected = null;
            _lstbxJobs.BackGroundImageUnSelected = null;
            _lstbxJobs.Name = "_lstbxJobs";
            _lstbxJobs.Selected = false;
            _lstbxJobs.ListBoxItemClicked += OnJobSelected;
            // 
            // _lstbxProjects
            // 
            resources.ApplyResources(_lstbxProjects, "_lstbxProjects");
            _lstbxProjects.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            _lstbxProjects.BackGroundImageSelected = null;
            _lstbxProjects.BackGroundImageUnSelected = null;
            _lstbxProjects.Name = "_lstbxProjects";
            _lstbxProjects.Selected = false;
            _lstbxProjects.ListBoxItemClicked += OnProjectSelected;
            // 
            // FrmJobChooserView
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this, "$this");
            CloseVisible = true;
            Controls.Add(_lstbxJobs);
            Controls.Add(_lstbxProjects);
            Name = "FrmJobChooserView";
            Controls.SetChildIndex(_lstbxProjects, 0);
            Controls.SetChildIndex(_lstbxJobs, 0);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
