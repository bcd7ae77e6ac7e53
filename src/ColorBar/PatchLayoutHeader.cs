/*
 * A 16-byte header made of four 4-byte fields, packed in declaration order with no padding; the
 * enum field is stored as an int.
 */
using System;
using System.Runtime.InteropServices;

namespace ColorBar
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	[SerializableAttribute]
	public struct TPatchLayoutHeader
	{
		public int Size;
		public uint NumberPatches;
		public uint OrientationAngle;
		public EColorbarType ColorbarType;
	}
}
