/*
 * Reads names out of a Project into arrays: the press name, the colour bar names, paper colour
 * keys, and ink colour keys. Each list skips null names, so the arrays hold only the entries that
 * are set. An empty array comes back when none are set.
 */
using System;
using System.Collections;
using ATSIICore;

namespace JobData
{
	public class ProjectParser
	{
		private Project m_jt;

		#region Constructors

		public ProjectParser(Project jt)
		{
			if (jt == null)
				throw new ArgumentNullException("jt");

			m_jt = jt;
		}

		#endregion

		#region Methods

		public string GetPressName()
		{
			return m_jt.StrPress;
		}

		/// <summary>
		/// Order is front bottom, front top, back bottom, back top. With only front top and back
		/// top set, the result is [front top, back top].
		/// </summary>
		public string[] GetColorBarNames()
		{
			var arrayList = new ArrayList();

			if (m_jt.StrColorBarFrontBottom != null)
				arrayList.Add(m_jt.StrColorBarFrontBottom);

			if (m_jt.StrColorBarFrontTop != null)
				arrayList.Add(m_jt.StrColorBarFrontTop);

			if (m_jt.StrColorBarBackBottom != null)
				arrayList.Add(m_jt.StrColorBarBackBottom);

			if (m_jt.StrColorBarBackTop != null)
				arrayList.Add(m_jt.StrColorBarBackTop);

			return (string[]) arrayList.ToArray(typeof (string));
		}

		public ColorKey[] GetPaperNames()
		{
			var arrayList = new ArrayList();

			// Only the colour name is null-checked. A null library name is still placed in the
			// key.
			if (m_jt.StrPaperReflColName != null)
				arrayList.Add(new ColorKey(m_jt.StrPaperReflColName,m_jt.StrPaperReflLibName));

			if (m_jt.StrBackPaperReflColName != null)
				arrayList.Add(new ColorKey(m_jt.StrBackPaperReflColName, m_jt.StrBackPaperReflLibName));

			return (ColorKey[]) arrayList.ToArray(typeof (ColorKey));
		}

		/// <summary>
		/// Front inks come before back inks. Each library name is read at the same index as its
		/// ink, so each library array must be at least as long as its ink array. For front names
		/// [A, null, B], keys are made for indexes 0 and 2.
		/// </summary>
		public ColorKey[] GetColorNames()
		{
			var arrayList = new ArrayList();

			for (var i = 0; i < m_jt.ArrStrFrontInkColorNames.Length; i++) {
				if (m_jt.ArrStrFrontInkColorNames[i] != null)
					arrayList.Add(new ColorKey(m_jt.ArrStrFrontInkColorNames[i], m_jt.ArrStrFrontColorLibraryNames[i]));
			}

			for (var j = 0; j < m_jt.ArrStrBackInkColorNames.Length; j++) {
				if (m_jt.ArrStrBackInkColorNames[j] != null)
					arrayList.Add(new ColorKey(m_jt.ArrStrBackInkColorNames[j], m_jt.ArrStrBackColorLibraryNames[j]));
			}

			return (ColorKey[]) arrayList.ToArray(typeof (ColorKey));
		}

		#endregion
	}
}
