/*
 * Carries the outcome of a processing run: a success flag, an error text and the paths of the
 * resulting split files. The list constructor records a plain success and the string constructor a
 * plain failure. The XML constructor reads the outcome from an "output" element and also stores
 * the template and layout names.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using Vintasoft.Barcode;
using Vintasoft.Imaging;

namespace GalraBex 
{
    /// <summary>
    /// Production result data
    /// </summary>
    public class ProcessingResults
    {
        /// <summary>
        /// Was result processing succefully
        /// </summary>
        public bool Success { get; private set; } = false;
        /// <summary>
        /// Error
        /// </summary>
        public string Error { get; private set; } = "";

        /// <summary>
        /// Resulting files
        /// </summary>
        public string[] Splits { get; private set; } = null;

        /// <summary>
        /// Set only by the XML constructor; the other two constructors leave both empty.
        /// </summary>
        public string Template { get; private set; } = "";
        public string Layout { get; private set; } = "";

        /// <summary>
        /// Constructor for succesfully processed result
        /// </summary>
        /// <param name="processed">List of processed files</param>
        internal ProcessingResults(List<string> processed)
        {
            List<string> splits = new List<string>();
            foreach (string i in processed)
            {
                splits.Add(i);
            }
                                     
            // Copied into a new array, so later changes to the caller's list do not reach Splits.
            Splits = splits.ToArray();
            Success = true;
        }

        /// <summary>
        /// Constructor for error processing result
        /// </summary>        
        internal ProcessingResults(string error)
        {
            // Splits stays null here, unlike the XML constructor, which always assigns an array.
            Error = error;            
            Success = false;
        }
        internal ProcessingResults(XmlDocument xd, List<string> processed, string template, string layout)
        {
            List<string> splits = new List<string>();

            XmlElement xe = xd.DocumentElement["output"];
            if (xe != null)
            {
                XmlElement xe2 = xe["error"];
                if (xe2 == null)
                {
                    // Success
                    Success = true;
                    // The "files" element is only tested for presence; the paths come from
                    // processed, and without it a successful result has an empty Splits.
                    XmlElement xe3 = xe["files"];
                    if (xe3 != null)
                    {
                        foreach (string d in processed)
                        {
                            splits.Add(d);
                        }
                    }
                }
                else
                {
                    // Error occured during processing
                    Success = false;
                    if (xe2 != null)
                    {
                        // The error element is expected to carry an error-description attribute.
                        Error = xe2.Attributes["error-description"].Value;
                    }
                    else
                    {
                        Error = "Unknown error";
                    }
                }
            }
            else
            {
                // A document without an "output" element counts as a failure.
                Success = false;
                Error = "Unknown error";
            }

            Splits = splits.ToArray();
            Template = template;
            Layout = layout;
        }
    }
}
