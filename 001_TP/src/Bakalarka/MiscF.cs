using System;

namespace Bakalarka
{
    /// <summary>
    /// Converts between int and unsigned values, reading text as base 16.
    /// </summary>
    class MiscF
    {
        public uint Dec2Hex(int cislo)
        {
            uint hex = unchecked((uint)cislo);
            
            return hex;    
        }
        public int Hex2Dec(string text)
        {
            uint hex = Convert.ToUInt32(text, 16);
            return (int)hex;
        }
    }
}
