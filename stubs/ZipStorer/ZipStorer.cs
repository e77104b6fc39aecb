// Stand-in for ZipStorer, a third-party single-file zip class that no registry serves: only the
// members GalraBex calls. Unlike ZipArchive of .NET Framework it writes and reads the archive
// comment, which tells a multi-template archive.
using System.Collections.Generic;
using System.Text;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression : ushort { Store = 0, Deflate = 8 }

        public struct ZipFileEntry
        {
            public Compression Method;
            public string FilenameInZip;
            public uint FileSize;
            public uint CompressedSize;
            public uint HeaderOffset;
            public uint Crc32;
            public string Comment;
            /// <summary>Modification time in DOS form: date in the high word, time in the low.</summary>
            internal uint DosTime;
        }

        Stream stream;
        bool ownsStream;
        bool writing;
        string comment = "";
        readonly List<ZipFileEntry> files = new List<ZipFileEntry>();

        public static ZipStorer Create(string path, string comment)
        {
            return new ZipStorer { stream = new FileStream(path, FileMode.Create, FileAccess.ReadWrite), ownsStream = true, writing = true, comment = comment ?? "" };
        }

        public static ZipStorer Open(string path, FileAccess access)
        {
            var z = Open(new FileStream(path, FileMode.Open, access == FileAccess.Read ? FileAccess.Read : FileAccess.ReadWrite), access);
            z.ownsStream = true;
            return z;
        }

        public static ZipStorer Open(Stream stream, FileAccess access)
        {
            // Open never sets writing, so this stub writes no central directory on Dispose for an
            // archive opened with ReadWrite. ZipStorer, by contrast, writes the directory on close
            // whenever the access is not Read.
            var z = new ZipStorer { stream = stream };
            z.ReadDirectory();
            return z;
        }

        static readonly uint[] crcTable = MakeCrcTable();

        static uint[] MakeCrcTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        static uint Crc(byte[] data)
        {
            uint c = 0xFFFFFFFF;
            foreach (byte b in data)
                c = crcTable[(c ^ b) & 0xFF] ^ (c >> 8);
            return c ^ 0xFFFFFFFF;
        }

        /// <summary>Adds a file's contents under nameInZip.</summary>
        public void AddFile(Compression method, string sourcePath, string nameInZip, string fileComment)
        {
            byte[] data = File.ReadAllBytes(sourcePath);
            byte[] packed = data;
            if (method == Compression.Deflate)
            {
                var ms = new MemoryStream();
                using (var ds = new DeflateStream(ms, CompressionMode.Compress, true))
                    ds.Write(data, 0, data.Length);
                packed = ms.ToArray();
            }
            var e = new ZipFileEntry
            {
                Method = method,
                FilenameInZip = nameInZip.Replace('\\', '/'),
                FileSize = (uint)data.Length,
                CompressedSize = (uint)packed.Length,
                HeaderOffset = (uint)stream.Position,
                Crc32 = Crc(data),
                Comment = fileComment ?? "",
                DosTime = DosTime(File.GetLastWriteTime(sourcePath)),
            };
            byte[] name = Encoding.UTF8.GetBytes(e.FilenameInZip);
            var w = new BinaryWriter(stream, Encoding.UTF8, true);
            w.Write(0x04034b50u);
            WriteCommon(w, e, name.Length);
            w.Write((ushort)0);
            w.Write(name);
            w.Write(packed);
            w.Flush();
            files.Add(e);
        }

        static uint DosTime(DateTime t)
        {
            uint date = (uint)(((t.Year - 1980) << 9) | (t.Month << 5) | t.Day);
            uint time = (uint)((t.Hour << 11) | (t.Minute << 5) | (t.Second / 2));
            return date << 16 | time;
        }

        static void WriteCommon(BinaryWriter w, ZipFileEntry e, int nameLength)
        {
            w.Write((ushort)20);
            w.Write((ushort)0x0800);
            w.Write((ushort)e.Method);
            w.Write(e.DosTime);
            w.Write(e.Crc32);
            w.Write(e.CompressedSize);
            w.Write(e.FileSize);
            w.Write((ushort)nameLength);
        }

        void WriteDirectory()
        {
            var w = new BinaryWriter(stream, Encoding.UTF8, true);
            long start = stream.Position;
            foreach (var e in files)
            {
                byte[] name = Encoding.UTF8.GetBytes(e.FilenameInZip);
                byte[] fc = Encoding.UTF8.GetBytes(e.Comment);
                w.Write(0x02014b50u);
                w.Write((ushort)20);
                WriteCommon(w, e, name.Length);
                w.Write((ushort)0);
                w.Write((ushort)fc.Length);
                w.Write((ushort)0);
                w.Write((ushort)0);
                w.Write(0u);
                w.Write(e.HeaderOffset);
                w.Write(name);
                w.Write(fc);
            }
            long size = stream.Position - start;
            byte[] c = Encoding.UTF8.GetBytes(comment);
            w.Write(0x06054b50u);
            w.Write((ushort)0);
            w.Write((ushort)0);
            w.Write((ushort)files.Count);
            w.Write((ushort)files.Count);
            w.Write((uint)size);
            w.Write((uint)start);
            w.Write((ushort)c.Length);
            w.Write(c);
            w.Flush();
        }

        void ReadDirectory()
        {
            // The end record sits at the end, before a comment of up to 65535 bytes.
            var r = new BinaryReader(stream, Encoding.UTF8, true);
            long end = -1;
            for (long pos = stream.Length - 22; pos >= Math.Max(0, stream.Length - 22 - 65535); pos--)
            {
                stream.Position = pos;
                if (r.ReadUInt32() == 0x06054b50u)
                {
                    end = pos;
                    break;
                }
            }
            if (end < 0)
                throw new InvalidDataException("Not a zip file.");
            stream.Position = end + 10;
            int count = r.ReadUInt16();
            r.ReadUInt32();
            uint dirStart = r.ReadUInt32();
            int commentLength = r.ReadUInt16();
            comment = Encoding.UTF8.GetString(r.ReadBytes(commentLength));
            stream.Position = dirStart;
            for (int i = 0; i < count; i++)
            {
                if (r.ReadUInt32() != 0x02014b50u)
                    throw new InvalidDataException("Bad zip directory.");
                r.ReadUInt16(); r.ReadUInt16();
                ushort flags = r.ReadUInt16();
                var e = new ZipFileEntry { Method = (Compression)r.ReadUInt16() };
                r.ReadUInt32();
                e.Crc32 = r.ReadUInt32();
                e.CompressedSize = r.ReadUInt32();
                e.FileSize = r.ReadUInt32();
                int nl = r.ReadUInt16(), el = r.ReadUInt16(), cl = r.ReadUInt16();
                r.ReadBytes(8);
                e.HeaderOffset = r.ReadUInt32();
                Encoding enc = (flags & 0x0800) != 0 ? Encoding.UTF8 : Encoding.GetEncoding(437);
                e.FilenameInZip = enc.GetString(r.ReadBytes(nl));
                r.ReadBytes(el);
                e.Comment = enc.GetString(r.ReadBytes(cl));
                files.Add(e);
            }
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            return new List<ZipFileEntry>(files);
        }

        /// <summary>Writes the entry's contents to a file.</summary>
        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            var r = new BinaryReader(stream, Encoding.UTF8, true);
            stream.Position = entry.HeaderOffset + 26;
            int nl = r.ReadUInt16(), el = r.ReadUInt16();
            stream.Position = entry.HeaderOffset + 30 + nl + el;
            byte[] packed = r.ReadBytes((int)entry.CompressedSize);
            byte[] data = packed;
            if (entry.Method == Compression.Deflate)
            {
                var ms = new MemoryStream();
                using (var ds = new DeflateStream(new MemoryStream(packed), CompressionMode.Decompress))
                    ds.CopyTo(ms);
                data = ms.ToArray();
            }
            else if (entry.Method != Compression.Store)
            {
                return false;
            }
            string dir = Path.GetDirectoryName(filename);
            if (dir.Length > 0)
                Directory.CreateDirectory(dir);
            // This stub neither reads the entry's modification time nor sets it on the file.
            // ZipStorer sets the extracted file's creation and last-write times from the entry.
            File.WriteAllBytes(filename, data);
            return true;
        }

        public void Dispose()
        {
            if (stream == null)
                return;
            if (writing)
                WriteDirectory();
            if (ownsStream)
                stream.Dispose();
            stream = null;
        }
    }
}
