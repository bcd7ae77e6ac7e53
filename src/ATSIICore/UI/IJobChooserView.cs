/*
 * Job picker dialog contract; project and job choices arrive as name strings.
 */
using System;
using System.Windows.Forms;
using AlraLio.UI;

namespace ATSIICore.UI
{
	public interface IJobChooserView : IShowDialog, IWin32Window
	{
		event ProjectSelected	ProjectSelected;
		event JobSelected		JobSelected;
		event EventHandler Activated;
	}
}
