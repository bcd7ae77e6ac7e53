// Stand-in helper shared by the device stand-ins of stubs/Devices: the readings file a device "measures" from.
// The file is text: lines "key: value"; '#' starts a comment. A value of 31 numbers (400..700 nm at 10 nm, percent)
// is a sample the device measures, in file order, over and over; other keys are device replies
// (e.g. "plaque-serial: 71234", "calspace: XRGA").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Devices
{
    public sealed class DeviceReadings
    {
        public const int BANDS = 31;

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string, double[]>> _samples = new List<KeyValuePair<string, double[]>>();
        private readonly object _lock = new object();
        private int _iNext;

        private DeviceReadings(string strPath)
        {
            foreach (string strRaw in File.ReadAllLines(strPath))
            {
                string strLine = strRaw.Split('#')[0].Trim();
                int iColon = strLine.IndexOf(':');
                if (iColon <= 0)
                {
                    continue;
                }
                string strKey = strLine.Substring(0, iColon).Trim();
                string strValue = strLine.Substring(iColon + 1).Trim();
                double[] dRefls = ParseSpectrum(strValue);
                if (dRefls != null)
                {
                    _samples.Add(new KeyValuePair<string, double[]>(strKey, dRefls));
                }
                else
                {
                    _values[strKey] = strValue;
                }
            }
            if (_samples.Count == 0)
            {
                throw new InvalidDataException(string.Format("The readings file [{0}] holds no spectrum of {1} values.", strPath, BANDS));
            }
        }

        // The readings of the file the environment variable strSetting names.
        public static DeviceReadings FromSetting(string strSetting)
        {
            string strPath = Environment.GetEnvironmentVariable(strSetting);
            if (string.IsNullOrEmpty(strPath))
            {
                throw new InvalidOperationException(string.Format("The setting {0} names no readings file.", strSetting));
            }
            return new DeviceReadings(strPath);
        }

        // The next sample on the instrument head, in file order (the first again after the last).
        public double[] NextSample()
        {
            lock (_lock)
            {
                double[] dRefls = _samples[_iNext].Value;
                _iNext = (_iNext + 1) % _samples.Count;
                return (double[])dRefls.Clone();
            }
        }

        // The sample of the given key (e.g. the white tile), or null.
        public double[] Sample(string strKey)
        {
            return _samples.Where(s => string.Equals(s.Key, strKey, StringComparison.OrdinalIgnoreCase))
                           .Select(s => (double[])s.Value.Clone()).FirstOrDefault();
        }

        public string Value(string strKey, string strDefault)
        {
            string strValue;
            return _values.TryGetValue(strKey, out strValue) ? strValue : strDefault;
        }

        private static double[] ParseSpectrum(string strValue)
        {
            string[] strParts = strValue.Split(new[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (strParts.Length != BANDS)
            {
                return null;
            }
            var dRefls = new double[BANDS];
            for (int i = 0; i < BANDS; i++)
            {
                if (!double.TryParse(strParts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out dRefls[i]))
                {
                    return null;
                }
            }
            return dRefls;
        }
    }
}
