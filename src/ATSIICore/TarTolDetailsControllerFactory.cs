/*
 * Builds ITarTolDetailsController instances by handing the tabbed panel to
 * TarTolDetailsController's static factory method.
 */
using ATSIICore.UI;

namespace ATSIICore
{
	public class TarTolDetailsControllerFactory : ITarTolDetailsControllerFactory
	{
		public ITarTolDetailsController createTarTolDetailsController(ITabbedControl pnlTarTolData)
		{
			return TarTolDetailsController.CreateTarTolDetailsController(pnlTarTolData);
		}

	}
}
