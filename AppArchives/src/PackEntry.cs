using System;

namespace App.Archives {
    /// <summary>
    /// Every property is set only in the constructor.
    /// </summary>
    class PackEntry {
        public PackEntry(string name, uint id, byte[] data) {
            Name = name;
            Id = id;
            // The array is stored by reference, so later changes by the caller show through Data
            // and Size.
            Data = data;
        }

        /// <summary>
        /// The filename, no leading '/' or '\'
        /// </summary>
        public string Name { get; private set; }

        public uint Id { get; private set; }

        /// <summary>
        /// The uncompressed length
        /// </summary>
        public UInt32 Size { get { return ( UInt32 )Data.Length; } }

        /// <summary>
        /// The decompressed resource
        /// </summary>
        public byte[] Data { get; private set; }
    }
}
