/*
 * Loads SQL scripts from embedded resources through a ResourceBundle and edits their placeholder
 * markers as plain text. Scripts can be stripped of single tags, have every occurrence replaced,
 * or lose a whole marked section.
 */
using System.IO;

using AlraLio.Localization;

namespace ATSIICore.Database.AutoArchive
{
	public class ScriptUtility
	{
		private readonly ResourceBundle m_resourceBundle;

		protected ScriptUtility() { }

		public static ScriptUtility CreateScriptUtility()
		{
			return new ScriptUtility(ResourceBundleATSIICore.GetResourceBundle());
		}

		internal ScriptUtility(ResourceBundle resourceBundle)
		{
			m_resourceBundle = resourceBundle;
		}

		public virtual string GetScript(string strResourcePath)
		{
			using (StreamReader streamReader = new StreamReader(m_resourceBundle.GetManifestResourceStream(strResourcePath)))
			{
				return streamReader.ReadToEnd();
			}
		}

		public virtual string ReplaceScriptTag(string strScript, string strTag, string strValue)
		{
			// string.Replace substitutes every occurrence of the tag.
			return strScript.Replace(strTag, strValue);
		}

		public virtual string RemoveScriptTag(string strScript, string strTag)
		{
			return ReplaceScriptTag(strScript, strTag, string.Empty);
		}

		public virtual string DeleteScriptSection(string strScript, string strBeginTag, string strEndTag)
		{
			// Only the first begin and first end tags count. Both must be present, with the begin
			// tag not after the end tag, or Substring throws.
			int nBeginTagOrd = strScript.IndexOf(strBeginTag);
			int nEndTagOrd = strScript.IndexOf(strEndTag);
			// Removes everything from the begin tag through the end tag, including both tags;
			// "A%B%x%E%C" with tags %B% and %E% becomes "AC".
			return strScript.Substring(0, nBeginTagOrd) + strScript.Substring(nEndTagOrd + strEndTag.Length, strScript.Length - nEndTagOrd - strEndTag.Length);
		}
	}
}
