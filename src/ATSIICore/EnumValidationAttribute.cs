/*
 * Checks whether a value names a defined member of EnumType other than the Invalid and Limit
 * markers, returning false instead of throwing.
 */
using System;
#pragma warning disable 1591

namespace ATSIICore
{
	public class EnumValidationAttribute : Attribute
	{
		private Type m_tEnumType;
		private object m_oLimit;
		private object m_oInvalid;

		public EnumValidationAttribute(Type type)
		{
			EnumType = type;
		}

		public virtual Type EnumType
		{
			get { return m_tEnumType; }
			set { m_tEnumType = value; }
		}

		public virtual object Limit
		{
			get { return m_oLimit; }
			set { m_oLimit = value; }
		}

		public virtual object Invalid
		{
			get { return m_oInvalid; }
			set { m_oInvalid = value; }
		}

		public bool IsValid(object value)
		{
			if (value != null)
			{
				try
				{
					// Names and numeric strings both parse; an undefined number then fails
					// IsDefined, and parse errors or a null EnumType are caught as
					// ArgumentException.
					object myEnum = Enum.Parse(EnumType, value.ToString());

					if (Enum.IsDefined(EnumType, myEnum))
					{
						return !(myEnum.Equals(Invalid) || myEnum.Equals(Limit));
					}
				}
				catch (ArgumentException)
				{
				}
			}
			return false;
		}
	}
}
#pragma warning restore 1591
