/*
 * Listener signatures: handheld events return a bool, and errors pass an Exception.
 */
using System;

namespace Handheld
{
	public delegate void ErrorEventHandler(Exception ex);
	public delegate bool HandheldDelegate(EventHandheld e);
}
