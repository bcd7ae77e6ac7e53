/*
 * Asks for the selection list to be reloaded.
 */
namespace ATSIICore.Library
{
    public interface IReloadList
    {
		  void ReloadSelectionList();
    }
}
