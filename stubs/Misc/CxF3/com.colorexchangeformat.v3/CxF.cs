// Stand-in for the vendor CxF3 XML binding com.colorexchangeformat.v3: the document level of the object model,
// CxF (root, writeFile/loadFile), FileInformation, Resources, ObjectCollection and the ColorSpecificationCollection
// the palette builder fills. Members hold their children by reference (back_X/ObjectCollection give the stored one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace com.colorexchangeformat.v3
{
    public class CxF
    {
        private FileInformation m_fileInformation;
        private Resources m_resources;

        public Resources Resources
        {
            get
            {
                if (m_resources == null)
                {
                    m_resources = new Resources();
                }
                return m_resources;
            }
        }

        public void assign_FileInformation(FileInformation fileInformation)
        {
            m_fileInformation = fileInformation;
        }

        public void assign_Resources(Resources resources)
        {
            m_resources = resources;
        }

        // FileInformation and Resources are required.
        public bool is_occurs_ok()
        {
            return m_fileInformation != null && m_resources != null;
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && m_fileInformation.is_occurs_ok() && m_resources.IsTreeOk();
        }

        // Writes the document as CxF3 XML (UTF-8). A document that breaks the schema's occurrence rules is not written.
        public elmx_error writeFile(string strFilename)
        {
            if (string.IsNullOrEmpty(strFilename))
            {
                return elmx_error.ELMX_UNABLE_TO_WRITE_FILE;
            }
            if (!IsTreeOk())
            {
                return elmx_error.ELMX_OCCURRENCE_ERROR;
            }

            var root = new XElement(Lmx.Name("CxF"), new XAttribute(XNamespace.Xmlns + Lmx.Prefix, Lmx.Ns.NamespaceName));
            root.Add(m_fileInformation.ToXml());
            root.Add(m_resources.ToXml());
            var document = new XDocument(new XDeclaration("1.0", "UTF-8", null), root);

            try
            {
                var settings = new XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false) };
                using (var writer = XmlWriter.Create(strFilename, settings))
                {
                    document.Save(writer);
                }
            }
            catch (IOException)
            {
                return elmx_error.ELMX_UNABLE_TO_WRITE_FILE;
            }
            catch (UnauthorizedAccessException)
            {
                return elmx_error.ELMX_UNABLE_TO_WRITE_FILE;
            }
            catch (ArgumentException)
            {
                return elmx_error.ELMX_UNABLE_TO_WRITE_FILE;
            }
            catch (NotSupportedException)
            {
                return elmx_error.ELMX_UNABLE_TO_WRITE_FILE;
            }
            return elmx_error.ELMX_OK;
        }

        // Reads a CxF3 file into this document. On an error the document keeps what it held before.
        public elmx_error loadFile(string strFilename)
        {
            if (string.IsNullOrEmpty(strFilename) || !File.Exists(strFilename))
            {
                return elmx_error.ELMX_NO_FILE;
            }

            XDocument document;
            try
            {
                document = XDocument.Load(strFilename);
            }
            catch (XmlException)
            {
                return elmx_error.ELMX_NOT_WELL_FORMED;
            }
            catch (IOException)
            {
                return elmx_error.ELMX_NO_FILE;
            }
            catch (UnauthorizedAccessException)
            {
                return elmx_error.ELMX_NO_FILE;
            }

            try
            {
                var root = document.Root;
                if (root == null || root.Name != Lmx.Name("CxF"))
                {
                    return elmx_error.ELMX_UNEXPECTED_ELEMENT;
                }
                Lmx.CheckChildren(root, "FileInformation", "Resources");
                var fileInformation = FileInformation.FromXml(Lmx.RequiredChild(root, "FileInformation"));
                var resources = Resources.FromXml(Lmx.RequiredChild(root, "Resources"));
                m_fileInformation = fileInformation;
                m_resources = resources;
            }
            catch (LmxReadException e)
            {
                return e.Error;
            }
            return elmx_error.ELMX_OK;
        }
    }

    public class FileInformation
    {
        private string m_strCreator;
        private string m_strCreationDate;

        public elmx_error set_Creator(string strCreator)
        {
            var eError = Lmx.CheckString(strCreator);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strCreator = strCreator;
            }
            return eError;
        }

        // xs:dateTime, as Cxf3PaletteUtil.ConvertDotNetDate gives it.
        public elmx_error set_CreationDate(string strCreationDate)
        {
            var eError = Lmx.CheckDateTime(strCreationDate);
            if (eError == elmx_error.ELMX_OK)
            {
                m_strCreationDate = strCreationDate;
            }
            return eError;
        }

        // Creator and CreationDate are required.
        public bool is_occurs_ok()
        {
            return m_strCreator != null && m_strCreationDate != null;
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("FileInformation"),
                new XElement(Lmx.Name("Creator"), m_strCreator),
                new XElement(Lmx.Name("CreationDate"), m_strCreationDate));
        }

        internal static FileInformation FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "Creator", "CreationDate");
            var fileInformation = new FileInformation();
            fileInformation.m_strCreator = Lmx.RequiredChild(element, "Creator").Value;
            fileInformation.m_strCreationDate = Lmx.ParseDateTime(Lmx.RequiredChild(element, "CreationDate").Value);
            return fileInformation;
        }
    }

    public class Resources
    {
        private ObjectCollection m_objectCollection;
        private ColorSpecificationCollection m_colorSpecificationCollection;

        public ObjectCollection ObjectCollection
        {
            get
            {
                if (m_objectCollection == null)
                {
                    m_objectCollection = new ObjectCollection();
                }
                return m_objectCollection;
            }
        }

        internal ColorSpecificationCollection ColorSpecificationCollection
        {
            get
            {
                if (m_colorSpecificationCollection == null)
                {
                    m_colorSpecificationCollection = new ColorSpecificationCollection();
                }
                return m_colorSpecificationCollection;
            }
        }

        public void assign_ObjectCollection(ObjectCollection objectCollection)
        {
            m_objectCollection = objectCollection;
        }

        // The collections are optional; a present ColorSpecificationCollection holds at least one specification.
        public bool is_occurs_ok()
        {
            return m_colorSpecificationCollection == null || m_colorSpecificationCollection.Count > 0;
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && (m_objectCollection == null || m_objectCollection.IsTreeOk());
        }

        internal XElement ToXml()
        {
            var element = new XElement(Lmx.Name("Resources"));
            if (m_objectCollection != null)
            {
                element.Add(m_objectCollection.ToXml());
            }
            if (m_colorSpecificationCollection != null)
            {
                element.Add(m_colorSpecificationCollection.ToXml());
            }
            return element;
        }

        internal static Resources FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "ObjectCollection", "ColorSpecificationCollection");
            var resources = new Resources();
            var objects = Lmx.OptionalChild(element, "ObjectCollection");
            if (objects != null)
            {
                resources.m_objectCollection = ObjectCollection.FromXml(objects);
            }
            var specs = Lmx.OptionalChild(element, "ColorSpecificationCollection");
            if (specs != null)
            {
                resources.m_colorSpecificationCollection = ColorSpecificationCollection.FromXml(specs);
            }
            return resources;
        }
    }

    public class ObjectCollection
    {
        private readonly List<Object> m_objects = new List<Object>();

        public elmx_error append_Object()
        {
            m_objects.Add(new Object());
            return elmx_error.ELMX_OK;
        }

        public Object back_Object()
        {
            return Lmx.Back(m_objects, "The ObjectCollection holds no Object.");
        }

        public Object get_Object(uint uIndex)
        {
            return Lmx.Get(m_objects, uIndex, "ObjectCollection", "Objects");
        }

        public uint size_Object()
        {
            return (uint)m_objects.Count;
        }

        // At least one Object.
        public bool is_occurs_ok()
        {
            return m_objects.Count > 0;
        }

        internal bool IsTreeOk()
        {
            return is_occurs_ok() && m_objects.All(o => o.IsTreeOk());
        }

        internal XElement ToXml()
        {
            return new XElement(Lmx.Name("ObjectCollection"), m_objects.Select(o => o.ToXml()));
        }

        internal static ObjectCollection FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "Object");
            var collection = new ObjectCollection();
            foreach (var child in element.Elements(Lmx.Name("Object")))
            {
                collection.m_objects.Add(Object.FromXml(child));
            }
            if (!collection.is_occurs_ok())
            {
                throw new LmxReadException(elmx_error.ELMX_OCCURRENCE_ERROR, "ObjectCollection without Object");
            }
            return collection;
        }
    }

    // The ColorSpecifications the ColorValues of the objects name by Id.
    internal class ColorSpecificationCollection
    {
        private readonly List<ColorSpecification> m_specifications = new List<ColorSpecification>();

        public int Count
        {
            get { return m_specifications.Count; }
        }

        public void Add(ColorSpecification specification)
        {
            if (m_specifications.Any(s => s.Id == specification.Id))
            {
                throw new ArgumentException("A ColorSpecification with the Id [" + specification.Id + "] is already present.");
            }
            m_specifications.Add(specification);
        }

        public XElement ToXml()
        {
            return new XElement(Lmx.Name("ColorSpecificationCollection"), m_specifications.Select(s => s.ToXml()));
        }

        public static ColorSpecificationCollection FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "ColorSpecification");
            var collection = new ColorSpecificationCollection();
            foreach (var child in element.Elements(Lmx.Name("ColorSpecification")))
            {
                collection.m_specifications.Add(ColorSpecification.FromXml(child));
            }
            return collection;
        }
    }

    // A ColorSpecification: the tristimulus computation (illuminant, observer, method) and the measurement
    // (type, 45/0 geometry, calibration standard, device illumination and filter, device calibration).
    internal class ColorSpecification
    {
        public string Id;
        public string Illuminant;
        public string Observer;
        public string Method;
        public string MeasurementType;
        public int IlluminationAngle;
        public int MeasurementAngle;
        public string CalibrationStandard;
        public string DeviceIllumination;
        public string DeviceFilter;
        public string DeviceCalibration;

        public XElement ToXml()
        {
            var device = new XElement(Lmx.Name("Device"),
                new XElement(Lmx.Name("DeviceIllumination"), DeviceIllumination),
                new XElement(Lmx.Name("DeviceFilter"), DeviceFilter));
            if (DeviceCalibration != null)
            {
                device.Add(new XElement(Lmx.Name("DeviceCalibration"), DeviceCalibration));
            }

            var measurementSpec = new XElement(Lmx.Name("MeasurementSpec"),
                new XElement(Lmx.Name("MeasurementType"), MeasurementType),
                new XElement(Lmx.Name("GeometryChoice"),
                    new XElement(Lmx.Name("SingleAngle"),
                        new XElement(Lmx.Name("IlluminationAngle"), IlluminationAngle),
                        new XElement(Lmx.Name("MeasurementAngle"), MeasurementAngle))));
            if (CalibrationStandard != null)
            {
                measurementSpec.Add(new XElement(Lmx.Name("CalibrationStandard"), CalibrationStandard));
            }
            measurementSpec.Add(device);

            return new XElement(Lmx.Name("ColorSpecification"), new XAttribute("Id", Id),
                new XElement(Lmx.Name("TristimulusSpec"),
                    new XElement(Lmx.Name("Illuminant"), Illuminant),
                    new XElement(Lmx.Name("Observer"), Observer),
                    new XElement(Lmx.Name("Method"), Method)),
                measurementSpec);
        }

        public static ColorSpecification FromXml(XElement element)
        {
            Lmx.CheckChildren(element, "TristimulusSpec", "MeasurementSpec");
            var specification = new ColorSpecification { Id = Lmx.RequiredAttribute(element, "Id") };

            var tristimulus = Lmx.RequiredChild(element, "TristimulusSpec");
            Lmx.CheckChildren(tristimulus, "Illuminant", "Observer", "Method");
            specification.Illuminant = Lmx.RequiredChild(tristimulus, "Illuminant").Value;
            specification.Observer = Lmx.RequiredChild(tristimulus, "Observer").Value;
            specification.Method = Lmx.RequiredChild(tristimulus, "Method").Value;

            var measurement = Lmx.RequiredChild(element, "MeasurementSpec");
            Lmx.CheckChildren(measurement, "MeasurementType", "GeometryChoice", "CalibrationStandard", "Device");
            specification.MeasurementType = Lmx.RequiredChild(measurement, "MeasurementType").Value;
            var geometry = Lmx.RequiredChild(measurement, "GeometryChoice");
            Lmx.CheckChildren(geometry, "SingleAngle");
            var singleAngle = Lmx.RequiredChild(geometry, "SingleAngle");
            Lmx.CheckChildren(singleAngle, "IlluminationAngle", "MeasurementAngle");
            specification.IlluminationAngle = Lmx.ParseInt(Lmx.RequiredChild(singleAngle, "IlluminationAngle").Value);
            specification.MeasurementAngle = Lmx.ParseInt(Lmx.RequiredChild(singleAngle, "MeasurementAngle").Value);
            var calibration = Lmx.OptionalChild(measurement, "CalibrationStandard");
            specification.CalibrationStandard = calibration == null ? null : calibration.Value;

            var device = Lmx.RequiredChild(measurement, "Device");
            Lmx.CheckChildren(device, "DeviceIllumination", "DeviceFilter", "DeviceCalibration");
            specification.DeviceIllumination = Lmx.RequiredChild(device, "DeviceIllumination").Value;
            specification.DeviceFilter = Lmx.RequiredChild(device, "DeviceFilter").Value;
            var deviceCalibration = Lmx.OptionalChild(device, "DeviceCalibration");
            specification.DeviceCalibration = deviceCalibration == null ? null : deviceCalibration.Value;
            return specification;
        }
    }
}
