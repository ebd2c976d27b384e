/*
 * Builds the byte layout of a pack archive in memory. Entries are kept in the order they are
 * added; each is deflated into one data block while a fixed-size metadata record is written for
 * it. The title and the metadata are then deflated as well. The output is a magic number, a
 * version byte and a 16-byte header masked byte by byte with its index, followed by the title, the
 * metadata and the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Tests
{
	/// <summary>
	/// Writes a pack archive in the format that PackArchive.ReadFrom reads.
	/// </summary>
	class PackWriter
	{
		private readonly List<Tuple<string, uint, byte[]>> m_Entries = new List<Tuple<string, uint, byte[]>>();

		public string Title = "";
		// Added to every entry's position, to place an entry past the data.
		public uint PositionShift;

		public PackWriter Add(string name, uint id, string text)
		{
			m_Entries.Add(Tuple.Create(name, id, Encoding.UTF8.GetBytes(text)));
			return this;
		}

		public byte[] ToArray()
		{
			var meta = new MemoryStream();
			var data = new MemoryStream();
			var mw = new BinaryWriter(meta);
			foreach (var entry in m_Entries)
			{
				byte[] compressed = Deflate(entry.Item3);
				byte[] name = new byte[256];
				// The name fills a 256-byte zero-padded field, so each record is 256 + 7 × 4 = 284
				// bytes.
				Encoding.UTF8.GetBytes(entry.Item1, 0, entry.Item1.Length, name, 0);
				mw.Write(name);
				mw.Write(entry.Item2);
				mw.Write(0u);
				mw.Write(0u);
				mw.Write((uint)entry.Item3.Length);
				// The position is the entry's offset within the data block, taken before the entry
				// is appended, plus PositionShift.
				mw.Write((uint)data.Length + PositionShift);
				mw.Write((uint)compressed.Length);
				mw.Write(System.IO.Hashing.Crc32.HashToUInt32(compressed));
				data.Write(compressed, 0, compressed.Length);
			}
			byte[] comment = Deflate(Encoding.UTF8.GetBytes(Title));
			byte[] compressedMetaData = Deflate(meta.ToArray());

			var output = new MemoryStream();
			var w = new BinaryWriter(output);
			w.Write(0x4B41504Du);
			w.Write((byte)1);
			var header = new MemoryStream();
			var hw = new BinaryWriter(header);
			hw.Write(System.IO.Hashing.Crc32.HashToUInt32(compressedMetaData));
			hw.Write((uint)compressedMetaData.Length);
			hw.Write((uint)comment.Length);
			hw.Write((uint)m_Entries.Count);
			byte[] headerBytes = header.ToArray();
			for (int i = 0; i < headerBytes.Length; i++)
				w.Write((byte)(headerBytes[i] ^ i));
			w.Write(comment);
			w.Write(compressedMetaData);
			w.Write(data.ToArray());
			return output.ToArray();
		}

		private static byte[] Deflate(byte[] bytes)
		{
			var ms = new MemoryStream();
			using (var ds = new DeflateStream(ms, CompressionMode.Compress))
				ds.Write(bytes, 0, bytes.Length);
			return ms.ToArray();
		}
	}
}
