using ATSIICore;

namespace ATSIICore
{
	/// <summary>
	/// This structure is used to identify a patch by AttributeType and TPatchSignature
	/// </summary>
	public struct TEAttributeTypeAndTPatchSignature
	{
		public EAttributeType m_EAttributeType;
		public ColorBar.TPatchSignature m_TPS;
		/// <summary>
		/// A value type with public fields, so each copy can be changed without affecting the
		/// others.
		/// </summary>
		public TEAttributeTypeAndTPatchSignature( EAttributeType eAttrType, ColorBar.TPatchSignature tps)
		{
			m_EAttributeType = eAttrType; m_TPS = tps;
		}
	}
}
