// Stand-in for the vendor colour engine ProxyPort: ICC profile streams, the default profile store, colour
// transforms (L*a*b* / RGB to a display RGB profile), the system display profile and spectral tools.
// Profiles are real ICC files: the header, tag table, the rXYZ/gXYZ/bXYZ colorants and the rTRC/gTRC/bTRC
// tone curves (curv and para) of matrix/TRC RGB profiles are read. Devices whose profile is not a matrix/TRC
// profile (LUT based) are handled as sRGB (IEC 61966-2-1, D50 adapted), as the engine has no LUT interpolation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AlraLio.ColorEnumerations.ColorStructs;
using AlraLio.ColorMath;

namespace ProxyPort
{
    public class CMgProfileStream : IDisposable
    {
        private byte[] _bytes;
        private double[,] _matrix; // columns: red, green, blue colorant XYZ (D50, Y of white = 1)
        private IccCurve[] _curves;

        // Four-character ICC colour space signature of the device side ("RGB ", "CMYK", "Lab ", ...).
        internal string ColorSpaceSignature { get; private set; }

        internal bool IsOpen
        {
            get { return _bytes != null; }
        }

        public void Open(string strPath, mgFileAccess access, mgFileShare share)
        {
            if (string.IsNullOrEmpty(strPath))
            {
                throw new ArgumentException("No profile file name", "strPath");
            }
            // mgFileAccess / mgFileShare carry the FileAccess / FileShare bit values.
            FileAccess fileAccess = (FileAccess)(int)access;
            FileShare fileShare = (FileShare)(int)share;
            byte[] bytes;
            using (FileStream stream = new FileStream(strPath, FileMode.Open, fileAccess, fileShare))
            {
                bytes = new byte[stream.Length];
                int iRead = 0;
                while (iRead < bytes.Length)
                {
                    int iCount = stream.Read(bytes, iRead, bytes.Length - iRead);
                    if (iCount <= 0)
                    {
                        break;
                    }
                    iRead += iCount;
                }
            }
            Parse(bytes);
            _bytes = bytes;
        }

        private void Parse(byte[] bytes)
        {
            if (bytes.Length < 132 || Signature(bytes, 36) != "acsp")
            {
                throw new InvalidDataException("Not an ICC profile");
            }
            ColorSpaceSignature = Signature(bytes, 16);
            uint iTags = UInt32(bytes, 128);
            Dictionary<string, int> tags = new Dictionary<string, int>();
            for (int i = 0; i < iTags && 132 + 12 * i + 12 <= bytes.Length; i++)
            {
                int iEntry = 132 + 12 * i;
                tags[Signature(bytes, iEntry)] = (int)UInt32(bytes, iEntry + 4);
            }
            string[] colorants = { "rXYZ", "gXYZ", "bXYZ" };
            string[] trcs = { "rTRC", "gTRC", "bTRC" };
            bool bMatrix = ColorSpaceSignature == "RGB ";
            foreach (string strTag in colorants)
            {
                bMatrix &= tags.ContainsKey(strTag);
            }
            foreach (string strTag in trcs)
            {
                bMatrix &= tags.ContainsKey(strTag);
            }
            if (!bMatrix)
            {
                return;
            }
            double[,] matrix = new double[3, 3];
            IccCurve[] curves = new IccCurve[3];
            for (int iChannel = 0; iChannel < 3; iChannel++)
            {
                int iOffset = tags[colorants[iChannel]];
                if (Signature(bytes, iOffset) != "XYZ ")
                {
                    return;
                }
                for (int k = 0; k < 3; k++)
                {
                    matrix[k, iChannel] = S15Fixed16(bytes, iOffset + 8 + 4 * k);
                }
                curves[iChannel] = IccCurve.Read(bytes, tags[trcs[iChannel]]);
                if (curves[iChannel] == null)
                {
                    return;
                }
            }
            _matrix = matrix;
            _curves = curves;
        }

        // Device RGB (0..1) to PCS XYZ (D50), and back; sRGB when the profile has no matrix/TRC.
        internal double[] RgbToXYZ(double[] dRgb)
        {
            double[,] matrix = _matrix ?? SRgb.Matrix;
            double[] dLinear = new double[3];
            for (int i = 0; i < 3; i++)
            {
                double dV = Math.Min(Math.Max(dRgb[i], 0.0), 1.0);
                dLinear[i] = _curves != null ? _curves[i].Evaluate(dV) : SRgb.Decode(dV);
            }
            return Multiply(matrix, dLinear);
        }

