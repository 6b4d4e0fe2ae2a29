/*
 * Reinterprets an int's bits as a uint, and parses base-16 text into an int.
 */
using System;

namespace Bakalarka
{
    class MiscF
    {
        public uint Dec2Hex(int cislo)
        {
            return unchecked((uint)cislo);
        }
        public int Hex2Dec(string text)
        {
            return (int)Convert.ToUInt32(text, 16);
        }
    }
}
