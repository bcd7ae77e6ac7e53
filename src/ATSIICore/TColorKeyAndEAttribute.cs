using System;

namespace ATSIICore
{
    /// <summary>
    /// Key of an averaged value: the colour (name and group) and the attribute calculated for it.
    /// Two keys are equal when both the colour key and the attribute are equal.
    /// </summary>
    [Serializable]
    public struct TColorKeyAndEAttribute : IEquatable<TColorKeyAndEAttribute>
    {
        private readonly ColorKey _colorKey;
        private readonly EAttributeType _attrType;

        public TColorKeyAndEAttribute(ColorKey colorKey, EAttributeType attrType)
        {
            _colorKey = colorKey;
            _attrType = attrType;
        }

        public ColorKey ColorKey
        {
            get { return _colorKey; }
        }

        public EAttributeType AttrType
        {
            get { return _attrType; }
        }

        public bool Equals(TColorKeyAndEAttribute other)
        {
            return _colorKey.Equals(other._colorKey) && _attrType == other._attrType;
        }

        public override bool Equals(object obj)
        {
            // The is check is false for null, so null never reaches the cast.
            return obj is TColorKeyAndEAttribute && Equals((TColorKeyAndEAttribute)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The colour hash is multiplied by 397 before the XOR so the attribute changes low
                // bits of a spread value. For example, colour hash 1 and attribute 2 give 397 ^ 2
                // = 399.
                return (_colorKey.GetHashCode() * 397) ^ (int)_attrType;
            }
        }

        public override string ToString()
        {
            return _colorKey + " | " + _attrType;
        }
    }
}
