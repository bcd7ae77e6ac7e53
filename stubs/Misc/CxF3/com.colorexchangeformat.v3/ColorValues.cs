// Stand-in for the vendor CxF3 XML binding com.colorexchangeformat.v3: the ColorValues of an Object (a list of
// choices, each a ReflectanceSpectrum or a ColorCIELab) and its ColorDifferenceValues (choices of DeltaCustom).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace com.colorexchangeformat.v3
{
    public class ColorValues
    {
        private readonly List<inner_ColorValues> m_inner = new List<inner_ColorValues>();

        public elmx_error append_inner_ColorValues()
        {
            m_inner.Add(new inner_ColorValues());
            return elmx_error.ELMX_OK;
        }

        public inner_ColorValues back_inner_ColorValues()
        {
            return Lmx.Back(m_inner, "The ColorValues hold no value.");
        }

        // At least one value, each one chosen.
        public bool is_occurs_ok()
        {
            return m_inner.Count > 0 && m_inner.All(i => i.IsChosen);
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && m_inner.All(i => i.IsTreeOk());
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("ColorValues"), m_inner.Select(i => i.ToXml()));
        }

        internal static ColorValues FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "ReflectanceSpectrum", "ColorCIELab");
            var colorValues = new ColorValues();
            foreach (var child in element.Elements())
            {
                var inner = new inner_ColorValues();
                if (child.Name.LocalName == "ReflectanceSpectrum")
                {
                    inner.assign_ReflectanceSpectrum(ReflectanceSpectrum.FromXml(child));
                }
                else
                {
                    inner.assign_ColorCIELab(ColorCIELab.FromXml(child));
                }
                colorValues.m_inner.Add(inner);
            }
            if (!colorValues.is_occurs_ok())
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR, "ColorValues without a value");
            }
            return colorValues;
        }
    }

    // One choice of ColorValues: assigning an alternative selects it (and drops the one chosen before).
    public class inner_ColorValues
    {
        private ReflectanceSpectrum m_reflectanceSpectrum;
        private ColorCIELab m_colorCIELab;

        internal bool IsChosen
        {
            get { return m_reflectanceSpectrum != null || m_colorCIELab != null; }
        }

        public void assign_ReflectanceSpectrum(ReflectanceSpectrum reflectanceSpectrum)
        {
            m_colorCIELab = null;
            m_reflectanceSpectrum = reflectanceSpectrum;
        }

        public void assign_ColorCIELab(ColorCIELab colorCIELab)
        {
            m_reflectanceSpectrum = null;
            m_colorCIELab = colorCIELab;
        }

        internal bool IsTreeOk()
        {
            return m_reflectanceSpectrum != null ? m_reflectanceSpectrum.is_occurs_ok()
                : m_colorCIELab != null && m_colorCIELab.is_occurs_ok();
        }

        internal XElement ToXml()
        {
            return m_reflectanceSpectrum != null ? m_reflectanceSpectrum.ToXml() : m_colorCIELab.ToXml();
        }
    }

    // Reflectance factors (0..1) from StartWL on, Increment nm apart.
    public class ReflectanceSpectrum
    {
        private const int DefaultIncrement = 10;

        private string m_strColorSpecification;
        private string m_strName;
        private string m_strMeasureDate;
        private int? m_iStartWL;
        private int m_iIncrement = DefaultIncrement;
        private readonly List<double> m_values = new List<double>();

        public elmx_error set_ColorSpecification(string strColorSpecification)
        {
            var eError = Lmx.CheckString(strColorSpecification);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strColorSpecification = strColorSpecification;
            }
            return eError;
        }

        public elmx_error set_Name(string strName)
        {
            var eError = Lmx.CheckString(strName);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strName = strName;
            }
            return eError;
        }

        public elmx_error set_MeasureDate(string strMeasureDate)
        {
            var eError = Lmx.CheckDateTime(strMeasureDate);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strMeasureDate = strMeasureDate;
            }
            return eError;
        }

        public elmx_error set_StartWL(int iStartWL)
        {
            if (iStartWL <= 0)
            {
                return elmx_error.ELMX_VALUE_BAD_FORMAT;
            }
            m_iStartWL = iStartWL;
            return elmx_error.ELMX_OK;
        }

        // Inserts the value before the one at the index (at the index Count: appends it).
        public elmx_error insert_ReflectanceSpectrum(uint uIndex, double dValue)
        {
            if (uIndex > m_values.Count)
            {
                return elmx_error.ELMX_INDEX_OUT_OF_RANGE;
            }
            var eError = Lmx.CheckDouble(dValue);
            if (eError == elmx_error.ELMX_OK)
            {
                m_values.Insert((int)uIndex, dValue);
            }
            return eError;
        }

        // ColorSpecification, StartWL and at least one value are required.
        public bool is_occurs_ok()
        {
            return m_strColorSpecification != null && m_iStartWL.HasValue && m_values.Count > 0;
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("ReflectanceSpectrum"));
            Lmx.AddAttribute(element, "ColorSpecification", m_strColorSpecification);
            Lmx.AddAttribute(element, "Name", m_strName);
            Lmx.AddAttribute(element, "MeasureDate", m_strMeasureDate);
            element.Add(new XAttribute("StartWL", m_iStartWL.Value));
            element.Add(new XAttribute("Increment", m_iIncrement));
            element.Add(string.Join(" ", m_values.Select(Lmx.FormatDouble)));
            return element;
        }

        internal static ReflectanceSpectrum FromXml(XElement element)
        {
            Lmx.CheckChildren(element);
            var spectrum = new ReflectanceSpectrum
            {
                m_strColorSpecification = Lmx.RequiredAttribute(element, "ColorSpecification"),
                m_strName = Lmx.Attribute(element, "Name"),
                m_iStartWL = Lmx.ParseInt(Lmx.RequiredAttribute(element, "StartWL")),
            };
            var strMeasureDate = Lmx.Attribute(element, "MeasureDate");
            if (strMeasureDate != null)
            {
                spectrum.m_strMeasureDate = Lmx.ParseDateTime(strMeasureDate);
            }
            var strIncrement = Lmx.Attribute(element, "Increment");
            if (strIncrement != null)
            {
                spectrum.m_iIncrement = Lmx.ParseInt(strIncrement);
            }
            foreach (var strValue in element.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                spectrum.m_values.Add(Lmx.ParseDouble(strValue));
            }
            if (!spectrum.is_occurs_ok())
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR, "ReflectanceSpectrum without values");
            }
            return spectrum;
        }
    }

    public class ColorCIELab
    {
        private string m_strColorSpecification;
        private string m_strName;
        private double? m_dL;
        private double? m_dA;
        private double? m_dB;

        public elmx_error set_ColorSpecification(string strColorSpecification)
        {
            var eError = Lmx.CheckString(strColorSpecification);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strColorSpecification = strColorSpecification;
            }
            return eError;
        }

        public elmx_error set_Name(string strName)
        {
            var eError = Lmx.CheckString(strName);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strName = strName;
            }
            return eError;
        }

        public elmx_error set_L(double dL)
        {
            var eError = Lmx.CheckDouble(dL);
            if (eError == elmx_error.ELMX_OK)
            {
                m_dL = dL;
            }
            return eError;
        }

        public elmx_error set_A(double dA)
        {
            var eError = Lmx.CheckDouble(dA);
            if (eError == elmx_error.ELMX_OK)
            {
                m_dA = dA;
            }
            return eError;
        }

        public elmx_error set_B(double dB)
        {
            var eError = Lmx.CheckDouble(dB);
            if (eError == elmx_error.ELMX_OK)
            {
                m_dB = dB;
            }
            return eError;
        }

        // ColorSpecification, L, A and B are required.
        public bool is_occurs_ok()
        {
            return m_strColorSpecification != null && m_dL.HasValue && m_dA.HasValue && m_dB.HasValue;
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("ColorCIELab"));
            Lmx.AddAttribute(element, "ColorSpecification", m_strColorSpecification);
            Lmx.AddAttribute(element, "Name", m_strName);
            element.Add(new XElement(Lmx.Name("L"), Lmx.FormatDouble(m_dL.Value)),
                new XElement(Lmx.Name("A"), Lmx.FormatDouble(m_dA.Value)),
                new XElement(Lmx.Name("B"), Lmx.FormatDouble(m_dB.Value)));
            return element;
        }

        internal static ColorCIELab FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "L", "A", "B");
            return new ColorCIELab
            {
                m_strColorSpecification = Lmx.RequiredAttribute(element, "ColorSpecification"),
                m_strName = Lmx.Attribute(element, "Name"),
                m_dL = Lmx.ParseDouble(Lmx.RequiredChild(element, "L").Value),
                m_dA = Lmx.ParseDouble(Lmx.RequiredChild(element, "A").Value),
                m_dB = Lmx.ParseDouble(Lmx.RequiredChild(element, "B").Value),
            };
        }
    }

    public class ColorDifferenceValues
    {
        private readonly List<inner_ColorDifferenceValues> m_inner = new List<inner_ColorDifferenceValues>();

        public elmx_error append_inner_ColorDifferenceValues()
        {
            m_inner.Add(new inner_ColorDifferenceValues());
            return elmx_error.ELMX_OK;
        }

        public inner_ColorDifferenceValues back_inner_ColorDifferenceValues()
        {
            return Lmx.Back(m_inner, "The ColorDifferenceValues hold no value.");
        }

        // At least one value, each one chosen.
        public bool is_occurs_ok()
        {
            return m_inner.Count > 0 && m_inner.All(i => i.IsChosen);
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && m_inner.All(i => i.IsTreeOk());
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("ColorDifferenceValues"), m_inner.Select(i => i.ToXml()));
        }

        internal static ColorDifferenceValues FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "DeltaCustom");
            var values = new ColorDifferenceValues();
            foreach (var child in element.Elements())
            {
                var inner = new inner_ColorDifferenceValues();
                inner.assign_DeltaCustom(DeltaCustom.FromXml(child));
                values.m_inner.Add(inner);
            }
            if (!values.is_occurs_ok())
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR, "ColorDifferenceValues without a value");
            }
            return values;
        }
    }

    // One choice of ColorDifferenceValues. Not yet chosen it is in order; a chosen alternative must be present.
    public class inner_ColorDifferenceValues
    {
        private DeltaCustom m_deltaCustom;
        private bool m_bChosen;

        internal bool IsChosen
        {
            get { return m_bChosen; }
        }

        public void assign_DeltaCustom(DeltaCustom deltaCustom)
        {
            m_deltaCustom = deltaCustom;
            m_bChosen = true;
        }

        public bool is_occurs_ok()
        {
            return !m_bChosen || m_deltaCustom != null;
        }

        internal bool IsTreeOk()
        {
            return m_deltaCustom != null && m_deltaCustom.is_occurs_ok();
        }

        internal XElement ToXml()
        {
            return m_deltaCustom.ToXml();
        }
    }

    // A difference to the standard object StandardRef names by Id, computed as its ColorSpecification says.
    public class DeltaCustom
    {
        private string m_strColorSpecification;
        private string m_strStandardRef;
        private string m_strName;

        public elmx_error set_ColorSpecification(string strColorSpecification)
        {
            var eError = Lmx.CheckString(strColorSpecification);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strColorSpecification = strColorSpecification;
            }
            return eError;
        }

        public elmx_error set_StandardRef(string strStandardRef)
        {
            var eError = Lmx.CheckString(strStandardRef);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strStandardRef = strStandardRef;
            }
            return eError;
        }

        public elmx_error set_Name(string strName)
        {
            var eError = Lmx.CheckString(strName);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strName = strName;
            }
            return eError;
        }

        // ColorSpecification and StandardRef are required.
        public bool is_occurs_ok()
        {
            return m_strColorSpecification != null && m_strStandardRef != null;
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("DeltaCustom"));
            Lmx.AddAttribute(element, "ColorSpecification", m_strColorSpecification);
            Lmx.AddAttribute(element, "StandardRef", m_strStandardRef);
            Lmx.AddAttribute(element, "Name", m_strName);
            return element;
        }

        internal static DeltaCustom FromXml(XElement element)
        {
            Lmx.CheckChildren(element);
            return new DeltaCustom
            {
                m_strColorSpecification = Lmx.RequiredAttribute(element, "ColorSpecification"),
                m_strStandardRef = Lmx.RequiredAttribute(element, "StandardRef"),
                m_strName = Lmx.Attribute(element, "Name"),
            };
        }
    }
}
