namespace Handheld
{
    public interface IHandheldDeviceEventListener
    {
        void AddHandheldListener(HandheldDelegate del);
        void RemoveHandheldListener(HandheldDelegate del);
        void AddHandheldErrorListener(ErrorEventHandler handheldErrorListener);

        /// <summary> 
        /// Add Listeners stored within TemplateMain from Preferences 
        /// Configure the HandHeldListener so that display of "Take Measurement Now"
        /// window is displayed automatically upon receipt of data.
        /// </summary>
        void AddAllStoredListeners();
        /// <summary>
        /// This pairs with AddAllStoredListeners, which re-adds the stored set after a full
        /// removal.
        /// </summary>
        void RemoveAllDeviceListeners();
    }
}
