/*
 * Writes and reads targets as DataContract XML files, and converts older SOAP-format files through
 * a legacy serializer. Serialize picks a serializer from the runtime type: ink, paper or an array
 * of targets. Deserialize picks one from the root element name, using the same three root names,
 * so a written file reads back as the same type. Files whose root name contains "soap" go to the
 * legacy serializer and are converted by LegacyTypesConverter. GetKnownTypes lists the extra types
 * the serializer has to recognise inside a target graph.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using ATSIICore.TargetTolerance;
using ATSIICore.Targets;
using ATSIICore.Utility;
using FileMode = System.IO.FileMode;

namespace ATSIICore.Data
{
    public class TargetSerializer<T, T1> : ITargetSerializer<T, T1> where T : class where T1 : class
    {
        public TargetSerializer(LegacyImport.TargetSerializer<T1, object> legacyTargetSerializer)
        {
            _legacyTargetSerializer = legacyTargetSerializer;
        }

        private readonly LegacyImport.TargetSerializer<T1, object> _legacyTargetSerializer;

        /// <summary>
        /// Passed as the item limit to every serializer, which effectively lifts the cap on objects
        /// in one graph.
        /// </summary>
        private const int maxItemsInGraph = int.MaxValue;

        public virtual void Serialize(T objectToSerialize, string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create))
            {
                // The root name written here must match what Deserialize checks for. The arguments
                // give an empty namespace and set preserveObjectReferences to true, so shared
                // objects are written as references.
                var dataContractSerializer = objectToSerialize is TargetInk ? new DataContractSerializer(typeof(TargetInk), "TargetInk", "", GetKnownTypes(), maxItemsInGraph, false, true, null) :
                    objectToSerialize is TargetPaper ? new DataContractSerializer(typeof(TargetPaper), "TargetPaper", "", GetKnownTypes(), maxItemsInGraph, false, true, null) :
                    objectToSerialize is Target[] ? new DataContractSerializer(typeof(Target[]), "Targets", "", GetKnownTypes(), maxItemsInGraph, false, true, null) :
                    null;

                    // An unsupported type throws here, after FileMode.Create has already created
                    // or truncated the file.
                    if(dataContractSerializer == null)
                        throw new ApplicationException("Invalid Target type");

                    dataContractSerializer.WriteObject(stream, objectToSerialize);
            }
        }

        public virtual T Deserialize(string fileName)
        {
            // The document is parsed once just to read its root name; the file is then opened
            // again for the real read.
            var root = XDocument.Load(fileName);
            var rootName = root.Root.Name.ToString();

            // Legacy files are SOAP envelopes, so their root element name contains the soap
            // prefix.
            if (rootName.Contains("soap"))//Is Legacy File
            {
                // Document descendants start with the root element itself. This walks the root,
                // then its first child element, then that element's first node, whose local name
                // is the legacy type checked in DeserializeLegacyFile. A first node that is not an
                // element makes the cast throw.
                string typeName =
                    ((XElement)root.Descendants().First().Descendants().First()
                    .FirstNode)
                    .Name
                    .LocalName;

                return DeserializeLegacyFile(fileName, typeName);
            }

            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                var deserializer = 
                    rootName == "TargetInk" ? new DataContractSerializer(typeof(TargetInk), "TargetInk", "", GetKnownTypes(), maxItemsInGraph, false, true, null) :
                    rootName == "TargetPaper" ? new DataContractSerializer(typeof(TargetPaper), "TargetPaper", "", GetKnownTypes(), maxItemsInGraph, false, true, null) :
                    rootName == "Targets" ? new DataContractSerializer(typeof(Target[]), "Targets", "", GetKnownTypes(), maxItemsInGraph, false, true, null) :
                        null;

                if (deserializer == null)
                    throw new ApplicationException("Invalid Target type");

                // The cast throws if the type read from the file is not the caller's T.
                return (T)deserializer.ReadObject(stream);  
            }
        }

        private T DeserializeLegacyFile(string fileName, string typeName)
        {
            var legacyObject = _legacyTargetSerializer.Deserialize(fileName);
            var converter = new LegacyImport.LegacyTypesConverter();

            // A legacy array becomes a target library, and a single ink or paper target is
            // converted using its type name. Any other name throws.
            if (typeName == "Array")
            {
                return (T)converter.ConvertLegacyTargetLibrary(legacyObject as LegacyImport.Target[]);
            }

            if (typeName.In("TargetInk", "TargetPaper"))
            {
                return (T) converter.ConvertLegacyTarget(legacyObject as LegacyImport.Target, typeName);
            }

            throw new ApplicationException("Invalid typeName: " + typeName);

        }

        /// <summary>
        /// A new list is built on each call. Every type that can occur inside a target graph,
        /// including the Target subclasses, tolerance data and hash tables, must be listed for the
        /// DataContract serializer to handle it.
        /// </summary>
        private static List<Type> GetKnownTypes()
        {
            return new List<Type>
                       {
                           typeof (TargetColor),
                           typeof (TarTolData),
                           typeof (List<TarTolData>),
                           typeof (Hashtable),
                           typeof (EAttributeType),
                           typeof (DefaultSettings.DefaultValidPrintContrast),
                           typeof (TargetInk),
                           typeof (TargetGrayBalance),
                           typeof (Target3ColorOverprint),
                           typeof (TargetOverprint),
                           typeof (TargetPaper)
                       };
        }
    }

}
