/*
 * Delegate types used as event signatures by IJobChooserView and ITarTolDetailsController.
 */
namespace ATSIICore.UI
{
    public delegate void ImportG7Tolerances();
    public delegate void JobSelected(string strJob);
    public delegate void ModifiedTarget(ATSIICore.Targets.Target target);
    public delegate void ModifyTarget();
    public delegate void ProjectSelected(string strProject);
}
