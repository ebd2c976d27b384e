using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Text;
using App.Text;

namespace App.Archives {
    /// <summary>
    /// A class for reading pack archive files
    /// </summary>
    class PackArchive {
        private const UInt32 MagicNumber = 0x4B41504D; // 'MPAK'
        private const int MetaDataBlockSize = 284; // The fixed size for Meta Data

        private static readonly Encoding Encoding = Encoding.UTF8;

        /// <summary>
        /// The text stored in the archive header
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// All entries, sorted by name
        /// </summary>
        public PackEntry[] Entries { get { return resources.ToArray(); } }

        private readonly List<PackEntry> resources = new List<PackEntry>();

        private PackArchive() { }

        public static PackArchive Open(string fileName) {
            PackArchive archive = new PackArchive();
            archive.LoadFile( fileName );
            return archive;
        }

        /// <summary>
        /// Read the stream from the filename
        /// </summary>
        /// <param name="fileName"></param>
        public void LoadFile(string fileName) {
            try {
                // Clear previous raw resources
                resources.Clear();

                // Make sure it exists
                if ( File.Exists( fileName ) == false ) {
                    throw new FileNotFoundException( TextTable.TextEntry147(), fileName );
                }

                // open the file
                using ( FileStream fileStream = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read ) ) {
                    // and let stream interface do the rest
                    ReadFrom( fileStream );
                }
            }
            catch ( Exception exception ) {
                throw new IOException( TextTable.TextEntry148() + fileName, exception );
            }
        }

        /// <summary>
        /// Read the title and all entries from a stream and decompress every entry.
        /// </summary>
        /// <param name="stream"></param>
        public void ReadFrom(Stream stream) {
            BinaryReader reader = new BinaryReader( stream );

            // check magic filetype header
            if ( reader.ReadUInt32() != MagicNumber ) {
                throw new IOException( TextTable.TextEntry149() );
            }

            // skip version byte
            reader.ReadByte();

            // read header, each byte masked with its index
            byte[] header = new byte[ 16 ];
            for ( int i = 0; i < header.Length; i++ ) {
                header[ i ] = ( byte )( reader.ReadByte() ^ i );
            }

            UInt32 metaDataCrc = header[ 0 ] + ( ( UInt32 )header[ 1 ] << 8 ) + ( ( UInt32 )header[ 2 ] << 16 ) + ( ( UInt32 )header[ 3 ] << 24 );
            UInt32 metaDataLength = header[ 4 ] + ( ( UInt32 )header[ 5 ] << 8 ) + ( ( UInt32 )header[ 6 ] << 16 ) + ( ( UInt32 )header[ 7 ] << 24 );
            UInt32 commentLength = header[ 8 ] + ( ( UInt32 )header[ 9 ] << 8 ) + ( ( UInt32 )header[ 10 ] << 16 ) + ( ( UInt32 )header[ 11 ] << 24 );
            UInt32 numResources = header[ 12 ] + ( ( UInt32 )header[ 13 ] << 8 ) + ( ( UInt32 )header[ 14 ] << 16 ) + ( ( UInt32 )header[ 15 ] << 24 );

            // the declared lengths must fit in what is left of the stream
            long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
            if ( commentLength > remaining || metaDataLength > remaining - commentLength ) {
                throw new IOException( TextTable.TextEntry149() );
            }

            // read comment information
            byte[] compressedComment = reader.ReadBytes( ( int )commentLength );

            // decompress raw data
            byte[] decompressedComment = Decompress( compressedComment );

            // save comment
            Title = Encoding.GetString( decompressedComment, 0, decompressedComment.Length );


            // read raw metadata/resources
            byte[] compressedMetaData = reader.ReadBytes( ( int )metaDataLength );
            // Now we read all the compress assets from buffer, which should be the rest of the file
            byte[] buf = reader.ReadBytes( ( int )( reader.BaseStream.Length - reader.BaseStream.Position ) );

            // check CRC values
            if ( Crc32.HashToUInt32( compressedMetaData ) != metaDataCrc ) {
                throw new IOException( TextTable.TextEntry150() );
            }

            // decompress resources/metadata
            byte[] metaData = Decompress( compressedMetaData );

            if ( ( ulong )numResources * MetaDataBlockSize > ( ulong )metaData.Length ) {
                throw new IOException( TextTable.TextEntry150() );
            }

            // Parse the fixed-size meta data blocks
            for ( int i = 0; i < numResources; i++ ) {
                MemoryStream ms = new MemoryStream( metaData, i * MetaDataBlockSize, MetaDataBlockSize );
                BinaryReader br = new BinaryReader( ms );

                string name = GetString( br.ReadBytes( 256 ) );

                uint id = br.ReadUInt32();
                br.ReadUInt32();
                br.ReadUInt32();

                uint uncompressedLength = br.ReadUInt32();
                uint position = br.ReadUInt32();
                uint compressedLength = br.ReadUInt32();
                uint entryCrc = br.ReadUInt32();

                if ( ( ulong )position + compressedLength > ( ulong )buf.Length ) {
                    throw new IOException( TextTable.TextEntry151() + name );
                }

                byte[] compressedBuffer = new byte[ compressedLength ];
                Array.Copy( buf, position, compressedBuffer, 0, compressedLength );

                // check the entry's CRC
                if ( Crc32.HashToUInt32( compressedBuffer ) != entryCrc ) {
                    throw new IOException( TextTable.TextEntry151() + name );
                }

                // create entry
                resources.Add( new PackEntry( name, id, Decompress( compressedBuffer, uncompressedLength ) ) );

                // clean out stream
                br.Close();
                ms.Dispose();
            }

            // Sort entries
            Sort();
        }

