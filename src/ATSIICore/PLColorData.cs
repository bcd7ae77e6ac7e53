using System;
using System.Security.Cryptography;
using System.Text;

namespace ATSIICore
{
    /// <summary>
    /// Colour data of a PantoneLIVE colour as it is stored (csdPLColorData): a block of 384 encrypted bytes and the
    /// expiration of the PantoneLIVE licence of its palette. Decrypted, the block holds 48 little-endian doubles whose
    /// first 31 are the reflectances (percent) from 400 to 700 nm in 10 nm steps. PantoneLIVE's own encryption is the
    /// service's and is not known here: this class reads the block with a stand-in scheme (XOR with a key stream made
    /// of the SHA-256 hashes of the stream key followed by the number of the 32 byte block), so blocks it reads are
    /// blocks written the same way, not real PantoneLIVE data.
    /// </summary>
    [Serializable]
    public class PLColorData
    {
        /// <summary>
        /// 384 bytes are 48 doubles of 8 bytes, or 12 key stream blocks of 32 bytes; only the first
        /// 31 doubles (bytes 0 to 247) are read.
        /// </summary>
        private const int BLOCK_SIZE = 384;
        private const int BAND_COUNT = 31;
        private const string STREAM_KEY = "ATSIICore.PantoneLIVE.ColorData";

        private readonly byte[] _encrypted;
        private readonly DateTime? _expiration;
        /// <summary>
        /// Filled on the first read of ItxBands and kept, so it is serialized with the object once
        /// filled.
        /// </summary>
        private double[] _itxBands;

        public PLColorData(byte[] encrypted, DateTime? expiration)
        {
            if (encrypted == null)
            {
                throw new ArgumentNullException("encrypted");
            }
            if (encrypted.Length != BLOCK_SIZE)
            {
                throw new ArgumentException("PantoneLIVE colour data must be " + BLOCK_SIZE + " bytes.", "encrypted");
            }
            // Copied, so later changes to the caller's array cannot alter the stored block.
            _encrypted = (byte[])encrypted.Clone();
            _expiration = expiration;
        }

        /// <summary>
        /// The stored (encrypted) block.
        /// </summary>
        public byte[] Encrypted
        {
            get { return (byte[])_encrypted.Clone(); }
        }

        /// <summary>
        /// The 31 reflectances (percent, 400 to 700 nm) decrypted from the block.
        /// </summary>
        public double[] ItxBands
        {
            get
            {
                if (_itxBands == null)
                {
                    _itxBands = DecryptBands(_encrypted);
                }
                // A copy, so callers cannot alter the cached bands.
                return (double[])_itxBands.Clone();
            }
        }

        private static double[] DecryptBands(byte[] arrEncrypted)
        {
            byte[] arrPlain = new byte[arrEncrypted.Length];
            byte[] arrKey = Encoding.ASCII.GetBytes(STREAM_KEY);
            using (SHA256 sha = SHA256.Create())
            {
                // The seed is the ASCII key followed by a 4-byte block counter; only those last
                // four bytes change from block to block.
                byte[] arrSeed = new byte[arrKey.Length + 4];
                Array.Copy(arrKey, arrSeed, arrKey.Length);
                for (int iBlock = 0; iBlock * 32 < arrEncrypted.Length; iBlock++)
                {
                    // The counter is written little-endian on every platform, so the key stream
                    // does not depend on the machine; block 1 gives 01 00 00 00.
                    byte[] arrCounter = BitConverter.GetBytes(iBlock);
                    if (!BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(arrCounter);
                    }
                    Array.Copy(arrCounter, 0, arrSeed, arrKey.Length, 4);
                    byte[] arrStream = sha.ComputeHash(arrSeed);
                    // The second bound only matters for a short final block; with 384 bytes all 12
                    // blocks are full.
                    for (int i = 0; i < 32 && iBlock * 32 + i < arrEncrypted.Length; i++)
                    {
                        arrPlain[iBlock * 32 + i] = (byte)(arrEncrypted[iBlock * 32 + i] ^ arrStream[i]);
                    }
                }
            }
            double[] dBands = new double[BAND_COUNT];
            byte[] arrValue = new byte[8];
            for (int iBand = 0; iBand < BAND_COUNT; iBand++)
            {
                // Band n is bytes 8n to 8n+7 of the plain block.
                Array.Copy(arrPlain, iBand * 8, arrValue, 0, 8);
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(arrValue);
                }
                dBands[iBand] = BitConverter.ToDouble(arrValue, 0);
            }
            return dBands;
        }
    }
}
