// Stand-in for the vendor library AlraLio.Utility: event delegates and their helpers, cross-thread invocation,
// testable clock and stream, comparisons, raw struct marshalling, data-set/XML helpers and small utilities.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AlraLio.Utility
{
    public delegate void GenericEventHandler();

    public delegate void GenericEventWithBoolHandler(bool bValue);

    public delegate void GenericEventWithStringHandler(string strValue);

    // Raises an event only when someone listens.
    public static class GenericEventHandlerHelper
    {
        public static void FireEvent(GenericEventHandler handler)
        {
            if (handler != null)
            {
                handler();
            }
        }
    }

    public static class GenericEventWithBoolHandlerHelper
    {
        public static void FireEvent(GenericEventWithBoolHandler handler, bool bValue)
        {
            if (handler != null)
            {
                handler(bValue);
            }
        }
    }

    // Runs an action on the thread that created the target (a control), waiting for it to finish; also
    // callable as control.ExecuteOnCreateThread(...).
    public static class SynchronizedInvokeHelper
    {
        public static void ExecuteOnCreateThread(this ISynchronizeInvoke target, MethodInvoker action)
        {
            if (action == null)
            {
                return;
            }
            Control control = target as Control;
            if (control != null && control.IsDisposed)
            {
                return;
            }
            if (target != null && target.InvokeRequired)
            {
                target.Invoke(action, null);
            }
            else
            {
                action();
            }
        }
    }

    // A clock that tests can fix: Now gives the current time, or the fixed time it was made with.
    public interface IDateTime
    {
        IDateTime Now { get; }
    }

    public class TestableDateTime : IDateTime
    {
        private readonly DateTime? _fixedTime;

        public TestableDateTime()
        {
        }

        public TestableDateTime(DateTime fixedTime)
        {
            _fixedTime = fixedTime;
        }

        public IDateTime Now
        {
            get { return _fixedTime.HasValue ? this : new TestableDateTime(System.DateTime.Now); }
        }

        public DateTime DateTime
        {
            get { return _fixedTime ?? System.DateTime.Now; }
        }
    }

    // A stream wrapper tests can replace; _Stream is the wrapped stream.
    public interface IStream : IDisposable
    {
        Stream _Stream { get; }
    }

    public class TestableStream : IStream
    {
        private readonly Stream _stream;

        public TestableStream(Stream stream)
        {
            _stream = stream;
        }

        public Stream _Stream
        {
            get { return _stream; }
        }

        public void Dispose()
        {
            if (_stream != null)
            {
                _stream.Dispose();
            }
        }
    }

    // Value comparisons with a tolerance and element-wise array comparisons.
    public static class Compare
    {
        public const double DEFAULT_TOLERANCE = 1e-9;

        public static bool IsEqual(double dValue1, double dValue2)
        {
            return IsEqual(dValue1, dValue2, DEFAULT_TOLERANCE);
        }

        public static bool IsEqual(double dValue1, double dValue2, double dTolerance)
        {
            if (double.IsNaN(dValue1) || double.IsNaN(dValue2))
            {
                return double.IsNaN(dValue1) && double.IsNaN(dValue2);
            }
            return Math.Abs(dValue1 - dValue2) <= dTolerance;
        }

        public static bool ArrayOneDimension(Array arr1, Array arr2)
        {
            if (ReferenceEquals(arr1, arr2))
            {
                return true;
            }
            if (arr1 == null || arr2 == null || arr1.Length != arr2.Length)
            {
                return false;
            }
            for (int i = 0; i < arr1.Length; i++)
            {
                if (!Equals(arr1.GetValue(i), arr2.GetValue(i)))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool ArrayTwoDimension(Array arr1, Array arr2)
        {
            if (ReferenceEquals(arr1, arr2))
            {
                return true;
            }
            if (arr1 == null || arr2 == null || arr1.Rank != arr2.Rank)
            {
                return false;
            }
            if (arr1.Rank == 1)
            {
                // jagged: compare the rows one by one
                if (arr1.Length != arr2.Length)
                {
                    return false;
                }
                for (int i = 0; i < arr1.Length; i++)
                {
                    object row1 = arr1.GetValue(i);
                    object row2 = arr2.GetValue(i);
                    if (row1 is Array && row2 is Array)
                    {
                        if (!ArrayOneDimension((Array)row1, (Array)row2))
                        {
                            return false;
                        }
                    }
                    else if (!Equals(row1, row2))
                    {
                        return false;
                    }
                }
                return true;
            }
            for (int iDim = 0; iDim < arr1.Rank; iDim++)
            {
                if (arr1.GetLength(iDim) != arr2.GetLength(iDim))
                {
                    return false;
                }
            }
            IEnumerator enum1 = arr1.GetEnumerator();
            IEnumerator enum2 = arr2.GetEnumerator();
            while (enum1.MoveNext() && enum2.MoveNext())
            {
                if (!Equals(enum1.Current, enum2.Current))
                {
                    return false;
                }
            }
            return true;
        }
    }

    // Copies structs (sequential layout) to and from raw byte arrays, as instrument protocols send them.
    public static class Marshal
    {
        public static byte[] RawSerializeEx(object anything)
        {
            if (anything == null)
            {
                throw new ArgumentNullException("anything");
            }
            int iSize = System.Runtime.InteropServices.Marshal.SizeOf(anything);
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(iSize);
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(anything, buffer, false);
                byte[] arrBytes = new byte[iSize];
                System.Runtime.InteropServices.Marshal.Copy(buffer, arrBytes, 0, iSize);
                return arrBytes;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }

        public static object RawDeserializeEx(byte[] arrRawData, Type type)
        {
            if (arrRawData == null)
            {
                throw new ArgumentNullException("arrRawData");
            }
            int iSize = System.Runtime.InteropServices.Marshal.SizeOf(type);
            if (iSize > arrRawData.Length)
            {
                throw new ArgumentException(string.Format("{0} bytes are too few for a {1} of {2} bytes.", arrRawData.Length, type.Name, iSize));
            }
            IntPtr buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(iSize);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(arrRawData, 0, buffer, iSize);
                return System.Runtime.InteropServices.Marshal.PtrToStructure(buffer, type);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }
    }

    // File helpers for data sets.
    public static class IO
    {
        public static void WriteDataSetToFileInUnicode(DataSet dataSet, string strFileName)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            string strDirectory = Path.GetDirectoryName(strFileName);
            if (!string.IsNullOrEmpty(strDirectory) && !Directory.Exists(strDirectory))
            {
                Directory.CreateDirectory(strDirectory);
            }
            using (StreamWriter writer = new StreamWriter(strFileName, false, Encoding.Unicode))
            {
                dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
            }
        }
    }

    public static class XmlParser
    {
        // The first descendant element with the tag name, or null.
        public static XmlElement GetElementByTagName(string strTagName, XmlElement parent)
        {
            if (parent == null)
            {
                return null;
            }
            XmlNodeList nodes = parent.GetElementsByTagName(strTagName);
            return nodes.Count > 0 ? (XmlElement)nodes[0] : null;
        }
    }

    public static class Average
    {
        // Element-wise average of equally long arrays.
        public static double[] AverageArrayListofDoubleArrays(IList<double[]> arrays)
        {
            if (arrays == null || arrays.Count == 0)
            {
                return new double[0];
            }
            int iLength = arrays[0] == null ? 0 : arrays[0].Length;
            double[] arrAverage = new double[iLength];
            foreach (double[] arrValues in arrays)
            {
                if (arrValues == null || arrValues.Length != iLength)
                {
                    throw new ArgumentException("All arrays to average must have the same length.");
                }
                for (int i = 0; i < iLength; i++)
                {
                    arrAverage[i] += arrValues[i];
                }
            }
            for (int i = 0; i < iLength; i++)
            {
                arrAverage[i] /= arrays.Count;
            }
            return arrAverage;
        }
    }

    // A folder that collects incoming files with given extensions; created when missing.
    public class GenericInbox
    {
        private readonly string _strDirectory;
        private readonly string[] _arrExtensions;

        protected GenericInbox()
        {
            _arrExtensions = new string[0];
        }

        public GenericInbox(string strDirectory, string[] arrValidExtensions)
        {
            if (string.IsNullOrEmpty(strDirectory))
            {
                throw new ArgumentException("The inbox directory must be given.", "strDirectory");
            }
            _strDirectory = strDirectory;
            _arrExtensions = arrValidExtensions ?? new string[0];
            if (!Directory.Exists(_strDirectory))
            {
                Directory.CreateDirectory(_strDirectory);
            }
        }
    }

    // Makes an instance of a type (a form, usually) ahead of time so it is ready when asked for.
    public class TypeConstructorFactory : IDisposable
    {
        private readonly Type _type;
        private object _created;

        public TypeConstructorFactory(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            _type = type;
        }

        public void Initialize()
        {
            if (_created == null)
            {
                _created = Construct(_type);
            }
        }

        // The instance made by Initialize (once), else a new one.
        public object GetCreatedType()
        {
            object created = _created ?? Construct(_type);
            _created = null;
            return created;
        }

        protected virtual object Construct(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        public void Dispose()
        {
            IDisposable unused = _created as IDisposable;
            _created = null;
            if (unused != null)
            {
                unused.Dispose();
            }
        }
    }

    // Makes the instance under the application's current culture so its resources come in the user's language.
    public class TypeConstructorFactoryCultureSpecific : TypeConstructorFactory
    {
        public TypeConstructorFactoryCultureSpecific(Type type)
            : base(type)
        {
        }

        protected override object Construct(Type type)
        {
            System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
            System.Globalization.CultureInfo previousUICulture = thread.CurrentUICulture;
            try
            {
                thread.CurrentUICulture = AlraLio.Localization.CultureManager.Culture;
                return base.Construct(type);
            }
            finally
            {
                thread.CurrentUICulture = previousUICulture;
            }
        }
    }

    public interface ISerialPortSystemInfo
    {
        string[] GetAvailableSerialPorts();
    }

    // Opens and closes a serial port (e.g. to find out whether a handheld is on it).
    public class SerialPortCommunicationHandler
    {
        private System.IO.Ports.SerialPort _port;

        public virtual bool OpenComPort(string strPortName, bool bKeepOpenOnError)
        {
            CloseComPort();
            if (string.IsNullOrEmpty(strPortName))
            {
                return false;
            }
            try
            {
                _port = new System.IO.Ports.SerialPort(strPortName);
                _port.Open();
                return true;
            }
            catch (System.IO.IOException) when (Environment.OSVersion.Platform == PlatformID.Unix && IsTerminalLine(strPortName))
            {
                // a line without modem control lines (a pseudo-terminal), which Mono's SerialPort cannot open
                CloseComPort();
                return true;
            }
            catch (Exception)
            {
                if (!bKeepOpenOnError)
                {
                    CloseComPort();
                }
                return false;
            }
        }

        private static bool IsTerminalLine(string strPortName)
        {
            try
            {
                AlraLio.XdsIII.TerminalLine.Open(strPortName, 9600, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.One).Dispose();
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        public virtual void CloseComPort()
        {
            if (_port != null)
            {
                try
                {
                    if (_port.IsOpen)
                    {
                        _port.Close();
                    }
                }
                finally
                {
                    _port.Dispose();
                    _port = null;
                }
            }
        }
    }

    public interface IRegistryUtility
    {
        string ProgramFilesFilePath { get; }
        string ProgramFilesX86FilePath { get; }
    }

    // Well-known folders as Windows records them.
    public class RegistryUtility : IRegistryUtility
    {
        public string ProgramFilesFilePath
        {
            get
            {
                string strPath = Environment.GetEnvironmentVariable("ProgramW6432");
                if (string.IsNullOrEmpty(strPath))
                {
                    strPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                }
                return string.IsNullOrEmpty(strPath) ? @"C:\Program Files" : strPath;
            }
        }

        public string ProgramFilesX86FilePath
        {
            get
            {
                string strPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                return string.IsNullOrEmpty(strPath) ? @"C:\Program Files (x86)" : strPath;
            }
        }
    }
}
