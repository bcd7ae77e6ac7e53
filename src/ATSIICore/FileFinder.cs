/*
 * Finds the Reports\ReportStyles directory: under the startup path when it exists there, otherwise
 * under a development tree on the startup drive, which is not checked.
 */
using System.IO;
using System.Windows.Forms;

namespace ATSIICore
{
	public abstract class FileFinder
	{
		#region Constants

		private const string DEV_DIR_ROOT     = @"svn\IntelliTrax";
		private const string REPORT_STYLES_DIR= "ReportStyles";

		#endregion Constants

		#region Methods

		private static string GetProductionOrDevDirectory(string dirSought, string devPathFromRoot)
		{
			string startupPath = Application.StartupPath;
			string productionPath = Path.Combine(startupPath, dirSought);
			if (Directory.Exists(productionPath))
				return productionPath;
			// For example, a startup path on drive C: without the folder gives
			// C:\svn\IntelliTrax\ReportingTool\Reports\ReportStyles.
			string devDirRoot = Path.GetPathRoot(startupPath) + Path.Combine(DEV_DIR_ROOT, devPathFromRoot);
			return Path.Combine(devDirRoot, dirSought);
		}

		public static string GetReportStylesFullPath()
		{
			return GetProductionOrDevDirectory(Path.Combine("Reports", REPORT_STYLES_DIR), @"ReportingTool");
		}

		#endregion Methods
	}
}