        public PackEntry FindEntry(string fileName) {
            foreach ( PackEntry resource in resources ) {
                if ( resource.Name.ToLower().Equals( fileName.ToLower() ) ) return resource;
            }

            return null;
        }

        /// <summary>
        /// Sort list by file name
        /// </summary>

        private void Sort() {
            resources.Sort( new NameComparer() );
        }

        /// <summary>
        /// Decompress a byte[] into a byte[] buffer. Assumes destination size is known.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destinationSize"></param>
        /// <returns></returns>
        private static byte[] Decompress(byte[] source, uint destinationSize) {
            byte[] destination = new byte[ destinationSize ];

            using ( DeflateStream ds = new DeflateStream( new MemoryStream( source, false  ), CompressionMode.Decompress ) ) {
                int left = destination.Length;
                while ( left > 0 ) {
                    // read, update position, remaining members
                    int read = ds.Read( destination, destination.Length - left, left );
                    if ( read <= 0 ) break;
                    left -= read;
                }
            }

            return destination;
        }

        /// <summary>
        /// Decompress a byte[] into a byte[]
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private static byte[] Decompress(byte[] source) {
            List<byte> list = new List<byte>();

            byte[] destination = new byte[ 2048 ]; // wasted intial alloc

            using ( DeflateStream ds = new DeflateStream( new MemoryStream( source, false ), CompressionMode.Decompress ) ) {
                int read;

                do {
                    read = ds.Read( destination, 0, destination.Length ); // read chunks

                    byte[] dest = destination; // by default get entire temp buffer

                    if ( read != destination.Length ) { // if we didn't read entire buffer, reallocate buffer
                        dest = new byte[ read ];

                        Array.Copy( destination, dest, read );
                    }

                    list.AddRange( dest );
                }
                while ( read > 0 );
            }

            return list.ToArray();
        }

        /// <summary>
        /// Convert a byte[] to a string
        /// </summary>
        /// <param name="rawString"></param>
        /// <returns></returns>
       
        private static string GetString(byte[] rawString) {
            for ( int i = 0; i < rawString.Length; i++ ) {
                if ( rawString[ i ] == 0 ) {
                    return Encoding.GetString( rawString, 0, i );
                }
            }

            return Encoding.GetString( rawString );
        }

        /// <summary>
        /// Sort delegate class
        /// </summary>
        private class NameComparer : IComparer<PackEntry> {
            public int Compare(PackEntry x, PackEntry y) {
                return x.Name.CompareTo( y.Name );
            }
        }
    }

}
