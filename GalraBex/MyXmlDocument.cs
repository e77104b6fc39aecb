using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace GalraBex
{
    #region XML
    /// <summary>
    /// XmlDocument with additional security
    /// </summary>
    public class MyXmlDocument : XmlDocument
    {
        /// <summary>
        /// Loads xml document, if problem loads from backup
        /// </summary>
        /// <param name="filePath">file path</param>
        public override void Load(string filePath)
        {
            // Create backup filename
            string bakfile = Path.Combine(Path.GetDirectoryName(filePath),
                                          Path.GetFileNameWithoutExtension(filePath) + Path.GetExtension(filePath) + ".back");

            // Check if file exists
            if (File.Exists(filePath))
            {
                // When the main file is corrupt, the backup is read; if that also fails, the
                // exception reaches the caller.
                try
                {
                    // Try to load
                    base.Load(filePath);
                }
                catch
                {
                    // if fail, use backup
                    base.Load(bakfile);
                }
            }
            // If not file check bakcup
            else if (File.Exists(bakfile))
            {
                // load backup
                base.Load(bakfile);
            }
            
        }
        /// <summary>
        /// Test XML in file loads or not
        /// </summary>
        /// <param name="filePath">file path of xml</param>
        /// <returns></returns>
        private bool TestLoad(string filePath)
        {
            try
            {
                base.Load(filePath);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Save file, first save new temporary file and then replace the original keeping a backup
        /// </summary>
        /// <param name="filePath">file path</param>
        public override void Save(string filePath)
        {
            // A failed temp write or replace leaves the existing file as it was and reaches the
            // caller.
            try
            {
                // Create temporary file name
                string tempfile = Path.Combine(Path.GetDirectoryName(filePath),
                                               Path.GetFileNameWithoutExtension(filePath) + Path.GetExtension(filePath) + ".tmp");
                string bakfile = Path.Combine(Path.GetDirectoryName(filePath),
                                              Path.GetFileNameWithoutExtension(filePath) + Path.GetExtension(filePath) + ".back");


                // save new tmp file
                base.Save(tempfile);

                // Check temp file is ok - not null
                if (TestLoad(tempfile))
                {

                    // File.Replace needs an existing destination, so on the first save the temp
                    // file is copied in place first.
                    if (!File.Exists(filePath))
                    {
                        File.Copy(tempfile, filePath, true);
                    }

                    //backup original file
                    File.Replace(tempfile, filePath, bakfile, true);

                }
            }
            catch
            {
                throw;
            }
        }

    }
    #endregion
}
