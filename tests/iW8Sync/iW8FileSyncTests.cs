/*
 * Checks that MovePictures sorts the files it finds under BOLibrary.MediaPath into subfolders. The
 * test fills a fresh temporary folder with five small files, points the static media path at it,
 * and polls for the expected moved paths.
 */
using System;
using System.IO;
using System.Threading;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.iW8Sync;
using Xunit;

namespace Tests.iW8Sync
{
    /// <summary>iW8 file sync.</summary>
    public class iW8FileSyncTests
    {
        // Downloaded pictures are sorted into subfolders named from their file names, where
        // SyncFiles(Order) looks for them later.
        [Fact]
        public void MovePictures_SortsMediaFilesIntoTheirFolders()
        {
            string media = Path.Combine(Path.GetTempPath(), "iW8Media_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(media);
            try
            {
                foreach (string name in new[] { "Scale 1 - 240115123000.jpg", "DL0115201799.bmp", "FP123456x.jpg", "SIG654321.jpg", "FP999999.JPG" })
                    File.WriteAllText(Path.Combine(media, name), "x");
                // MediaPath is static and shared, so finally resets it once the test ends.
                BOLibrary.MediaPath = media;

                new iW8FileSync().MovePictures();

                // Folder names the test expects for each file; FP999999.JPG has no entry here.
                string[] expected =
                {
                    Path.Combine(media, "240115", "Scale 1 - 240115123000.jpg"),
                    Path.Combine(media, "201701", "DL0115201799.bmp"),
                    Path.Combine(media, "123456", "FP123456x.jpg"),
                    Path.Combine(media, "654321", "SIG654321.jpg")
                };
                // Polls for up to ten seconds because the moves may finish after MovePictures
                // returns, and stops early once all four exist.
                for (DateTime until = DateTime.Now.AddSeconds(10); DateTime.Now < until && !Array.TrueForAll(expected, File.Exists); )
                    Thread.Sleep(50);
                // Each failure names the missing path.
                Assert.All(expected, f => Assert.True(File.Exists(f), f));
                // The extension test is case-sensitive: an upper-case .JPG stays where it is.
                Assert.True(File.Exists(Path.Combine(media, "FP999999.JPG")));
            }
            finally
            {
                BOLibrary.MediaPath = string.Empty;
                try { Directory.Delete(media, true); } catch (IOException) { }
            }
        }
    }
}
