using AlraLio.Utility; 

namespace ATSII.ContinuousMeasurement
{
    /// <summary>
    /// Maintains the automatic scanning state of ATS
    /// </summary>
    public interface ICMModeState
    {
        bool CMModeEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Takes a GenericEventHandler; this interface has no matching remove method.
        /// </summary>
        void AddCMModeChangeHandler(GenericEventHandler ev);
    }
}
