/*
 * Prints an archive's title, then one tab-separated line per entry giving name, id and size; the
 * exit code is 2 for a wrong argument count, 1 for an IOException, 0 on success.
 */
using System;
using System.IO;
using App.Archives;

namespace ListPack {
    /// <summary>
    /// Lists the title and the entries of a pack archive: ListPack.exe &lt;archive&gt;
    /// </summary>
    static class Program {
        static int Main(string[] args) {
            if ( args.Length != 1 ) {
                Console.Error.WriteLine( "usage: ListPack.exe <archive>" );
                return 2;
            }

            // Only an IOException from opening or listing becomes exit code 1; other exception
            // types pass through uncaught.
            try {
                PackArchive archive = PackArchive.Open( args[ 0 ] );
                Console.WriteLine( archive.Title );
                foreach ( PackEntry entry in archive.Entries ) {
                    Console.WriteLine( "{0}\t{1}\t{2}", entry.Name, entry.Id, entry.Size );
                }
                return 0;
            }
            catch ( IOException exception ) {
                Console.Error.WriteLine( exception.Message );
                return 1;
            }
        }
    }
}
