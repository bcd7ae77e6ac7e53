/*
 * Connects a job chooser form to its model. The constructor checks its three collaborators, clears
 * the form, subscribes to the form's project and job selection events and fills the project list.
 * Choosing a project stores it in the model and loads that project's job names into the form.
 * Choosing a job stores the name, has the model set the job ID from the remembered project and
 * job, and then raises eJobSelectedDelegate. Dispose only unsubscribes from the form's events.
 */
using System;
using GenericGUI;
using ATSIICore.UI;
using System.Windows.Forms;

namespace ATSIICore
{
	public class ControllerJobChooser : IDisposable, IJobChooserController
	{
		#region Properties

		private FrmJobChooserView   m_frmReport;
		private Data.ModelJobChooser  m_modelReport;
		private Shower              m_showerReport;
		private string              m_strProjectSelected;

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Leaves every field null and attaches no handlers, so the methods below dereference null
		/// until the fields are set.
		/// </summary>
		protected ControllerJobChooser() {}

		public ControllerJobChooser(FrmJobChooserView frm, Data.ModelJobChooser model, Shower shower)
		{
			#region argument checking
			if (frm == null)
				throw new ArgumentNullException("frm");
			if (model == null)
				throw new ArgumentNullException("model");
			if (shower == null)
				throw new ArgumentNullException("shower");
			#endregion argument checking

			m_frmReport    = frm;
			m_modelReport  = model;
			m_showerReport = shower;

			// ResetState clears both lists first, so InitForm then fills the project list from the
			// model's CurrentProjects on an empty form.
			ResetState();
			AttachDelegates();
			InitForm();
		}
		#endregion Constructors

		#region Methods

		protected void InitForm()
		{
			m_frmReport.SetProjects(m_modelReport.CurrentProjects);
			RefreshWidgets();
		}

		protected void AttachDelegates()
		{
			m_frmReport.ProjectSelected += new ProjectSelected(ProjectSelected);
			m_frmReport.JobSelected     += new JobSelected(JobSelected);
		}

		protected void DetachDelegates()
		{
			// Unsubscribing with a new delegate instance works because delegates compare equal
			// when they share target and method.
			m_frmReport.ProjectSelected -= new ProjectSelected(ProjectSelected);
			m_frmReport.JobSelected     -= new JobSelected(JobSelected);
		}

		private void ResetState()
		{
			m_frmReport.ClearProjects();
			m_frmReport.ClearJobs();
			RefreshWidgets();
		}

		protected virtual void RefreshWidgets()
		{
			m_frmReport.EnableProjectUI(true);
			m_frmReport.EnableJobUI(true);
		}

		private void CancelDialog()
		{
			// Handlers are detached before the form closes, so no further selection reaches this
			// controller.
			Dispose();
			m_frmReport.Close();
		}

		private void ProjectSelected(string strProject)
		{
			m_modelReport.NameOfProjectSelected = strProject;
			m_strProjectSelected                = strProject;

			m_frmReport.SetJobs(m_modelReport.GetJobNamesForProject(m_strProjectSelected));
			RefreshWidgets();
		}

		private void OnJobSelectedDelegate(string strJob)
		{
            var jobDelegate = eJobSelectedDelegate;
            // The ?. call does nothing when no handler is subscribed.
            jobDelegate?.Invoke(strJob);
        }

		private void JobSelected(string strJob)
		{
			m_modelReport.NameOfJobSelected = strJob;
			// Uses the project remembered by ProjectSelected, which is still null if no project
			// has been chosen yet.
			m_modelReport.SetJobIDFromJobName(m_strProjectSelected, strJob);
			OnJobSelectedDelegate(strJob);
		}

		#region IJobChooserController Members

		public event JobSelectedDelegate eJobSelectedDelegate;

		#endregion

		#endregion Methods

		#region IDisposable Members

		public void Dispose()
		{
			DetachDelegates();
		}

		#endregion IDisposable Members
	}
}
