using System.Windows.Forms;
using ATSIICore.UI;

namespace ATSIICore
{
	/// <summary>
	/// Factory wat to create Tartol details controllers.  The implementation is
	/// accessed through a delegate.
	/// </summary>
	public interface ITarTolDetailsControllerFactory
	{
		/// <summary>
		/// Returns an object that will handle tartol details values in the tab page supplied.
		/// </summary>
		/// <param name="pnlTarTolData"></param>
		/// <returns></returns>
		ITarTolDetailsController createTarTolDetailsController(ITabbedControl pnlTarTolData);
		
	}
}
