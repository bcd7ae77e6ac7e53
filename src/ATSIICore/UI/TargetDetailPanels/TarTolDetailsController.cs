/*
 * Parameterless delegate types for ITabbedControl's modify and G7 import events.
 */
namespace ATSIICore.UI.TargetDetailPanels
{
	public delegate void ModifyFiredDelegate  ();
	public delegate void ImportG7TolerancesDelegate ();

}
