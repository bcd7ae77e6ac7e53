using ATSIICore;

namespace ATSIICore
{
	/// <summary>
	/// Struct to help identify ColorPatches by passing in an AttributeType and ColorType
	/// </summary>
	public struct TEAttributeTypeAndEPatchType
	{
		public EAttributeType m_eAttrType;
		public ColorBar.EPatchType m_ePatchType;
		/// <summary>
		/// A value type with public fields, so each copy can be changed without affecting the
		/// others.
		/// </summary>
		public TEAttributeTypeAndEPatchType( EAttributeType eAttrType, ColorBar.EPatchType ePatchType)
		{
			m_eAttrType = eAttrType;
			m_ePatchType = ePatchType;
		}
	}
}
