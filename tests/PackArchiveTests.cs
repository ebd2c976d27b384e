/*
 * Builds pack archives with PackWriter, writes them to a temporary file and opens them with
 * PackArchive.Open. The tests check the title, the sorted entries and their data, and that a
 * damaged header, checksum or position makes the open fail. Each failure is an IOException whose
 * message ends with the file path and whose inner exception carries the cause.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using App.Archives;
using Xunit;

namespace Tests
{
	public class PackArchiveTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own file, which
		/// Dispose deletes; File.Delete does not throw when a test has already removed the file.
		/// </summary>
		private readonly string m_File = Path.GetTempFileName();

		public void Dispose()
		{
			File.Delete(m_File);
		}

		private static PackWriter Sample()
		{
			return new PackWriter { Title = "Sample pack" }
				.Add("zeta.txt", 7, "last")
				.Add("Alpha.txt", 3, "first entry")
				.Add("beta.bin", 5, "bb");
		}

		private PackArchive Open(byte[] bytes)
		{
			File.WriteAllBytes(m_File, bytes);
			return PackArchive.Open(m_File);
		}

		// Every failure reaches the caller as an IOException naming the file, the cause inside.
		private Exception OpenFails(byte[] bytes)
		{
			var e = Assert.Throws<IOException>(() => Open(bytes));
			Assert.Equal("TextEntry148" + m_File, e.Message);
			return e.InnerException;
		}

		[Fact]
		public void ReadsTitleSortedEntriesAndData()
		{
			PackArchive archive = Open(Sample().ToArray());

			Assert.Equal("Sample pack", archive.Title);
			Assert.Equal(new[] { "Alpha.txt", "beta.bin", "zeta.txt" }, archive.Entries.Select(x => x.Name));
			Assert.Equal(new uint[] { 3, 5, 7 }, archive.Entries.Select(x => x.Id));
			// Lookup ignores case, so ALPHA.TXT and alpha.txt both find the entry stored as
			// Alpha.txt, and Size is the 11 uncompressed bytes of "first entry".
			Assert.Equal("first entry", Encoding.UTF8.GetString(archive.FindEntry("ALPHA.TXT").Data));
			Assert.Equal(11u, archive.FindEntry("alpha.txt").Size);
			Assert.Equal(2u, archive.FindEntry("beta.bin").Size);
			Assert.Equal("last", Encoding.UTF8.GetString(archive.FindEntry("zeta.txt").Data));
			Assert.Null(archive.FindEntry("missing.txt"));

			// a file that another reader holds open, sharing it for reading only
			using (new FileStream(m_File, FileMode.Open, FileAccess.Read, FileShare.Read))
				Assert.Equal("Sample pack", PackArchive.Open(m_File).Title);
		}

		[Fact]
		public void MissingFileIsNotFound()
		{
			File.Delete(m_File);
			var e = Assert.Throws<IOException>(() => PackArchive.Open(m_File));
			var inner = Assert.IsType<FileNotFoundException>(e.InnerException);
			Assert.Equal(m_File, inner.FileName);
		}

		[Fact]
		public void BadHeadersAreRefused()
		{
			byte[] bytes = Sample().ToArray();
			bytes[0] ^= 0xFF;
			Assert.Equal("TextEntry149", OpenFails(bytes).Message);

			// the metadata length (header bytes 4 to 7, each masked with its index) past the end
			bytes = Sample().ToArray();
			// The header starts after 4 magic bytes and 1 version byte, so byte 5 + 7 is the top
			// byte of the metadata length; 0x7F ^ 7 unmasks to 0x7F, which makes the length at
			// least 0x7F000000.
			bytes[5 + 7] = 0x7F ^ 7;
			Assert.Equal("TextEntry149", OpenFails(bytes).Message);

			// the comment length past the end
			bytes = Sample().ToArray();
			bytes[5 + 11] = 0x7F ^ 11;
			Assert.Equal("TextEntry149", OpenFails(bytes).Message);
		}

		[Fact]
		public void ChecksumMismatchesAreRefused()
		{
			byte[] bytes = Sample().ToArray();
			// Byte 5 is the first masked byte of the metadata checksum, so flipping one bit there
			// makes the checksum disagree with the metadata.
			bytes[5] ^= 0x01;
			Assert.Equal("TextEntry150", OpenFails(bytes).Message);

			// the last byte belongs to the last entry written, beta.bin
			bytes = Sample().ToArray();
			bytes[bytes.Length - 1] ^= 0x01;
			Assert.Equal("TextEntry151beta.bin", OpenFails(bytes).Message);
		}

		[Fact]
		public void EntryPastTheDataIsRefused()
		{
			var writer = new PackWriter().Add("far.txt", 1, "data");
			// The position of far.txt becomes 1000, while its compressed data is only a few bytes
			// long.
			writer.PositionShift = 1000;
			Assert.Equal("TextEntry151far.txt", OpenFails(writer.ToArray()).Message);
		}
	}
}