        internal double[] XYZToRgb(double[] dXYZ)
        {
            double[,] inverse = Invert(_matrix ?? SRgb.Matrix);
            double[] dLinear = Multiply(inverse, dXYZ);
            double[] dRgb = new double[3];
            for (int i = 0; i < 3; i++)
            {
                double dV = Math.Min(Math.Max(dLinear[i], 0.0), 1.0);
                dRgb[i] = _curves != null ? _curves[i].Inverse(dV) : SRgb.Encode(dV);
            }
            return dRgb;
        }

        internal static double[] Multiply(double[,] dM, double[] dV)
        {
            double[] dResult = new double[3];
            for (int i = 0; i < 3; i++)
            {
                dResult[i] = dM[i, 0] * dV[0] + dM[i, 1] * dV[1] + dM[i, 2] * dV[2];
            }
            return dResult;
        }

        internal static double[,] Invert(double[,] m)
        {
            double dDet = m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1])
                          - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0])
                          + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
            if (Math.Abs(dDet) < 1e-12)
            {
                throw new InvalidOperationException("Profile matrix is singular");
            }
            double[,] r = new double[3, 3];
            r[0, 0] = (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) / dDet;
            r[0, 1] = (m[0, 2] * m[2, 1] - m[0, 1] * m[2, 2]) / dDet;
            r[0, 2] = (m[0, 1] * m[1, 2] - m[0, 2] * m[1, 1]) / dDet;
            r[1, 0] = (m[1, 2] * m[2, 0] - m[1, 0] * m[2, 2]) / dDet;
            r[1, 1] = (m[0, 0] * m[2, 2] - m[0, 2] * m[2, 0]) / dDet;
            r[1, 2] = (m[0, 2] * m[1, 0] - m[0, 0] * m[1, 2]) / dDet;
            r[2, 0] = (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]) / dDet;
            r[2, 1] = (m[0, 1] * m[2, 0] - m[0, 0] * m[2, 1]) / dDet;
            r[2, 2] = (m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]) / dDet;
            return r;
        }

        internal static string Signature(byte[] bytes, int iOffset)
        {
            return iOffset + 4 <= bytes.Length ? Encoding.ASCII.GetString(bytes, iOffset, 4) : "";
        }

        internal static uint UInt32(byte[] bytes, int iOffset)
        {
            return (uint)(bytes[iOffset] << 24 | bytes[iOffset + 1] << 16 | bytes[iOffset + 2] << 8 | bytes[iOffset + 3]);
        }

        internal static int UInt16(byte[] bytes, int iOffset)
        {
            return bytes[iOffset] << 8 | bytes[iOffset + 1];
        }

        internal static double S15Fixed16(byte[] bytes, int iOffset)
        {
            return (int)UInt32(bytes, iOffset) / 65536.0;
        }

        // The file was read whole and closed by Open; disposing drops the raw bytes. The parsed colorants and curves
        // stay usable, as the application disposes a monitor profile that may also be the global default.
        public void Dispose()
        {
            _bytes = null;
        }
    }

    // ICC tone curve: curv (identity, gamma or table) or para (function types 0..4).
    internal class IccCurve
    {
        private double[] _table;
        private double[] _params;
        private int _iFunction;

        public static IccCurve Read(byte[] bytes, int iOffset)
        {
            string strType = CMgProfileStream.Signature(bytes, iOffset);
            IccCurve curve = new IccCurve();
            if (strType == "curv")
            {
                int iCount = (int)CMgProfileStream.UInt32(bytes, iOffset + 8);
                if (iCount == 0)
                {
                    curve._params = new[] { 1.0 };
                }
                else if (iCount == 1)
                {
                    curve._params = new[] { CMgProfileStream.UInt16(bytes, iOffset + 12) / 256.0 };
                }
                else
                {
                    curve._table = new double[iCount];
                    for (int i = 0; i < iCount; i++)
                    {
                        curve._table[i] = CMgProfileStream.UInt16(bytes, iOffset + 12 + 2 * i) / 65535.0;
                    }
                }
                return curve;
            }
            if (strType == "para")
            {
                curve._iFunction = CMgProfileStream.UInt16(bytes, iOffset + 8);
                int[] iCounts = { 1, 3, 4, 5, 7 };
                if (curve._iFunction > 4)
                {
                    return null;
                }
                curve._params = new double[7];
                for (int i = 0; i < iCounts[curve._iFunction]; i++)
                {
                    curve._params[i] = CMgProfileStream.S15Fixed16(bytes, iOffset + 12 + 4 * i);
                }
                return curve;
            }
            return null;
        }

        public double Evaluate(double dX)
        {
            if (_table != null)
            {
                double dPos = dX * (_table.Length - 1);
                int i = Math.Min((int)dPos, _table.Length - 2);
                double dT = dPos - i;
                return _table[i] + (_table[i + 1] - _table[i]) * dT;
            }
            double g = _params[0];
            if (_params.Length == 1 || _iFunction == 0)
            {
                return Math.Pow(dX, g);
            }
            double a = _params[1], b = _params[2], c = _params[3], d = _params[4], e = _params[5], f = _params[6];
            switch (_iFunction)
            {
                case 1:
                    return dX >= -b / a ? Math.Pow(a * dX + b, g) : 0.0;
                case 2:
                    return dX >= -b / a ? Math.Pow(a * dX + b, g) + c : c;
                case 3:
                    return dX >= d ? Math.Pow(a * dX + b, g) : c * dX;
                default:
                    return dX >= d ? Math.Pow(a * dX + b, g) + e : c * dX + f;
            }
        }

        // Inverse of the (monotonic) curve by bisection.
        public double Inverse(double dY)
        {
            double dLow = 0.0, dHigh = 1.0;
            bool bRising = Evaluate(1.0) >= Evaluate(0.0);
            for (int i = 0; i < 40; i++)
            {
                double dMid = (dLow + dHigh) / 2.0;
                if ((Evaluate(dMid) < dY) == bRising)
                {
                    dLow = dMid;
                }
                else
                {
                    dHigh = dMid;
                }
            }
            return (dLow + dHigh) / 2.0;
        }
    }

    // sRGB (IEC 61966-2-1) with its primaries adapted to the D50 PCS (Bradford).
    internal static class SRgb
    {
        public static readonly double[,] Matrix =
        {
            { 0.4360747, 0.3850649, 0.1430804 },
            { 0.2225045, 0.7168786, 0.0606169 },
            { 0.0139322, 0.0971045, 0.7141733 },
        };

        public static double Decode(double dV)
        {
            return dV <= 0.04045 ? dV / 12.92 : Math.Pow((dV + 0.055) / 1.055, 2.4);
        }

        public static double Encode(double dV)
        {
            return dV <= 0.0031308 ? 12.92 * dV : 1.055 * Math.Pow(dV, 1.0 / 2.4) - 0.055;
        }
    }

    // Default profile per colour space for the whole process.
    public static class CMgCmmGlobalStorage
    {
        private static readonly Dictionary<mgColorSpace, CMgProfileStream> _profiles = new Dictionary<mgColorSpace, CMgProfileStream>();
        private static readonly object _lock = new object();

        public static void set_DefaultProfile(mgColorSpace colorSpace, CMgProfileStream profile)
        {
            if (profile == null || !profile.IsOpen)
            {
                throw new ArgumentException("The default profile must be an open profile", "profile");
            }
            lock (_lock)
            {
                _profiles[colorSpace] = profile;
            }
        }

        // The default profile of the colour space, or null when none was set.
        public static CMgProfileStream get_DefaultProfile(mgColorSpace colorSpace)
        {
            lock (_lock)
            {
                CMgProfileStream profile;
                return _profiles.TryGetValue(colorSpace, out profile) ? profile : null;
            }
        }
    }

    public static class CMgColorTools
    {
        public static mgColorSpace ColorTypeToColorSpace(mgColorType colorType)
        {
            switch (colorType)
            {
                case mgColorType.mg_clr_Lab:
                    return mgColorSpace.mg_CS_LabV2;
                case mgColorType.mg_clr_RGB:
                    return mgColorSpace.mg_CS_RGB;
                default:
                    throw new ArgumentException("Unsupported colour type " + colorType, "colorType");
            }
        }
    }

    public static class CMgSystemTools
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetICMProfileW")]
        private static extern bool GetICMProfile(IntPtr hDC, ref uint iSize, StringBuilder strFileName);

        // Full path of the colour profile of the primary display, or "" when the system has none.
        public static string GetDisplayProfileName()
        {
            try
            {
                IntPtr hDC = GetDC(IntPtr.Zero);
                if (hDC == IntPtr.Zero)
                {
                    return "";
                }
                try
                {
                    uint iSize = 1024;
                    StringBuilder strName = new StringBuilder((int)iSize);
                    return GetICMProfile(hDC, ref iSize, strName) ? strName.ToString() : "";
                }
                finally
                {
                    ReleaseDC(IntPtr.Zero, hDC);
                }
            }
            catch (DllNotFoundException)
            {
                return "";
            }
            catch (EntryPointNotFoundException)
            {
                return "";
            }
        }
    }

    // Colour transform from the first profile's space to the last one's through the D50 PCS.
    public class CMgTransform
    {
        private static readonly double[] _pcsWhite = { 96.42, 100.0, 82.49 };
        private CMgProfileStream _source;
        private CMgProfileStream _destination;
        private bool _bDestinationLab;

        public void BuildTransform(CMgProfileStream[] streams, mgRenderingIntent intent)
        {
            if (streams == null || streams.Length < 2)
            {
                throw new ArgumentException("A transform needs a source and a destination profile", "streams");
            }
            _source = streams[0];
            _destination = streams[streams.Length - 1];
            _bDestinationLab = _destination != null && _destination.ColorSpaceSignature == "Lab ";
        }

        public mgColor[] TranslateColors(mgColor[] colors)
        {
            if (colors == null)
            {
                throw new ArgumentNullException("colors");
            }
            mgColor[] result = new mgColor[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                double[] dXYZ = ToPcs(colors[i]);
                if (_bDestinationLab)
                {
                    CIELABCOORD lab = ColorMathBridge.XYZToLab(new[] { dXYZ[0] * 100.0, dXYZ[1] * 100.0, dXYZ[2] * 100.0 }, _pcsWhite);
                    result[i].type = mgColorType.mg_clr_Lab;
                    result[i].vals.Lab.L = lab.L;
                    result[i].vals.Lab.a = lab.a;
                    result[i].vals.Lab.b = lab.b;
                    continue;
                }
                double[] dRgb = _destination != null ? _destination.XYZToRgb(dXYZ) : new CMgProfileStream().XYZToRgb(dXYZ);
                result[i].type = mgColorType.mg_clr_RGB;
                result[i].vals.RGB.R = Math.Round(dRgb[0] * 255.0);
                result[i].vals.RGB.G = Math.Round(dRgb[1] * 255.0);
                result[i].vals.RGB.B = Math.Round(dRgb[2] * 255.0);
            }
            return result;
        }

        // Colour to PCS XYZ (D50, white Y = 1).
        private double[] ToPcs(mgColor color)
        {
            switch (color.type)
            {
                case mgColorType.mg_clr_Lab:
                {
                    CIELABCOORD lab = new CIELABCOORD(color.vals.Lab.L, color.vals.Lab.a, color.vals.Lab.b);
                    double[] dXYZ = ColorMathBridge.LabToXYZ(lab, _pcsWhite);
                    return new[] { dXYZ[0] / 100.0, dXYZ[1] / 100.0, dXYZ[2] / 100.0 };
                }
                case mgColorType.mg_clr_RGB:
                {
                    double[] dRgb = { color.vals.RGB.R / 255.0, color.vals.RGB.G / 255.0, color.vals.RGB.B / 255.0 };
                    return _source != null ? _source.RgbToXYZ(dRgb) : new CMgProfileStream().RgbToXYZ(dRgb);
                }
                default:
                    throw new ArgumentException("Unsupported colour type " + color.type);
            }
        }
    }

    public static class CMgSpectralTools
    {
        public static void SetWavelengthes(ref mgPatchData patch, double[] dWavelengths)
        {
            if (dWavelengths == null)
            {
                throw new ArgumentNullException("dWavelengths");
            }
            patch.type = mgPatchType.mg_PT_spectral;
            patch.vals.Wavelengths = (double[])dWavelengths.Clone();
        }

        // Reflectance factors 0..1, one per wavelength set with SetWavelengthes.
        public static void SetReflectances(ref mgPatchData patch, double[] dReflectances)
        {
            if (dReflectances == null)
            {
                throw new ArgumentNullException("dReflectances");
            }
            patch.type = mgPatchType.mg_PT_spectral;
            patch.vals.Reflectances = (double[])dReflectances.Clone();
        }

        public static mgIlluminant MapStdIlluminant(mgIlluminantType illuminantType, mgObserver observer)
        {
            mgIlluminant illuminant = new mgIlluminant();
            illuminant.Type = illuminantType;
            illuminant.Observer = observer;
            return illuminant;
        }

        // CIE L*a*b* of spectral patches (Lab patches pass through) under the illuminant and observer.
        public static mgPatchData[] SpectroToLab(mgPatchData[] patches, mgObserver observer, mgIlluminant illuminant)
        {
            if (patches == null)
            {
                throw new ArgumentNullException("patches");
            }
            mgPatchData[] result = new mgPatchData[patches.Length];
            for (int i = 0; i < patches.Length; i++)
            {
                if (patches[i].type != mgPatchType.mg_PT_spectral)
                {
                    result[i] = patches[i];
                    continue;
                }
                double[] dWavelengths = patches[i].vals.Wavelengths;
                double[] dRefls = patches[i].vals.Reflectances;
                if (dWavelengths == null || dRefls == null || dWavelengths.Length != dRefls.Length || dRefls.Length < 2)
                {
                    throw new ArgumentException("Spectral patch " + i + " needs as many reflectances as wavelengths");
                }
                CIELABCOORD lab = ColorMathBridge.SpectrumToLab(dWavelengths, dRefls, illuminant.Type, observer == mgObserver.mg_deg10);
                result[i].type = mgPatchType.mg_PT_Lab;
                result[i].vals.Lab.L = lab.L;
                result[i].vals.Lab.a = lab.a;
                result[i].vals.Lab.b = lab.b;
            }
            return result;
        }
    }

    // Access to the colorimetry of AlraLio.ColorMath.
    internal static class ColorMathBridge
    {
        public static CIELABCOORD XYZToLab(double[] dXYZ, double[] dWhite)
        {
            return CieTables.XYZToLab(dXYZ, dWhite);
        }

        public static double[] LabToXYZ(CIELABCOORD lab, double[] dWhite)
        {
            return CieTables.LabToXYZ(lab, dWhite);
        }

        // Reflectances (0..1) at arbitrary increasing wavelengths, resampled linearly onto 380..730 nm at 10 nm
        // (held constant beyond the measured range), to L*a*b*.
        public static CIELABCOORD SpectrumToLab(double[] dWavelengths, double[] dRefls, mgIlluminantType illuminantType, bool b10Degree)
        {
            double[] dGrid = new double[CieTables.Count];
            for (int i = 0; i < dGrid.Length; i++)
            {
                double dL = CieTables.WavelengthAt(i);
                int j = 0;
                while (j < dWavelengths.Length - 2 && dWavelengths[j + 1] < dL)
                {
                    j++;
                }
                double dT = (dL - dWavelengths[j]) / (dWavelengths[j + 1] - dWavelengths[j]);
                dT = Math.Min(Math.Max(dT, 0.0), 1.0);
                dGrid[i] = 100.0 * (dRefls[j] + (dRefls[j + 1] - dRefls[j]) * dT);
            }
            ECieIlluminant eIlluminant;
            switch (illuminantType)
            {
                case mgIlluminantType.mg_illum_A: eIlluminant = ECieIlluminant.A; break;
                case mgIlluminantType.mg_illum_C: eIlluminant = ECieIlluminant.C; break;
                case mgIlluminantType.mg_illum_D65: eIlluminant = ECieIlluminant.D65; break;
                case mgIlluminantType.mg_illum_D75: eIlluminant = ECieIlluminant.D75; break;
                case mgIlluminantType.mg_illum_F2: eIlluminant = ECieIlluminant.F2; break;
                case mgIlluminantType.mg_illum_F7: eIlluminant = ECieIlluminant.F7; break;
                case mgIlluminantType.mg_illum_F11: eIlluminant = ECieIlluminant.F11; break;
                case mgIlluminantType.mg_illum_F12: eIlluminant = ECieIlluminant.F12; break;
                default: eIlluminant = ECieIlluminant.D50; break;
            }
            double[] dXYZ = new double[3];
            double[] dWhite = new double[3];
            CieTables.ReflToXYZ(dGrid, eIlluminant, b10Degree, dXYZ, dWhite);
            return CieTables.XYZToLab(dXYZ, dWhite);
        }
    }
}
