// Stand-in for the vendor CxF3 XML binding com.colorexchangeformat.v3: the colour Object of an ObjectCollection
// (ObjectType/Name/Id/GUID, CreationDate, ColorValues, ColorDifferenceValues, PhysicalAttributes) and its
// TagCollections of Name/Value Tags, with PhysicalAttributes' Quantity and CustomAttributeString.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace com.colorexchangeformat.v3
{
    /// <summary>
    /// Holds a CxF3 Object, its TagCollections of Tags and its PhysicalAttributes in memory, and
    /// turns them into CxF3 core XML and back. Each set_ method checks its value with an Lmx helper
    /// and stores it only on ELMX_OK, so a rejected value keeps the old one. Repeated children are
    /// filled by calling append_ and then setting up the object that back_ returns. is_occurs_ok
    /// checks the required parts of one node, and IsTreeOk applies that check down the whole tree.
    /// That check matters before ToXml, because Tag, Quantity and CustomAttributeString write their
    /// required parts without testing them for null. FromXml throws LmxReadException with the
    /// matching error code for unknown children, a once-only child that repeats, a missing required
    /// attribute, or a TagCollection without a Tag.
    /// </summary>
    public class Object
    {
        // The attributes read as fields (a property would reserve the set_ names); null while not set.
        public string ObjectType;
        public string Name;
        public string Id;

        private string m_strGUID;
        private string m_strCreationDate;
        private ColorValues m_colorValues;
        private ColorDifferenceValues m_colorDifferenceValues;
        private PhysicalAttributes m_physicalAttributes;
        private readonly List<TagCollection> m_tagCollections = new List<TagCollection>();

        public elmx_error set_ObjectType(string strObjectType)
        {
            var eError = Lmx.CheckString(strObjectType);
            if (eError == elmx_error.ELMX_OK)
            {
                ObjectType = strObjectType;
            }
            return eError;
        }

        public elmx_error set_Name(string strName)
        {
            var eError = Lmx.CheckString(strName);
            if (eError == elmx_error.ELMX_OK)
            {
                Name = strName;
            }
            return eError;
        }

        public elmx_error set_Id(string strId)
        {
            var eError = Lmx.CheckString(strId);
            if (eError == elmx_error.ELMX_OK)
            {
                Id = strId;
            }
            return eError;
        }

        public elmx_error set_GUID(string strGUID)
        {
            var eError = Lmx.CheckString(strGUID);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strGUID = strGUID;
            }
            return eError;
        }

        public elmx_error set_CreationDate(string strCreationDate)
        {
            var eError = Lmx.CheckDateTime(strCreationDate);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strCreationDate = strCreationDate;
            }
            return eError;
        }

        public void assign_ColorValues(ColorValues colorValues)
        {
            m_colorValues = colorValues;
        }

        public void assign_ColorDifferenceValues(ColorDifferenceValues colorDifferenceValues)
        {
            m_colorDifferenceValues = colorDifferenceValues;
        }

        public void assign_PhysicalAttributes(PhysicalAttributes physicalAttributes)
        {
            m_physicalAttributes = physicalAttributes;
        }

        public elmx_error append_TagCollection()
        {
            m_tagCollections.Add(new TagCollection());
            return elmx_error.ELMX_OK;
        }

        public TagCollection back_TagCollection()
        {
            return Lmx.Back(m_tagCollections, "The Object [" + Name + "] holds no TagCollection.");
        }

        public TagCollection get_TagCollection(uint uIndex)
        {
            return Lmx.Get(m_tagCollections, uIndex, "Object [" + Name + "]", "TagCollections");
        }

        // ObjectType, Name and Id are required.
        public bool is_occurs_ok()
        {
            return ObjectType != null && Name != null && Id != null;
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok()
                && (m_colorValues == null || m_colorValues.IsTreeOk())
                && (m_colorDifferenceValues == null || m_colorDifferenceValues.IsTreeOk())
                && (m_physicalAttributes == null || m_physicalAttributes.IsTreeOk())
                && m_tagCollections.All(t => t.IsTreeOk());
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("Object"));
            Lmx.AddAttribute(element, "ObjectType", ObjectType);
            Lmx.AddAttribute(element, "Name", Name);
            Lmx.AddAttribute(element, "Id", Id);
            Lmx.AddAttribute(element, "GUID", m_strGUID);
            if (m_strCreationDate != null)
            {
                element.Add(new XElement(Lmx.Name("CreationDate"), m_strCreationDate));
            }
            if (m_colorValues != null)
            {
                element.Add(m_colorValues.ToXml());
            }
            if (m_colorDifferenceValues != null)
            {
                element.Add(m_colorDifferenceValues.ToXml());
            }
            if (m_physicalAttributes != null)
            {
                element.Add(m_physicalAttributes.ToXml());
            }
            element.Add(m_tagCollections.Select(t => t.ToXml()));
            return element;
        }

        internal static Object FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "CreationDate", "ColorValues", "ColorDifferenceValues", "PhysicalAttributes", "TagCollection");
            var cxfObject = new Object
            {
                ObjectType = Lmx.RequiredAttribute(element, "ObjectType"),
                Name = Lmx.RequiredAttribute(element, "Name"),
                Id = Lmx.RequiredAttribute(element, "Id"),
                m_strGUID = Lmx.Attribute(element, "GUID"),
            };
            var creationDate = Lmx.OptionalChild(element, "CreationDate");
            if (creationDate != null)
            {
                cxfObject.m_strCreationDate = Lmx.ParseDateTime(creationDate.Value);
            }
            var colorValues = Lmx.OptionalChild(element, "ColorValues");
            if (colorValues != null)
            {
                cxfObject.m_colorValues = ColorValues.FromXml(colorValues);
            }
            var colorDifferenceValues = Lmx.OptionalChild(element, "ColorDifferenceValues");
            if (colorDifferenceValues != null)
            {
                cxfObject.m_colorDifferenceValues = ColorDifferenceValues.FromXml(colorDifferenceValues);
            }
            var physicalAttributes = Lmx.OptionalChild(element, "PhysicalAttributes");
            if (physicalAttributes != null)
            {
                cxfObject.m_physicalAttributes = PhysicalAttributes.FromXml(physicalAttributes);
            }
            foreach (var tagCollection in element.Elements(Lmx.Name("TagCollection")))
            {
                cxfObject.m_tagCollections.Add(TagCollection.FromXml(tagCollection));
            }
            return cxfObject;
        }
    }

    public class TagCollection
    {
        private string m_strName;
        private readonly List<Tag> m_tags = new List<Tag>();

        public elmx_error set_Name(string strName)
        {
            var eError = Lmx.CheckString(strName);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strName = strName;
            }
            return eError;
        }

        public elmx_error append_Tag()
        {
            m_tags.Add(new Tag());
            return elmx_error.ELMX_OK;
        }

        public Tag back_Tag()
        {
            return Lmx.Back(m_tags, "The TagCollection holds no Tag.");
        }

        public Tag get_Tag(uint uIndex)
        {
            return Lmx.Get(m_tags, uIndex, "TagCollection", "Tags");
        }

        public uint size_Tag()
        {
            return (uint)m_tags.Count;
        }

        // At least one Tag.
        public bool is_occurs_ok()
        {
            return m_tags.Count > 0;
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && m_tags.All(t => t.is_occurs_ok());
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("TagCollection"));
            Lmx.AddAttribute(element, "Name", m_strName);
            element.Add(m_tags.Select(t => t.ToXml()));
            return element;
        }

        internal static TagCollection FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "Tag");
            var collection = new TagCollection { m_strName = Lmx.Attribute(element, "Name") };
            foreach (var tag in element.Elements(Lmx.Name("Tag")))
            {
                collection.m_tags.Add(Tag.FromXml(tag));
            }
            if (!collection.is_occurs_ok())
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR, "TagCollection without Tag");
            }
            return collection;
        }
    }

    public class Tag
    {
        // Read as fields (a property would reserve the set_ names); null while not set.
        public string Name;
        public string Value;

        public elmx_error set_Name(string strName)
        {
            var eError = Lmx.CheckString(strName);
            if (eError == elmx_error.ELMX_OK)
            {
                Name = strName;
            }
            return eError;
        }

        public elmx_error set_Value(string strValue)
        {
            var eError = Lmx.CheckString(strValue);
            if (eError == elmx_error.ELMX_OK)
            {
                Value = strValue;
            }
            return eError;
        }

        // Name and Value are required (the value may be empty).
        public bool is_occurs_ok()
        {
            return Name != null && Value != null;
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("Tag"), new XAttribute("Name", Name), new XAttribute("Value", Value));
        }

        internal static Tag FromXml(XElement element)
        {
            Lmx.CheckChildren(element);
            return new Tag
            {
                Name = Lmx.RequiredAttribute(element, "Name"),
                Value = Lmx.RequiredAttribute(element, "Value"),
            };
        }
    }

    public class PhysicalAttributes
    {
        private Quantity m_quantity;
        private readonly List<CustomAttributeString> m_customAttributeStrings = new List<CustomAttributeString>();

        public void assign_Quantity(Quantity quantity)
        {
            m_quantity = quantity;
        }

        public elmx_error append_CustomAttributeString()
        {
            m_customAttributeStrings.Add(new CustomAttributeString());
            return elmx_error.ELMX_OK;
        }

        public CustomAttributeString back_CustomAttributeString()
        {
            return Lmx.Back(m_customAttributeStrings, "The PhysicalAttributes hold no CustomAttributeString.");
        }

        // Holds at least one attribute, the Quantity or a CustomAttributeString.
        public bool is_occurs_ok()
        {
            return m_quantity != null || m_customAttributeStrings.Count > 0;
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && (m_quantity == null || m_quantity.is_occurs_ok())
                && m_customAttributeStrings.All(c => c.is_occurs_ok());
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("PhysicalAttributes"));
            if (m_quantity != null)
            {
                element.Add(m_quantity.ToXml());
            }
            element.Add(m_customAttributeStrings.Select(c => c.ToXml()));
            return element;
        }

        internal static PhysicalAttributes FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "Quantity", "CustomAttributeString");
            var attributes = new PhysicalAttributes();
            var quantity = Lmx.OptionalChild(element, "Quantity");
            if (quantity != null)
            {
                attributes.m_quantity = Quantity.FromXml(quantity);
            }
            foreach (var custom in element.Elements(Lmx.Name("CustomAttributeString")))
            {
                attributes.m_customAttributeStrings.Add(CustomAttributeString.FromXml(custom));
            }
            return attributes;
        }
    }

    public class Quantity
    {
        private string m_strUnits;
        private double? m_dQuantity;

        public elmx_error set_Units(string strUnits)
        {
            var eError = Lmx.CheckString(strUnits);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strUnits = strUnits;
            }
            return eError;
        }

        public elmx_error set_Quantity(double dQuantity)
        {
            var eError = Lmx.CheckDouble(dQuantity);
            if (eError == elmx_error.ELMX_OK)
            {
                m_dQuantity = dQuantity;
            }
            return eError;
        }

        // Units and the value are required.
        public bool is_occurs_ok()
        {
            return m_strUnits != null && m_dQuantity.HasValue;
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("Quantity"), new XAttribute("Units", m_strUnits), Lmx.FormatDouble(m_dQuantity.Value));
        }

        internal static Quantity FromXml(XElement element)
        {
            Lmx.CheckChildren(element);
            return new Quantity
            {
                m_strUnits = Lmx.RequiredAttribute(element, "Units"),
                m_dQuantity = Lmx.ParseDouble(element.Value),
            };
        }
    }

    public class CustomAttributeString
    {
        private string m_strLabel;
        private string m_strValue;

        public elmx_error set_Label(string strLabel)
        {
            var eError = Lmx.CheckString(strLabel);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strLabel = strLabel;
            }
            return eError;
        }

        public elmx_error set_CustomAttributeString(string strValue)
        {
            var eError = Lmx.CheckString(strValue);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strValue = strValue;
            }
            return eError;
        }

        // Label and the string are required.
        public bool is_occurs_ok()
        {
            return m_strLabel != null && m_strValue != null;
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("CustomAttributeString"), new XAttribute("Label", m_strLabel), m_strValue);
        }

        internal static CustomAttributeString FromXml(XElement element)
        {
            Lmx.CheckChildren(element);
            return new CustomAttributeString
            {
                m_strLabel = Lmx.RequiredAttribute(element, "Label"),
                m_strValue = element.Value,
            };
        }
    }
}
