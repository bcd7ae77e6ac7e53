/*
 * Holds an application specification and the directory to start it in, set by the constructor.
 */
using System.Windows.Forms;
using Msg = AlraLio.ATSIICore.Messages;
using AlraLio.XdsIII;

namespace ATSIICore
{
	public class CustomProcess
	{
		public string ApplicationSpec;
		public string StartInPath;

		public CustomProcess(string applicationSpec, string startInPath)
		{
			ApplicationSpec = applicationSpec;
			StartInPath = startInPath;
		}
	}
}
