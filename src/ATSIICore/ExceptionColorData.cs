/*
 * A distinct exception type that adds nothing to System.Exception beyond its own type.
 */
using System;

namespace ATSIICore
{
	public class ExceptionColorData : System.Exception
	{
		public ExceptionColorData() : base()
		{
		}
	}
}
