/*
 * Reads a comma-separated CBR log from a stream: one header line carrying the illuminant/observer
 * value, then per-patch lines that become CBRLogRecord objects. Either public getter first
 * triggers the header search, and because it shares the one StreamReader it consumes every line up
 * to and including the header, so patch lines before it are never returned. Each
 * GetNextCBRLogRecord call resumes where the previous one stopped and returns null at end of
 * stream.
 */
using System;
using System.IO;
using System.Globalization;

using AlraLio.ColorEnumerations;
using ColorStructs = AlraLio.ColorEnumerations.ColorStructs;

namespace ATSIICore.CBRLog
{
    public class CBRLogInputStream : IDisposable
    {
        /// <summary>
        /// Null only after the protected constructor, which is why Close checks it before closing.
        /// </summary>
        private StreamReader m_streamReader;
        /// <summary>
        /// Null until the header is found; EnsureLogHeaderRecordRead uses it as a read-once flag.
        /// </summary>
        private CBRLogHeaderRecord m_cbrLogHeaderRecord = null;

        public CBRLogInputStream(Stream ioStream)
        {
            m_streamReader = new StreamReader(ioStream);
        }

        protected CBRLogInputStream() { }

        public virtual void Close()
        {
            if (m_streamReader != null)
            {
                m_streamReader.Close();
            }
        }

        public virtual CBRLogHeaderRecord GetCBRLogHeaderRecord()
        {
            EnsureLogHeaderRecordRead();

            return m_cbrLogHeaderRecord;
        }

        public virtual CBRLogRecord GetNextCBRLogRecord()
        {
            EnsureLogHeaderRecordRead();

            string strLine = m_streamReader.ReadLine();
            string[] lineFields = null;

            while (strLine != null)
            {
                lineFields = strLine.Split(',');

                // Only lines that split into exactly 48 fields are records, and only fields 0 to
                // 12 are used; other lines, blank ones included, are skipped.
                if (lineFields.Length == 48)
                {
                    // Doubles are parsed with the invariant culture, while field 0 is parsed with
                    // no culture given. Fields 5 and 6 are integers where any nonzero value means
                    // true.
                    return new CBRLogRecord(
                        Convert.ToInt32(lineFields[0]),
                        Convert.ToDouble(lineFields[1], CultureInfo.InvariantCulture),
                        Convert.ToDouble(lineFields[2], CultureInfo.InvariantCulture),
                        Convert.ToDouble(lineFields[3], CultureInfo.InvariantCulture),
                        DeterminePatchType(lineFields[4]),
                        Convert.ToBoolean(Convert.ToInt32(lineFields[5])),
                        Convert.ToBoolean(Convert.ToInt32(lineFields[6])),
                        new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD(
                            Convert.ToDouble(lineFields[7], CultureInfo.InvariantCulture),
                            Convert.ToDouble(lineFields[8], CultureInfo.InvariantCulture),
                            Convert.ToDouble(lineFields[9], CultureInfo.InvariantCulture)),
                        new AlraLio.ColorEnumerations.ColorStructs.CIELCHCOORD(
                            Convert.ToDouble(lineFields[10], CultureInfo.InvariantCulture),
                            Convert.ToDouble(lineFields[11], CultureInfo.InvariantCulture),
                            Convert.ToDouble(lineFields[12], CultureInfo.InvariantCulture)));
                }

                strLine = m_streamReader.ReadLine();
            }

            return null;
        }

        private void EnsureLogHeaderRecordRead()
        {
            if (m_cbrLogHeaderRecord == null)
            {
                m_cbrLogHeaderRecord = ReadCBRLogHeaderRecord();
            }
        }

        private CBRLogHeaderRecord ReadCBRLogHeaderRecord()
        {
            string strLine = m_streamReader.ReadLine();

            while (strLine != null)
            {
                if (strLine.StartsWith("IlluminantObserver:"))
                {
                    // Skips the first 20 characters and drops the last one; e.g. a 23-character
                    // line yields the two characters at indexes 20 and 21, which are read as an
                    // integer and cast to EIllumObs. A non-number there throws.
                    return new CBRLogHeaderRecord((EIllumObs)Convert.ToInt32(strLine.Substring(20, strLine.Length - 20 - 1)));
                }

                strLine = m_streamReader.ReadLine();
            }

            // Thrown on the first getter call when the stream holds no header line.
            throw new ApplicationException("Could not read CBRLog header information");
        }

        private ColorBar.EPatchType DeterminePatchType(string strPatternRecPatchTypeString)
        {
            // Matches "PATCH_" plus each value's enum name for values 0 to 9, exactly and
            // case-sensitively; a string with no match gives MAX.
            for (int i = 0; i < 10; i++)
            {
                if (strPatternRecPatchTypeString.Equals("PATCH_" + (ColorBar.EPatchType)i))
                {
                    return (ColorBar.EPatchType)i;
                }
            }

            return ColorBar.EPatchType.MAX;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
