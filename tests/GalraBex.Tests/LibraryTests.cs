/*
 * Tests MdxSettings, MyXmlDocument and FilesComparer directly, without any form. The settings test
 * writes the real settings file in the shared folder, so it records the thread count first and, in
 * finally, clears the folders, restores the count and saves again. Each settings check saves
 * through one instance and loads through a new one, so values come from disk. FilesComparer is
 * checked by sorting three files whose name order and size order differ.
 */
using System.Collections.Generic;
using System.IO;
using GalraBex;
using Xunit;

namespace GalraBex.Tests
{
    /// <summary>
    /// Classes that no screen calls yet: the watched-folder settings and the file sorter.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void KeepsWatchedFoldersAndThreadsInTheSettingsFile()
        {
            SbcTemplate.GetTemplates(); // makes the shared folder, as the program's start does
            MdxSettings settings = new MdxSettings();
            settings.Load();
            // Recorded so that finally can put the user's thread count back.
            int threads = settings.Threads;
            string[] kept = settings.GetFolderNames();
            try
            {
                settings.ClearFolders();
                settings.AddFolder("/tmp/in-a", true);
                settings.AddFolder("/tmp/in-b", false);
                settings.Threads = 3;
                settings.Save();

                // A new instance loads from the file, so these values come from disk and not from
                // the first object.
                MdxSettings back = new MdxSettings();
                back.Load();
                Assert.Equal(3, back.Threads);
                Assert.Equal(2, back.FolderCount);
                Assert.True(back.IsFolderEnabled("/tmp/in-a"));
                Assert.False(back.IsFolderEnabled("/tmp/in-b"));

                // An entry without its enabled mark is skipped; the rest still load.
                string path = MdxSettings.GetMdxPath() + "\\Settings.xml";
                // Removing enabled="no" strips the mark from the in-b entry only, so the count
                // falls from 2 to 1.
                File.WriteAllText(path, File.ReadAllText(path).Replace("enabled=\"no\"", ""));
                back = new MdxSettings();
                back.Load();
                Assert.Equal(1, back.FolderCount);

                // An unreadable file, and its backup, is written anew.
                File.WriteAllText(path, "<splitbarcode");
                // An empty backup leaves no readable copy, so Save must write both files from the
                // in-memory settings.
                File.WriteAllText(path + ".back", "");
                settings.Save();
                back = new MdxSettings();
                back.Load();
                // The thread count of 3 that Save wrote over the broken file must load back.
                Assert.Equal(3, back.Threads);
            }
            finally
            {
                settings.ClearFolders();
                settings.Threads = threads;
                settings.Save();
            }
        }

        [Fact]
        public void TellsWhenAnXmlFileCannotBeWritten()
        {
            MyXmlDocument doc = new MyXmlDocument();
            doc.LoadXml("<a />");
            // ThrowsAny also accepts subclasses, so the DirectoryNotFoundException raised for the
            // missing folder passes.
            Assert.ThrowsAny<IOException>(() => doc.Save(Path.Combine(Temp.Folder(), "missing", "a.xml")));
        }

        [Fact]
        public void SortsFilesByNameOrSize()
        {
            string dir = Temp.Folder();
            string a = Path.Combine(dir, "a.pdf"), b = Path.Combine(dir, "B.pdf"), c = Path.Combine(dir, "c.pdf");
            // The sizes of 30, 10 and 20 bytes make length order differ from name order.
            File.WriteAllBytes(a, new byte[30]);
            File.WriteAllBytes(b, new byte[10]);
            File.WriteAllBytes(c, new byte[20]);
            List<string> files = new List<string> { c, a, b };

            files.Sort(new FilesComparer(FilesComparer.sortMode.name));
            // The test expects a, B, c, so uppercase B must not come ahead of lowercase a as it
            // would in an ordinal compare.
            Assert.Equal(new[] { a, b, c }, files);
            files.Sort(new FilesComparer(FilesComparer.sortMode.length));
            // Ascending by length: B at 10 bytes, c at 20, a at 30.
            Assert.Equal(new[] { b, c, a }, files);
            files.Sort(new FilesComparer(FilesComparer.sortMode.length | FilesComparer.sortMode.revert));
            // The sort modes combine as flags, and revert flips the length order to 30, 20, 10.
            Assert.Equal(new[] { a, c, b }, files);
        }
    }
}
