/*
 * Hosts target detail panels, either singly or as tabs, and returns the tabs that can be reloaded.
 */
using System.Collections.Generic;
using AlraLio.UI.Scalable.Control;

namespace ATSIICore.UI
{
	public interface ITabbedControl
    {
        /// <summary>
        /// These events use the TargetDetailPanels delegate types, which are distinct types from
        /// the same-shaped ModifyTarget and ImportG7Tolerances delegates in ATSIICore.UI.
        /// </summary>
        event TargetDetailPanels.ModifyFiredDelegate eModifyFired;
        event TargetDetailPanels.ImportG7TolerancesDelegate eImportG7TolerancesFired;

        void RemoveAllTabs();
        void AddSinglePanel (ScalablePanel ctrl);
        void AddTabPage (ScalablePanel ctrl, string strTabName);
        IList<IReloadable> GetReloadableTabs();

        void SuspendLayout();
        void ResumeLayout();
    }
}
