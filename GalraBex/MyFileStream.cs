/*
 * Wraps a file stream so that reads and writes move data in chunks of at most 4096 bytes. Either
 * one can abort with an exception once a millisecond time limit has passed. One timeout value
 * backs both ReadTimeout and WriteTimeout, and the path is kept only for the error message.
 */
using System.IO;
using System;

namespace GalraBex
{
    public class MyFileStream : FileStream
    {
        /// <summary>
        /// Milliseconds; zero or less turns the time check off.
        /// </summary>
        private int timeout = 0;
        public override int ReadTimeout { get => timeout; set => timeout = value; }
        public override int WriteTimeout { get => timeout; set => timeout = value; }
        private string path = "";
        public MyFileStream (string path, FileMode mode) : base(path, mode) { this.path = path;  }
        public MyFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access) { this.path = path; }
        /// <summary>
        /// Reads in chunks of up to 4096 bytes; each chunk goes on where the last one ended, and
        /// the end of the file stops the loop.
        /// </summary>
        public override int Read(byte[] array, int offset, int count)
        {
            DateTime time = DateTime.Now;
            int rtn = 0;
            while (count > 0)
            {
                // Elapsed time counts from the start of the call and is checked before each chunk,
                // not during one.
                if (timeout > 0 && (DateTime.Now - time).TotalMilliseconds > timeout)
                    throw new Exception("Read timeout file \"" + path + "\"");
                int n = count;
                if (n > 4096) n = 4096;
                int read = base.Read(array, offset, n);
                if (read == 0) break;
                rtn += read;
                count -= read;
                offset += read;
            }
            return rtn;
        }
        public override void Write(byte[] array, int offset, int count)
        {
            DateTime time = DateTime.Now;
            while (count > 0)
            {
                if (timeout > 0 && (DateTime.Now - time).TotalMilliseconds > timeout)
                    throw new Exception("Write timeout file \"" + path + "\"");
                int n = count;
                if (n > 4096) n = 4096;
                base.Write(array, offset, n);
                // Advances by the requested chunk size, so 10000 bytes go out as 4096, 4096 and
                // 1808.
                count -= n;
                offset += n;
            }
        }
    }
}
