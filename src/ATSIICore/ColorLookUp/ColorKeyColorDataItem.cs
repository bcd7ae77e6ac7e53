/*
 * Pairs a ColorKey with the ColorData loaded for it, forming one entry of a fan deck.
 */
using System;

namespace ATSIICore.ColorLookUp
{
	public class ColorKeyColorDataItem
	{
		private ColorKey m_ck;
		private ColorData m_cd;

		public ColorData ColorData
		{
			get { return m_cd; }
		}

		public ColorKey ColorKey
		{
			get { return m_ck; }
		}

		/// <summary>
		/// The ColorData must not be null. The key is stored without any check.
		/// </summary>
		public ColorKeyColorDataItem(ColorKey ck, ColorData cd)
		{
			if (cd == null)
				throw new ArgumentNullException("cd");
			m_ck = ck;
			m_cd = cd;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Two items are equal only when both their keys and their color data are equal by their
		/// own Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			ColorKeyColorDataItem ckcdItem = obj as ColorKeyColorDataItem;
			if (ckcdItem == null)
				return false;

			if (!this.ColorKey.Equals(ckcdItem.ColorKey))
				return false;

			if (!this.ColorData.Equals(ckcdItem.ColorData))
				return false;

			return true;
		}
	}
}
