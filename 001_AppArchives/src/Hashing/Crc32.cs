using System;

namespace Hashing {
    /// <summary>
    /// The standard CRC-32 that pack archives check their blocks with
    /// </summary>
    static class Crc32 {
        public static UInt32 Compute(byte[] data) {
            return System.IO.Hashing.Crc32.HashToUInt32( data );
        }
    }
}
