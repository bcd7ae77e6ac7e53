/*
 * An exception carrying two calibration spaces, the native one and the current one, for the
 * catcher to read; it sets no message.
 */
using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore
{
	public class MismatchedCalSpaceException : Exception
	{
		private readonly ECalSpaceType _nativeCalSpace;
		private readonly ECalSpaceType _currentCalSpace;

		public MismatchedCalSpaceException(ECalSpaceType native, ECalSpaceType current)
		{
			_nativeCalSpace = native;
			_currentCalSpace = current;
		}

		public ECalSpaceType NativeCalSpace
		{ get { return _nativeCalSpace;} }

		public ECalSpaceType CurrentCalSpace
		{ get { return _currentCalSpace; } }
	}
}
