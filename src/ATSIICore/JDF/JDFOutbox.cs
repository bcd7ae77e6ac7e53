namespace ATSIICore.JDF
{
	/// <summary>
	/// Summary description for JDFOutbox.
	/// </summary>
	public class JDFOutbox
	{
		/// <summary>
		/// Holds no state, and constructing it has no effect.
		/// </summary>
		public JDFOutbox() {}
	}
}
