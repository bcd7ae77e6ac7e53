/*
 * Exposes a GenericGUI.ShowerWaitDialog as the read-only Shower property.
 */
namespace ATSIICore
{
    public interface IShowerHolder
    {
        GenericGUI.ShowerWaitDialog Shower { get; }
    }
}
