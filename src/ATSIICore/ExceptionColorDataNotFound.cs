using System;

namespace ATSIICore
{
	/// <summary>
	/// Summary description for ExceptionColorDataNotFound.
	/// </summary>
	public class ExceptionColorDataNotFound : Exception
	{
		/// <summary>
		/// This overload leaves Message at the default text from Exception.
		/// </summary>
		public ExceptionColorDataNotFound()
		{	
		}

		public ExceptionColorDataNotFound(string strMessage) : base(strMessage)
		{
		}
	}
}
