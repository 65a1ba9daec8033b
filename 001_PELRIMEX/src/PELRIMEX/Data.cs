using System;
using System.Windows.Forms;

namespace PELRIMEX
{
    /// <summary>
    /// Provides static methods to encrypt data or strings.
    /// </summary>
    public static class Data
    {
        /// <summary>
        /// Encrypt a byte array.
        /// </summary>
        /// <param name="data">Byte array to encrypt.</param>
        /// <param name="pass">Passphrase to encrypt byte array with.</param>
        /// <returns>A byte array encrypted with a passphrase.</returns>
        public static byte[] Encrypt(byte[] data, byte[] pass)
        {
            // Changes data in place and returns the same array. Each byte gets the current pass
            // byte plus add, wrapping at 256. pass must not be empty when data is not.
            int dataLen = data.Length;
            int passLen = pass.Length;

            // add starts at passLen plus the sum of pass bytes and grows by passLen after every
            // full pass cycle. For pass {1,2}: add is 5, so the bytes get +6, +7, then +8, +9.
            int add = passLen;
            int passPointer = 0;
            for (int i = 0; i < passLen; i++)
                add += pass[i];

            for (int i = 0; i < dataLen; i++)
            {
                data[i] = (byte)(data[i] + (pass[passPointer] + add));

                passPointer++;

                if (passPointer == passLen)
                {
                    passPointer = 0;
                    add += passLen;
                }
            }

            return data;
        }
        
        /// <summary>
        /// Dencrypt a byte array.
        /// </summary>
        /// <param name="data">Byte array to dencrypt.</param>
        /// <param name="pass">Passphrase to dencrypt byte array with.</param>
        /// <returns>A byte array dencrypted with a passphrase.</returns>
        public static byte[] Decrypt(byte[] data, byte[] pass)
        {
            // Exact inverse of Encrypt when given the same pass. It also changes data in place and
            // returns the same array.
            int dataLen = data.Length;
            int passLen = pass.Length;

            int add = passLen;
            int passPointer = 0;
            for (int i = 0; i < passLen; i++)
                add += pass[i];

            for (int i = 0; i < dataLen; i++)
            {
                data[i] = (byte)(data[i] - (pass[passPointer] + add));

                passPointer++;

                if (passPointer == passLen)
                {
                    passPointer = 0;
                    add += passLen;
                }
            }
            return data;
        }
    }
}
