using System.Windows.Forms;
using AlraLio.Localization;
using AlraLio.UI;

namespace ATSIICore
{
	public class CopyriteController
	{
		#region Properties

		private AlraLio.Utility.Application.IAbout m_AboutView;

		#endregion properties

		#region Constructors

		public CopyriteController(AlraLio.Utility.Application.IAbout aboutView)
		{
			m_AboutView = aboutView;
			ShowAlralioCopyright();
		}

		#endregion Constructors

		#region Methods

		private void ShowAlralioCopyright()
		{
			m_AboutView.ShowCopyright(!new AUIUtility(new BelreroApplicationLevel(),
							ApplicationOptions.ApplicationType).IsBelreroApplication());
		}

		#endregion Methods
	}
}
