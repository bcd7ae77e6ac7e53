/*
 * Loads legacy target files written by the SOAP formatter and refuses to write them. Deserialize
 * reads the whole file as text and rewrites the /nsassem/ assembly segments of three older
 * namespaces to ATSIICore.LegacyImport. It then hands the UTF-8 bytes to the preprocessor and
 * deserializes the stream that wrapper holds. The binder admits only Hashtable and types of this
 * assembly in the LegacyImport namespace.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using ATSIICore.Data;
using ATSIICore.Data.ImportPreprocessor;
using AlraLio.Utility;

namespace ATSIICore.LegacyImport
{
    public class TargetSerializer<T, T1> : ITargetSerializer<T, T1>
        where T : class
        where T1 : class
    {
        /// <summary>
        /// Supplies the stream the formatter reads; Deserialize expects that stream to be a
        /// TestableStream.
        /// </summary>
        private readonly ITargetImportPreProcessor _targetImportPreProcessor;

        public TargetSerializer(ITargetImportPreProcessor targetImportPreProcessor)
        {
            _targetImportPreProcessor = targetImportPreProcessor;
        }

        // Exporting is not supported by the legacy serializer
        public virtual void Serialize(T objectToSerialize, string fileName)
        {
            throw new ApplicationException("Do not export using the legacy serializer.");
        }

        public virtual T Deserialize(string fileName)
        {
            // Read the entire file contents
            var fileContents = File.ReadAllText(fileName);

            // String replace assembly names
            fileContents = fileContents.Replace("/nsassem/ATSIICore/", "/nsassem/ATSIICore.LegacyImport/");
            // The first replacement ends in a slash, so it does not touch these longer segments,
            // and the order of the three replacements does not matter.
            fileContents = fileContents.Replace("/nsassem/ATSIICore.Targets/", "/nsassem/ATSIICore.LegacyImport/");
            fileContents = fileContents.Replace("/nsassem/ATSIICore.TargetTolerance/", "/nsassem/ATSIICore.LegacyImport/");

            // The rewritten text is encoded back to UTF-8 bytes, because the preprocessor works on
            // a stream rather than on a string.
            var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(fileContents));

            using (var stream = _targetImportPreProcessor.GetProcessedStream(memoryStream))
            {
                var formatter = new SoapFormatter { Binder = new LegacyTypesBinder() };
                // The cast throws InvalidCastException if the preprocessor returns another stream
                // type; the formatter reads the wrapped _Stream, and the using block disposes the
                // returned stream.
                return (T) formatter.Deserialize(((TestableStream) stream)._Stream);
            }
        }

        // The file may only build the legacy target types and the hashtables they hold
        private class LegacyTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the type name is compared; the assembly name written in the file is ignored
                // for Hashtable and for the legacy types alike.
                if (typeName == typeof(Hashtable).FullName)
                {
                    return typeof(Hashtable);
                }

                // The trailing dot keeps out namespaces that merely start with the same text; a
                // matching name must also exist in this assembly, since GetType returns null
                // otherwise and the binder then throws.
                if (typeName.StartsWith(typeof(LegacyTypesBinder).Namespace + "."))
                {
                    Type type = typeof(LegacyTypesBinder).Assembly.GetType(typeName);
                    if (type != null)
                    {
                        return type;
                    }
                }

                throw new SerializationException("The file names a type that is not a legacy target type: " + typeName);
            }
        }
    }
}
