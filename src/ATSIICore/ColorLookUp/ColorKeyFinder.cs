/*
 * Finds the fan-deck entry whose color is closest to a target by scanning every entry with a
 * ColorDataDeltaEComparer.
 */
using System;
using AlraLio.ColorEnumerations;

namespace ATSIICore.ColorLookUp
{
	public class ColorKeyFinder
	{
		private ColorKeyColorDataItem[] m_items;
		private ColorDataDeltaEComparer m_comparer;

		protected ColorKeyFinder() { }

		public ColorKeyFinder(ColorKeyColorDataItem[] items, ColorDataDeltaEComparer comparer)
		{
			if (items == null)
				throw new ArgumentNullException("items");
			if (comparer == null)
				throw new ArgumentNullException("comparer");

			m_items = items;
			m_comparer = comparer;
		}

		/// <summary>
		/// A linear scan keeps the smallest DE among the entries the comparer can compare; entries
		/// for which it returns false are skipped. Because the test is strict, ties keep the
		/// earliest entry: DEs of 2.0, 1.5 and 1.5 select index 1. If no entry is comparable, which
		/// includes an empty array, ApplicationException is thrown.
		/// </summary>
		public virtual ColorKey GetBestMatchFor(ColorData cdTarget, EDEType eDEType, double KL, double KC, double KH)
		{
			double dMinDE = Double.MaxValue;
			double dDE = 0;
			int iMinIndex = -1;
			for (int i = 0; i < m_items.Length; i++)
			{
				bool b = m_comparer.Compare(cdTarget, m_items[i].ColorData, eDEType, KL, KC, KH, ref dDE);
				if (b)
				{
					if (dDE < dMinDE)
					{
						dMinDE = dDE;
						iMinIndex = i;
					}
				}
			}
			if (iMinIndex == -1)
				throw new ApplicationException(ResourceBundleATSIICore.GetResourceBundle().GetString("No best match found."));

			return m_items[iMinIndex].ColorKey;
		}
	}
}
