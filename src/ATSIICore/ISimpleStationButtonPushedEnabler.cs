using AlraLio.Utility;
using AlraLio.XdsIII;

namespace ATSIICore	
{
    /// <summary>
    /// The purpose of this interface is to encapsulate the listening part of cal/scan button
    /// events.  This original interface was ATSII._ISimpleStationButtonPushedListener which was
    /// a class in ATS that will need to move down to Core.  
    /// 
    /// Adding the SetEnableStationButtonPushedForMeasurement to this interface was done because it
    /// was only in classes that implemented ISimpleStationButtonPushedListener that the 
    /// SetEnableStationButtonPushedForMeasurement method was used.  If this needed to be moved, the 
    /// classes implementing this interface (with the SetEnableStation....Measurement method would have 
    /// to be modified anyway since this class would not be in scope.
    /// </summary>
	public interface ISimpleStationButtonPushedEnabler 
	{
		/// <summary>
		/// The enable flag is set apart from the listener registration below.
		/// </summary>
		void SetEnableStationButtonPushedForMeasurement(bool bEnabled);
		void AddStationButtonListener(GenericEventHandler listener);
		/// <summary>
		/// UserListener receives a UserEvent from AlraLio.XdsIII, unlike the GenericEventHandler
		/// listeners.
		/// </summary>
		void UserListener(UserEvent userEvent);
		void RemoveStationButtonListener(GenericEventHandler listener);
	}
}
