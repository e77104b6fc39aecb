/*
 * Turns one scanned PDF into named output documents and data files, driven by barcode templates.
 * ProcessFile loads the requested template/layout pairs and opens the document with the imaging
 * engine. It reads barcode areas on each page into the runner, takes the first template whose
 * conditions yield an output folder, marks deleted and blank pages and cuts the document into
 * parts. Each part goes back into ProcessFile with its precomputed barcode data; that inner pass
 * fills the name placeholders, saves and stamps the PDF, writes XML, XLSX or CSV data and moves or
 * joins the result into its target. The helpers fill or strip %...% placeholders, check paths and
 * widen file access, and the static fields, shared by every call and thread, serialize data-file
 * writes and joins on one target and drive the demo-text cycle.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Vintasoft.Barcode;
using Vintasoft.Imaging.Pdf.Tree;
using Aspose.Cells;
using GalraBex.Properties;
using System.Linq;
using System;

namespace GalraBex
{
	public class SbcHelper
	{
		/// <summary>
		/// Held while the spreadsheet and CSV data files are built and written, so concurrent
		/// ProcessFile calls that append to the same data file do not interleave their rows.
		/// </summary>
		private static object LockObject = new object();

		/// <summary>
		/// Lower-cased paths of target PDFs that a thread is joining pages into right now; another
		/// thread aiming at the same path polls until the entry is removed.
		/// </summary>
		private static HashSet<string> lockedFiles = new HashSet<string>();

		/// <summary>
		/// Shared call counter for GetRandom, cycling through 0..13; it is read and written without
		/// a lock.
		/// </summary>
		private static int random = 0;

		/// <summary>
		/// Returns the text between the last '(' and the last ')' when the '(' is not the first
		/// character and comes before the ')'; otherwise the input is returned unchanged. Example:
		/// "Total (45)" gives "45", while "(45)" stays as it is because open is 0.
		/// </summary>
		public static string TrimPerc(string text)
		{
			int open = text.LastIndexOf('(');
			int close = text.LastIndexOf(')');
			if (0 < open && open < close)
			{
				text = text.Substring(open + 1, close - open - 1);
			}
			return text;
		}

		/// <summary>
		/// Strips every %area-...% marker, matched case-insensitively, that the field replacement
		/// left unresolved. Example: "Inv_%AREA-Number%_x" becomes "Inv__x". An opening marker with
		/// no closing '%' ends the loop and stays in the text, which keeps the loop from spinning
		/// on it.
		/// </summary>
		private static string TrimUnsolvedFields(string s)
		{
			int index = -1;
			string marker = "%area-";
			while ((index = s.ToLower().IndexOf(marker)) >= 0)
			{
				// Searching from index + 1 skips the marker's own opening '%' and finds the one
				// that closes it.
				int end = s.IndexOf('%', index + 1);
				if (end > index)
				{
					s = s.Substring(0, index) + s.Substring(end + 1);
				}
				else
				{
					break;
				}
			}
			return s;
		}

		/// <summary>
		/// Keeps the even-numbered pieces of a '%' split, so every %...% pair is dropped along with
		/// its contents. Example: "A%X%B" splits into A, X, B and returns "AB"; a lone '%' as in
		/// "A%B" drops everything after it and returns "A".
		/// </summary>
		private static string TrimPercs(string val)
		{
			string[] parts = val.Split('%');
			string text = "";
			for (int i = 0; i < parts.Length; i += 2)
			{
				text += parts[i];
			}
			return text;
		}

		/// <summary>
		/// Joins the message and stack trace of the exception and each inner exception, with line
		/// breaks turned into spaces so the whole chain fits on one line or in one XML attribute.
		/// </summary>
		private static string GetMessage(Exception ex)
		{
			string text = "";
			while (ex != null)
			{
				text = text + ex.Message + " " + ex.StackTrace.Replace('\n', ' ').Replace('\r', ' ') + " ";
				ex = ex.InnerException;
			}
			return text;
		}

		/// <summary>
		/// Wraps Path.GetDirectoryName; on failure it shows the message, the path and the caller's
		/// tag number (10 and 16 are passed here) and returns an empty string.
		/// </summary>
		private static string GetDirectoryName(string path, int where)
		{
			string result = "";
			try
			{
				result = Path.GetDirectoryName(path);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + " \"" + path + "\" " + where);
			}
			return result;
		}

		/// <summary>
		/// Marks the runner's XML output as processed="no" and adds an error element with file,
		/// template, layout and description. When XmlPath is set, it saves the XML there and widens
		/// its access. The error text is returned so that callers can put it straight into
		/// result[0].
		/// </summary>
		private static string HandleError(SbcRunner sbcRunner, int errCode, DateTime start, string template, string layout, string file, string error)
		{
			XmlElement outputElement = sbcRunner.GetElement("output", null, false);
			sbcRunner.SetAttribute(outputElement, "processed", "no");
			XmlElement errorElement = sbcRunner.GetElement("error", outputElement, false);
			sbcRunner.SetAttribute(errorElement, "file", file);
			sbcRunner.SetAttribute(errorElement, "template", template);
			sbcRunner.SetAttribute(errorElement, "layout", layout);
			sbcRunner.SetAttribute(errorElement, "error-description", error);
			if (sbcRunner.XmlPath.Length > 0)
			{
				sbcRunner.XmlDoc.Save(sbcRunner.XmlPath);
				AllowFileEveryone(sbcRunner.XmlPath);
			}
			return error;
		}

		/// <summary>
		/// DES-encrypts the UTF-8 text with a key built from the first eight characters of the key
		/// string and a fixed IV, and returns Base64. Decrypt must use the same key and IV for a
		/// round trip. Any exception gives an empty string.
		/// </summary>
		public static string Crypt(string strText)
		{
			string key = "KEY-PLACEHOLDER";
			byte[] keyBytes = new byte[20];
			byte[] rgbIV = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
			string result;
			try
			{
				// DES takes an 8-byte key, which is why only the first eight characters feed it;
				// the 20-byte array set above is replaced here.
				keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				byte[] bytes = Encoding.UTF8.GetBytes(strText);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(keyBytes, rgbIV), CryptoStreamMode.Write);
				cryptoStream.Write(bytes, 0, bytes.Length);
				cryptoStream.FlushFinalBlock();
				result = Convert.ToBase64String(memoryStream.ToArray());
			}
			catch
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Reverses Crypt: Base64 to bytes, DES-decrypt with the same key and IV, then UTF-8. Text
		/// that is not valid Base64 or has bad padding gives an empty string, not an exception.
		/// </summary>
		public static string Decrypt(string strText)
		{
			string key = "KEY-PLACEHOLDER";
			byte[] keyBytes = new byte[20];
			byte[] rgbIV = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };
			string result;
			try
			{
				keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				byte[] data = Convert.FromBase64String(strText);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(keyBytes, rgbIV), CryptoStreamMode.Write);
				cryptoStream.Write(data, 0, data.Length);
				cryptoStream.FlushFinalBlock();
				Encoding encoding = Encoding.UTF8;
				result = encoding.GetString(memoryStream.ToArray());
			}
			catch
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Each character that is invalid in a file name becomes '_'. Path separators are in that
		/// set, so "a/b:c" becomes "a_b_c", and a substituted value cannot add a subfolder level.
		/// </summary>
		public static string ReplaceNotAllowed(string name)
		{
			char[] invalidChars = Path.GetInvalidFileNameChars();
			foreach (char c in invalidChars)
			{
				name = name.Replace(c, '_');
			}
			return name;
		}

		public static void CreateFolder(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}

		/// <summary>
		/// Replaces every case-insensitive %area-&lt;field&gt;% marker with the value. The search
		/// runs on a lower-cased copy, but the cut positions are applied to the original string.
		/// </summary>
		private static string ReplaceField(string s, string field, string value)
		{
			int index = -1;
			string marker = "%area-" + field.ToLower() + "%";
			while ((index = s.ToLower().IndexOf(marker)) >= 0)
			{
				s = s.Substring(0, index) + value + s.Substring(index + marker.Length);
			}
			return s;
		}

		/// <summary>
		/// Tells whether a 1-based page is in a list such as "1,3-5;$", where ',' and ';' separate
		/// entries and "$" stands for 10000. Example: page 4 against "1,3-5" fails "1", then 3
		/// &lt;= 4 &lt;= 5 matches. Empty entries and entries with three or more parts are skipped.
		/// A single number is compared as text, so an entry with spaces around it never matches.
		/// </summary>
		public static bool CheckPage(int page, string pagesList)
		{
			string[] ranges = pagesList.Replace("$", "10000").Split(',', ';');
			foreach (string range in ranges)
			{
				if (range.Length == 0)
				{
					continue;
				}
				string[] bounds = range.Split('-');
				if (bounds.Length == 1 && bounds[0] == page.ToString())
				{
					return true;
				}
				if (bounds.Length != 2)
				{
					continue;
				}
				if (int.TryParse(bounds[0], out var from) && int.TryParse(bounds[1], out var to) && from <= page && page <= to)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks the condition tree depth first and returns true as soon as any node's Type
		/// contains "R"; a tree with none returns false.
		/// </summary>
		public static bool TestDelete(SbcCondition cond)
		{
			if (cond.Type.Contains("R"))
			{
				return true;
			}
			foreach (SbcCondition condition in cond.Conditions)
			{
				if (TestDelete(condition))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds a full-control allow rule for the world group, by translating its well-known SID to
		/// an account name, to a file that exists. Any failure is ignored, so a file whose access
		/// cannot be changed still counts as written.
		/// </summary>
		private static void AllowFileEveryone(string filePath)
		{
			try
			{
				if (File.Exists(filePath))
				{
					FileSecurity tfs = File.GetAccessControl(filePath);
					SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
					NTAccount account = sid.Translate(typeof(NTAccount)) as NTAccount;
					tfs.AddAccessRule(new FileSystemAccessRule(account.ToString(), FileSystemRights.FullControl, AccessControlType.Allow));
					File.SetAccessControl(filePath, tfs);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns the fixed folder prefix that comes before the first path segment holding a '%'
		/// placeholder. Example: "C:\Out\%AREA-Id%\x" counts 3 for "C:" and 4 for "Out", giving
		/// "C:\Out\". Math.Min is needed because a path with no placeholder gets its length plus
		/// one: "C:\Out" gives 7 for 6 characters.
		/// </summary>
		private static string GetBaseFolder(string path)
		{
			return path.Substring(0, Math.Min(GetRelativeIndex(path), path.Length));
		}

		/// <summary>
		/// An empty folder means no constraint. Both paths are made full and given one trailing
		/// separator, so "C:\Out2" is not taken as inside "C:\Out". The comparison ignores case,
		/// and an invalid path throws and returns false.
		/// </summary>
		private static bool IsInsideFolder(string path, string folder)
		{
			if (folder.Length == 0)
			{
				return true;
			}
			try
			{
				string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Gives 32 hexadecimal characters from a new GUID, used as a unique folder name.
		/// </summary>
		private static string GetTempName()
		{
			return Guid.NewGuid().ToString().Replace("-", "");
		}

		/// <summary>
		/// Deletes a folder recursively; an empty path or a missing folder does nothing, and
		/// deletion errors are ignored.
		/// </summary>
		private static void DeleteFolder(string folder)
		{
			try
			{
				if (folder.Length > 0 && Directory.Exists(folder))
				{
					Directory.Delete(folder, recursive: true);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// With tested false, each call advances the shared counter, and the call made while it is
		/// 3 returns "DEMO VERSION" in place of the value. Example: from 0, the fourth call is
		/// replaced, then every fourteenth after it. With tested true the value and the counter
		/// stay untouched.
		/// </summary>
		private static string GetRandom(string s, bool tested)
		{
			if (!tested)
			{
				if (random == 3)
				{
					s = "DEMO VERSION";
				}
				random++;
				if (random > 13)
				{
					random = 0;
				}
			}
			return s;
		}

		/// <summary>
		/// Counts the characters of the leading segments up to the first one that contains '%',
		/// adding one separator for each. Example: "C:\Out\%DATE%" gives 3 + 4 = 7, the start of
		/// the variable part. Used for base folders, XML-relative paths and %RELPATH%.
		/// </summary>
		private static int GetRelativeIndex(string path)
		{
			int index = 0;
			foreach (string part in path.Split('\\', Path.DirectorySeparatorChar))
			{
				if (part.Contains("%"))
				{
					break;
				}
				index += part.Length + 1;
			}
			return index;
		}

		/// <summary>
		/// Processes one document in one of two passes and returns error text, template and layout
		/// in result[0..2], with result[0] empty on success. With bcd null it is the top pass: it
		/// reads barcodes, fills the input XML, deletes pages, splits and calls itself per part.
		/// With bcd set it is a part pass: bcd is keyed by zero-based page within the part, pages
		/// holds the part's 1-based original page numbers, srcSplits holds the zero-based start of
		/// every part, and wasSplitted is false when the whole document forms one part.
		/// </summary>
		public static string[] ProcessFile(SbcRunner sbcRunner, KeyValuePair<string, string>[] templateArray, FileContent file, bool allowSplit, bool skipConditions, string origFile, bool utf16, bool tested, bool primary, bool ui, TestResult testResult, string templatesFolder, Dictionary<int, BCData[]> bcd, bool allLayouts, int[] pages = null, int[] srcSplits = null, bool wasSplitted = true)
		{
			string[] result = new string[3] { "", "", "" };
			List<KeyValuePair<string, string>> templates = new List<KeyValuePair<string, string>>(templateArray);
			string splitFolder = "";
			string userName = Environment.UserName;
			string machineName = Environment.MachineName;
			// Seconds and attempts used when opening the input and when writing data files.
			int timeout = 30;
			int retries = 5;
			// A call without a result starts a fresh one and stamps the runner's start time. A
			// secondary call outside test mode gets a new result that carries over FullData, so
			// the per-page reads gathered by the top pass stay visible.
			if (testResult == null)
			{
				testResult = new TestResult(false);
				testResult.FromTest = false;
				sbcRunner.Start = DateTime.Now;
			}
			else if (!primary && !testResult.FromTest)
			{
				TestResult previousResult = testResult;
				testResult = new TestResult(false);
				testResult.FullData = previousResult.FullData;
				testResult.FromTest = false;
			}
			string dataFolder = "";
			string dataFileName = "";
			string xmlPath = "";
			string error = "";
			// In test mode the input, whether a disk file or in-memory bytes, is copied into the
			// temp "SplitBarcode\Test" folder, replacing an older copy and given ".pdf" when it
			// has no extension. From here on the copy is processed as a disk file. Any failure
			// returns the exception text.
			if (testResult.FromTest)
			{
				sbcRunner.test = true;
				try
				{
					string testPath = Path.GetTempPath() + "SplitBarcode\\Test";
					if (!Directory.Exists(testPath))
					{
						Directory.CreateDirectory(testPath);
					}
					testPath = testPath + "\\" + Path.GetFileName(file.fileName);
					if (Path.GetExtension(testPath).Length == 0)
					{
						testPath += ".pdf";
					}
					if (File.Exists(testPath))
					{
						File.Delete(testPath);
					}
					if (file.fileData == null)
					{
						File.Copy(file.fileName, testPath);
					}
					else
					{
						File.WriteAllBytes(testPath, file.fileData.ToArray());
						AllowFileEveryone(testPath);
					}
					file = new FileContent(testPath, null);
				}
				catch (Exception ex)
				{
					result[0] = GetMessage(ex);
					result[1] = (result[2] = "");
					return result;
				}
			}
			// Loads each requested pair and, with allLayouts, queues every other layout of that
			// template that is neither requested nor already queued, compared without case. A
			// requested pair whose layout fails CheckLayout is dropped. Queued extras are added
			// without that check, after the valid requested pairs.
			VintaEngine engine = new VintaEngine();
			bool opened = false;
			Dictionary<KeyValuePair<string, string>, RunnerTemplate> runnerTemplates = new Dictionary<KeyValuePair<string, string>, RunnerTemplate>();
			List<KeyValuePair<string, string>> validTemplates = new List<KeyValuePair<string, string>>();
			List<KeyValuePair<string, string>> extraLayouts = new List<KeyValuePair<string, string>>();
			foreach (KeyValuePair<string, string> item in templates)
			{
				RunnerTemplate loaded = sbcRunner.LoadRunnerTemplate(item.Key, item.Value, templatesFolder, ref error, testResult.TemplatesCache);
				if (allLayouts)
				{
					string[] layoutNames = loaded.GetAllLayouts();
					foreach (string layout in layoutNames)
					{
						bool found = false;
						foreach (KeyValuePair<string, string> other in templates)
						{
							if (other.Key.ToLower() == item.Key.ToLower() && layout.ToLower() == other.Value.ToLower())
							{
								found = true;
								break;
							}
						}
						if (!found)
						{
							foreach (KeyValuePair<string, string> extra in extraLayouts)
							{
								if (extra.Key.ToLower() == item.Key.ToLower() && layout.ToLower() == extra.Value.ToLower())
								{
									found = true;
									break;
								}
							}
						}
						if (!found)
						{
							extraLayouts.Add(new KeyValuePair<string, string>(item.Key, layout));
						}
					}
				}
				if (!loaded.CheckLayout(item.Value))
				{
					continue;
				}
				runnerTemplates.Add(item, loaded);
				validTemplates.Add(item);
			}
			foreach (KeyValuePair<string, string> extra in extraLayouts)
			{
				RunnerTemplate loaded = sbcRunner.LoadRunnerTemplate(extra.Key, extra.Value, templatesFolder, ref error, testResult.TemplatesCache);
				runnerTemplates.Add(extra, loaded);
				validTemplates.Add(extra);
			}
			templates = validTemplates;
			// No usable template leaves a fixed error, and an error from any load aborts with code
			// 3 before the document is opened.
			if (runnerTemplates.Count == 0)
			{
				error = Resources.template;
			}
			if (error.Length > 0)
			{
				HandleError(sbcRunner, 3, sbcRunner.Start, "", "", file.fileName, error);
				result[0] = error;
				result[1] = (result[2] = "");
				return result;
			}
			// In-memory input is rebuilt by copying its pages into a new document, and the engine
			// then opens the rewritten bytes.
			if (file.fileData != null)
			{
				using (Vintasoft.Imaging.Pdf.PdfDocument sourceDocument = new Vintasoft.Imaging.Pdf.PdfDocument(file.fileData))
				{
					using (Vintasoft.Imaging.Pdf.PdfDocument copyDocument = new Vintasoft.Imaging.Pdf.PdfDocument())
					{
						copyDocument.Pages.AddRange(sourceDocument.Pages.ToArray());
						// Written apart, then put in place of the source bytes.
						using (MemoryStream copy = new MemoryStream())
						{
							copyDocument.Save(copy);
							file.fileData.SetLength(0);
							copy.WriteTo(file.fileData);
							// Rewound so the engine reads the rewritten bytes from their start.
							file.fileData.Position = 0;
						}
					}
				}
				opened = engine.Open(file.fileData, false) != null;
			}
			else
			{
				opened = engine.Open(file.fileName, false, timeout, retries) != null;
			}
			if (!opened)
			{
				result[0] = HandleError(sbcRunner, 3, sbcRunner.Start, "", "", file.fileName, Resources.cannotRead);
				return result;
			}
			// Merges the reading settings of all templates: the union of their barcode types, Auto
			// or PageImage when any template sets it, and the smallest Scan, capped at 25.
			// Example: scans of 40 and 10 give 10, while scans of 40 and 30 give 25.
			HashSet<BarcodeType> barcodeTypes = new HashSet<BarcodeType>();
			bool auto = false;
			bool pageImage = false;
			int scan = 25;
			foreach (RunnerTemplate loadedTemplate in runnerTemplates.Values)
			{
				if (loadedTemplate.Auto)
				{
					auto = true;
				}
				if (loadedTemplate.PageImage)
				{
					pageImage = true;
				}
				if (loadedTemplate.Scan < scan)
				{
					scan = loadedTemplate.Scan;
				}
				foreach (RunnerArea area in loadedTemplate.AreaList)
				{
					foreach (List<BarcodeType> types in loadedTemplate.BarcodeData.Barcodes.Values)
					{
						foreach (BarcodeType type in types)
						{
							barcodeTypes.Add(type);
						}
					}
				}
			}
			// The top pass has the engine build its barcode data, and a part pass reuses the data
			// that was cut out for its pages.
			if (bcd == null)
			{
				engine.CreateBarcodeData(barcodeTypes.ToArray(), auto, scan, pageImage);
			}
			else
			{
				engine.barcodeData = bcd;
			}
			PageSize[] pageSizes = engine.GetPageSizes();
			// Only the top pass records the page count and the requested template list in the
			// input XML.
			if (bcd == null)
			{
				XmlElement inputElement = sbcRunner.GetElement("input", null, false);
				sbcRunner.SetAttribute(inputElement, "pages", pageSizes.Length.ToString());
				XmlElement templatesElement = sbcRunner.GetElement("templates", inputElement, false);
				foreach (KeyValuePair<string, string> item in templates)
				{
					XmlElement templateElement = sbcRunner.GetElement("template", templatesElement, true);
					sbcRunner.SetAttribute(templateElement, "template-name", item.Key);
					sbcRunner.SetAttribute(templateElement, "layout-name", item.Value);
				}
			}
			// Tries the templates in dictionary order; the first one that yields an output folder
			// is processed and ends the loop.
			bool matched = false;
			foreach (KeyValuePair<string, string> key in runnerTemplates.Keys)
			{
				RunnerTemplate template = runnerTemplates[key];
				if (testResult.FromTest && template.OutputFolder.Length == 0)
				{
					template.OutputFolder = Path.GetTempPath().TrimEnd('\\');
				}
				// With skipConditions, the template's own folder is taken, and a single space
				// stands in for an empty one so that the length test below still accepts it.
				// Otherwise MatchTemplate checks the whole document (page -1) and an empty result
				// means no match.
				string outputFolder = skipConditions ? (template.OutputFolder.Length == 0 ? " " : template.OutputFolder) : sbcRunner.MatchTemplate(engine, pageSizes, template, ref error, -1, key.Value);
				// Set before the match test, so a failed run reports the last pair tried.
				result[1] = key.Key;
				result[2] = key.Value;
				if (outputFolder.Length <= 0)
				{
					continue;
				}
				string dateFormat = template.DateFormat;
				string timeFormat = template.TimeFormat;
				// Turns the template's date and time patterns into .NET format letters. Example:
				// "YYYY-mm-DD" becomes "yyyy-MM-dd", and "hh:MM:SS" becomes "HH:mm:ss", a 24-hour
				// clock.
				dateFormat = dateFormat.Replace('Y', 'y');
				dateFormat = dateFormat.Replace('m', 'M');
				dateFormat = dateFormat.Replace('D', 'd');
				timeFormat = timeFormat.Replace('h', 'H');
				timeFormat = timeFormat.Replace('M', 'm');
				timeFormat = timeFormat.Replace('S', 's');
				string dateText = DateTime.Now.ToString(dateFormat);
				string timeText = DateTime.Now.ToString(timeFormat);
				// The folder variants get the same format; wherever they go into paths, they pass
				// through ReplaceNotAllowed, so a pattern with '/' gives '_' there.
				string folderDateText = DateTime.Now.ToString(dateFormat);
				string folderTimeText = DateTime.Now.ToString(timeFormat);
				// The top pass reads every page against every template whose conditions hold on
				// that page, or against all of them with skipConditions. An area with a page and a
				// positive size is read as a barcode at the template's resolution, and non-empty
				// text is stored under the page index and area name. An area without geometry
				// takes its layout's fixed value instead.
				if (bcd == null)
				{
					for (int i = 0; i < pageSizes.Length; i++)
					{
						foreach (KeyValuePair<string, string> otherKey in runnerTemplates.Keys)
						{
							RunnerTemplate otherTemplate = runnerTemplates[otherKey];
							if (!skipConditions && sbcRunner.MatchTemplate(engine, pageSizes, otherTemplate, ref error, i, otherKey.Value).Trim().Length <= 0)
							{
								continue;
							}
							foreach (RunnerArea area in otherTemplate.AreaList)
							{
								if (area.Page >= 0 && area.Rect.Width > 0f && area.Rect.Height > 0f)
								{
									BarcodeResults barcodes = engine.GetText(i, area.Rect, otherTemplate.BarcodeData.Barcodes[area.Name].ToArray(), otherTemplate.BarcodeData.Resolution, area.Name, otherTemplate.Auto, otherTemplate.Scan, otherTemplate.PageImage);
									if (barcodes.GetText().Length > 0)
									{
										sbcRunner.AddResults(i, area.Name, barcodes);
									}
								}
								else
								{
									if (!area.LayoutValues.ContainsKey(otherKey.Value))
									{
										continue;
									}
									string layoutValue = area.LayoutValues[otherKey.Value];
									// A fixed layout value gets its placeholders filled;
									// %TEMPLATE% and %LAYOUT% take the matched pair, not the pair
									// being read. TrimPercs then drops any %...% still left before
									// the value is stored as if it had been read.
									layoutValue = layoutValue.Replace("%DATE%", dateText);
									layoutValue = layoutValue.Replace("%TIME%", timeText);
									layoutValue = layoutValue.Replace("%USERNAME%", userName);
									layoutValue = layoutValue.Replace("%WSNAME%", machineName);
									layoutValue = layoutValue.Replace("%TEMPLATE%", key.Key);
									layoutValue = layoutValue.Replace("%LAYOUT%", key.Value);
									layoutValue = layoutValue.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(origFile));
									layoutValue = TrimPercs(layoutValue);
									BarcodeResults barcodeResults = new BarcodeResults();
									barcodeResults.AddText(layoutValue);
									sbcRunner.AddResults(i, area.Name, barcodeResults);
								}
							}
						}
					}
				}
				// Collects the 1-based positions, within the part, of pages a part pass removes,
				// so they can be left out of the XML page list.
				HashSet<int> removedPages = new HashSet<int>();
				// The source PDF's information is copied into the template first, so the update
				// handlers see it and may change it.
				if (template.SourceProps)
				{
					PdfDocumentInformation information = engine.Document.DocumentInformation;
					if (information != null)
					{
						template.Author = information.Author;
						template.Title = information.Title;
						template.Subject = information.Subject;
						template.Keywords = information.Keywords;
					}
				}
				string originalOutputFolder = outputFolder;
				string changedDataFolder = template.DataFolder;
				// Handlers may change metadata and both folders. Changed folders are kept on the
				// template and in the runner's Changed fields, where the part passes pick them up.
				sbcRunner.FireUpdateData(origFile, ref template.Title, ref template.Author, ref template.Subject, ref template.Keywords, ref template.Application, ref template.Producer, ref outputFolder, ref changedDataFolder);
				if (originalOutputFolder != outputFolder)
				{
					template.OutputFolder = (sbcRunner.ChangedOutputFolder = outputFolder);
				}
				if (changedDataFolder != template.DataFolder)
				{
					template.DataFolder = (sbcRunner.ChangedDataFolder = changedDataFolder);
				}
				// The top pass deletes pages when the data-condition tree holds an "R" node or
				// White is set. DeletePages receives the matched layout first, then the other
				// requested layouts. Its pages are marked deleted; with White, every page the
				// engine finds white is also marked blank and merged into a sorted list without
				// duplicates. Example: DeletePages gives {1} and page index 3 is white, so {1, 3}.
				if (bcd == null)
				{
					// The whole tree: Conditions keeps only the 'D' conditions.
					if (TestDelete(template.DataConditions) || template.White)
					{
						List<string> layouts = new List<string>();
						layouts.Add(key.Value);
						foreach (KeyValuePair<string, string> other in templates)
						{
							if (other.Value != key.Value)
							{
								layouts.Add(other.Value);
							}
						}
						int[] deleted = sbcRunner.DeletePages(template.AreaList, engine, pageSizes, template, layouts.ToArray());
						foreach (int deletedPage in deleted)
						{
							sbcRunner.DeletePage(deletedPage, false);
						}
						if (template.White)
						{
							List<int> deletedList = new List<int>();
							deletedList.AddRange(deleted);
							for (int k = 0; k < engine.PageCount; k++)
							{
								if (engine.IsWhitePage(k + 1, template.Perc, template.CheckText) && template.White)
								{
									sbcRunner.DeletePage(k, true);
									bool alreadyDeleted = false;
									foreach (int existing in deletedList)
									{
										if (existing == k)
										{
											alreadyDeleted = true;
											break;
										}
									}
									if (!alreadyDeleted)
									{
										deletedList.Add(k);
									}
								}
							}
							deletedList.Sort();
							deleted = deletedList.ToArray();
						}
						foreach (int deletedPage in deleted)
						{
							testResult.DeletePage(deletedPage, true);
						}
						// A delete-only run stops here, once the deletions are recorded.
						if (testResult.DeleteOnly)
						{
							engine.Close();
							return result;
						}
						// When the whole document is gone, the run fails with code 1; the non-zero
						// check keeps an empty document from ending up here.
						if (deleted.Length != 0 && deleted.Length >= pageSizes.Length)
						{
							engine.Close();
							string message = Resources.zero;
							HandleError(sbcRunner, 1, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
							result[0] = message;
							result[1] = (result[2] = "");
							return result;
						}
					}
				}
				else if (wasSplitted)
				{
					// Part pass: applies the folders that the top pass's handlers changed.
					if (sbcRunner.ChangedDataFolder.Length > 0)
					{
						template.DataFolder = sbcRunner.ChangedDataFolder;
					}
					if (sbcRunner.ChangedOutputFolder.Length > 0)
					{
						template.OutputFolder = (outputFolder = sbcRunner.ChangedOutputFolder);
					}
					// Removes up to Pages pages after the first by deleting page 2 again and
					// again, because later pages move up each time. Example: Pages = 2 on a 5-page
					// part removes the original pages 2 and 3 and records {2, 3}. It stops before
					// a single-page part would lose its last page.
					if (template.RemovePages)
					{
						int removedPage = 2;
						for (int m = 0; m < template.Pages; m++)
						{
							if (engine.PageCount < 2)
							{
								break;
							}
							engine.DeletePage(2);
							removedPages.Add(removedPage);
							removedPage++;
						}
					}
					// White pages after the first are deleted only when White did not already
					// handle them in the top pass. They are deleted from the last to the first so
					// that the earlier indexes stay valid.
					if (template.RemoveBlank && !template.White)
					{
						List<int> blankPages = new List<int>();
						for (int n = 1; n < engine.PageCount; n++)
						{
							if (engine.IsWhitePage(n + 1, template.Perc, template.CheckText))
							{
								blankPages.Add(n);
							}
						}
						for (int b = blankPages.Count - 1; b >= 0; b--)
						{
							int blankPage = blankPages[b];
							engine.DeletePage(blankPage);
							removedPages.Add(blankPage);
						}
					}
				}
				// The barcode XML is built once per data file: in the top pass when Single gives
				// one XML for the whole document, otherwise in each part pass for its own part.
				if ((bcd == null && template.Single) || (bcd != null && !template.Single))
				{
					XmlElement barcodesElement = sbcRunner.GetElement("barcodes", null, false);
					for (int i = 0; i < pageSizes.Length; i++)
					{
						int pageIndex = i;
						// In a part pass, local page i is mapped back to the original zero-based
						// index. Example: pages {4, 5, 6} and i = 0 give pageIndex 3 and page
						// number 4.
						if (pages != null && pages.Length != 0)
						{
							pageIndex = i + pages[0] - 1;
						}
						XmlElement pageElement = null;
						foreach (RunnerArea area in template.AreaList)
						{
							BarcodeResults areaResults = sbcRunner.GetResult(pageIndex, area.Name);
							string read = GetRandom(areaResults.GetText(), tested);
							if (read.Length <= 0)
							{
								continue;
							}
							int pageNumber = pageIndex + 1;
							// A page element is made only for a page that has at least one area
							// with text, and a FullData slot is made for that page as well.
							if (pageElement == null)
							{
								pageElement = sbcRunner.GetElement("page", barcodesElement, true);
								sbcRunner.SetAttribute(pageElement, "number", pageNumber.ToString());
								if (!testResult.FullData.ContainsKey(pageNumber))
								{
									testResult.FullData[pageNumber] = new Dictionary<string, KeyValuePair<string, string>>();
								}
							}
							XmlElement areaElement = sbcRunner.GetElement("area", pageElement, true);
							sbcRunner.SetAttribute(areaElement, "area", area.Name);
							for (int j = 0; j < areaResults.Texts.Length; j++)
							{
								XmlElement barcodeElement = sbcRunner.GetElement("barcode", areaElement, true);
								sbcRunner.SetAttribute(barcodeElement, "type", areaResults.Types[j].ToString());
								// The direction name is split at its capitals, lower-cased and
								// joined with hyphens. Example: LeftToRight becomes
								// "left-to-right".
								string direction = "";
								string directionName = areaResults.Directions[j].ToString();
								for (int ci = 0; ci < directionName.Length; ci++)
								{
									char c = directionName[ci];
									if (char.IsUpper(c) && direction.Length > 0)
									{
										direction += "-";
									}
									direction += char.ToLower(c);
								}
								sbcRunner.SetAttribute(barcodeElement, "direction", direction);
								sbcRunner.SetAttribute(barcodeElement, "left", areaResults.Rectangles[j].X.ToString("0.##"));
								sbcRunner.SetAttribute(barcodeElement, "top", areaResults.Rectangles[j].Y.ToString("0.##"));
								sbcRunner.SetAttribute(barcodeElement, "width", areaResults.Rectangles[j].Width.ToString("0.##"));
								sbcRunner.SetAttribute(barcodeElement, "height", areaResults.Rectangles[j].Height.ToString("0.##"));
								sbcRunner.SetAttribute(barcodeElement, "value", areaResults.Texts[j]);
							}
							sbcRunner.SetAttribute(areaElement, "read", read);
							string processed = sbcRunner.TrimField(read, template, area);
							sbcRunner.SetAttribute(areaElement, "processed", processed);
							if (read.Length > 0)
							{
								testResult.AddPageData(pageIndex + 1, area.Name, read, processed, area.Rect);
							}
						}
					}
				}
				// Only the top pass splits. Split points are zero-based page indexes where a new
				// part starts. A fixed count (at least 1) adds a point every SplitCount pages.
				// Example: 7 pages with count 3 give points at 3 and 6, so the parts are 0-2, 3-5
				// and 6.
				List<Split> splits = new List<Split>();
				Split firstSplit = new Split(0);
				if (allowSplit)
				{
					if (template.SplitPages && template.SplitDocument)
					{
						int splitCount = template.SplitCount;
						if (splitCount < 1)
						{
							splitCount = 1;
						}
						for (int i = splitCount; i < pageSizes.Length; i += splitCount)
						{
							splits.Add(new Split(i));
						}
					}
					// The first page's value starts the comparison, and an empty one keeps
					// waiting. A later non-empty value that differs from the last starts a part,
					// and empty pages never do. Example: values A, A, B, "", B, C give points at 2
					// and 5.
					if (template.SplitOnChange && template.SplitArea.Length > 0 && template.SplitDocument)
					{
						string lastValue = "";
						for (int i = 0; i < pageSizes.Length; i++)
						{
							string currentValue = sbcRunner.GetResult(i, template.SplitArea).GetText();
							if (lastValue == "")
							{
								lastValue = currentValue;
							}
							else if (currentValue.Length > 0 && lastValue != currentValue)
							{
								lastValue = currentValue;
								bool exists = false;
								foreach (Split existing in splits)
								{
									if (existing.Page == i)
									{
										exists = true;
										break;
									}
								}
								if (!exists)
								{
									splits.Add(new Split(i));
								}
							}
						}
					}
					// A page starts a part when MatchCondition returns an empty string for the
					// first split condition of any template; layouts are passed with that
					// template's layout first. Points already in the list are not added again.
					if (template.SplitOnCondition && template.SplitDocument)
					{
						for (int i = 0; i < pageSizes.Length; i++)
						{
							foreach (KeyValuePair<string, string> conditionKey in runnerTemplates.Keys)
							{
								RunnerTemplate conditionTemplate = runnerTemplates[conditionKey];
								List<string> layouts = new List<string>();
								layouts.Add(conditionKey.Value);
								foreach (KeyValuePair<string, string> other in templates)
								{
									if (other.Value != conditionKey.Value)
									{
										layouts.Add(other.Value);
									}
								}
								string conditionResult = sbcRunner.MatchCondition(conditionTemplate.AreaList, engine, (conditionTemplate.SplitConditions.Conditions.Length != 0) ? conditionTemplate.SplitConditions.Conditions[0] : null, pageSizes, conditionTemplate, 0f, i, "S", layouts.ToArray(), false);
								if (conditionResult == "")
								{
									bool exists = false;
									foreach (Split existing in splits)
									{
										if (existing.Page == i)
										{
											exists = true;
											break;
										}
									}
									if (!exists)
									{
										splits.Add(new Split(i));
									}
									break;
								}
							}
						}
					}
					bool splitFound = true;
					// With no split point, a single point at the page count gives one part
					// covering all pages, and splitFound = false tells the part pass that nothing
					// was really split.
					if (splits.Count == 0)
					{
						splits.Add(new Split(pageSizes.Length));
						splitFound = false;
					}
					if (splits.Count > 0)
					{
						// After sorting, a point at page 0 is dropped, because firstSplit already
						// starts there.
						splits.Sort();
						if (splits[0].Page == 0)
						{
							splits.RemoveAt(0);
						}
						string splitError = "";
						int firstPage = 0;
						// Part s runs from the previous end to one page before the next point, or
						// to the last page, and gets "<name>_<s+1>.pdf" in a unique temp folder.
						// Deleted pages are left out and pages are kept 1-based. Example: 7 pages
						// with points 3 and 6 give {1-3}, {4-6}, {7}. With the sentinel point at
						// 7, the second round finds firstPage 7 > lastPage 6 and is skipped.
						for (int s = 0; s <= splits.Count; s++)
						{
							int lastPage = ((s < splits.Count) ? (splits[s].Page - 1) : (pageSizes.Length - 1));
							if (firstPage > lastPage)
							{
								continue;
							}
							if (splitFolder.Length == 0)
							{
								splitFolder = Path.GetTempPath() + "SplitBarcode\\Splitting\\" + GetTempName();
							}
							CreateFolder(splitFolder);
							string splitPath = splitFolder + "\\" + Path.GetFileNameWithoutExtension(file.fileName) + "_" + (s + 1) + ".pdf";
							if (s == 0)
							{
								firstSplit.Path = splitPath;
								for (int pageNo = firstPage + 1; pageNo <= lastPage + 1; pageNo++)
								{
									if (sbcRunner.IsPageDeleted(pageNo - 1))
									{
										continue;
									}
									firstSplit.Pages.Add(pageNo);
								}
							}
							else
							{
								splits[s - 1].Path = splitPath;
								for (int pageNo = firstPage + 1; pageNo <= lastPage + 1; pageNo++)
								{
									if (sbcRunner.IsPageDeleted(pageNo - 1))
									{
										continue;
									}
									splits[s - 1].Pages.Add(pageNo);
								}
							}
							firstPage = lastPage + 1;
						}
						// Collects the start index of each part that kept pages, with 0 put in
						// front when the first such part starts later; part passes write these
						// starts into the XML as split-pages.
						List<int> splitStarts = new List<int>();
						for (int s = 0; s <= splits.Count; s++)
						{
							Split current;
							if (s == 0)
							{
								current = firstSplit;
							}
							else
							{
								current = splits[s - 1];
							}
							if (current.Pages.Count == 0)
							{
								continue;
							}
							splitStarts.Add(current.Page);
						}
						if (splitStarts[0] != 0)
						{
							splitStarts.Insert(0, 0);
						}
						// For each part that has pages: record its page list, put those pages into
						// a file, and build barcode data keyed by position from the part's first
						// page. Example: part {4, 6} maps keys 0 and 2 to barcodeData[3] and [5],
						// so the gap is kept.
						for (int s = 0; s <= splits.Count; s++)
						{
							Split current;
							if (s == 0)
							{
								current = firstSplit;
							}
							else
							{
								current = splits[s - 1];
							}
							if (current.Pages.Count == 0)
							{
								continue;
							}
							TestSplit testSplit = new TestSplit();
							foreach (int splitPage in current.Pages)
							{
								testSplit.AddPage(splitPage);
							}
							testResult.AddSplit(testSplit);
							if (testResult.FromTest)
							{
								testResult.ClearTranslation();
								foreach (int splitPage in current.Pages)
								{
									testResult.AddTranslation(splitPage);
								}
							}
							int[] splitPages = testSplit.GetPages();
							engine.ExtractPages(splitPages, current.Path, tested);
							Dictionary<int, BCData[]> splitBarcodes = new Dictionary<int, BCData[]>();
							foreach (int splitPage in splitPages)
							{
								splitBarcodes[splitPage - splitPages[0]] = engine.barcodeData[splitPage - 1];
							}
							// The runner's metadata is set from the template so that the part pass
							// writes it into the saved PDF.
							sbcRunner.Application = template.Application;
							sbcRunner.Producer = template.Producer;
							sbcRunner.Author = template.Author;
							sbcRunner.Title = template.Title;
							sbcRunner.Keywords = template.Keywords;
							sbcRunner.Subject = template.Subject;
							// The part is processed with every requested layout of this template
							// only. allowSplit false stops further splitting, and skipConditions
							// true accepts the template without matching it again.
							List<KeyValuePair<string, string>> splitTemplates = new List<KeyValuePair<string, string>>();
							foreach (KeyValuePair<string, string> other in templates)
							{
								if (other.Key == template.TemplateName)
								{
									splitTemplates.Add(other);
								}
							}
							// A later split that succeeds keeps the error of an earlier one.
							string oneError = ProcessFile(sbcRunner, splitTemplates.ToArray(), new FileContent(current.Path, null), allowSplit: false, skipConditions: true, file.fileName, utf16, tested, primary: false, ui, testResult, templatesFolder, splitBarcodes, allLayouts, testSplit.GetPages(), splitStarts.ToArray(), splitFound)[0];
							if (oneError.Length > 0)
							{
								splitError = oneError;
							}
							// An error in the first part is logged against the part file while
							// that file still exists, and then cleared.
							if (splitError.Length > 0 && s == 0 && File.Exists(current.Path))
							{
								HandleError(sbcRunner, 8, sbcRunner.Start, key.Key, key.Value, current.Path, splitError);
								splitError = "";
							}
							if (testResult.FromTest)
							{
								testResult.ClearTranslation();
							}
							// Removes the part file if the part pass left it behind.
							try
							{
								if (File.Exists(current.Path))
								{
									File.Delete(current.Path);
								}
							}
							catch
							{
							}
						}
						if (splitError.Length > 0)
						{
							HandleError(sbcRunner, 8, sbcRunner.Start, key.Key, key.Value, file.fileName, splitError);
						}
					}
				}
				// A document with no pages left ends here without an error, after its temp folder
				// is removed.
				if (engine.PageCount == 0)
				{
					DeleteFolder(splitFolder);
					return result;
				}
				List<int> pageNumbers = new List<int>();
				// Page numbers whose area values feed the name fields: the part's original 1-based
				// pages, or every page that is neither blank nor deleted.
				if (pages != null)
				{
					pageNumbers.AddRange(pages);
				}
				else
				{
					for (int i = 0; i < engine.PageCount; i++)
					{
						if (!sbcRunner.IsPageBlank(i) && !sbcRunner.IsPageDeleted(i))
						{
							pageNumbers.Add(i + 1);
						}
					}
				}
				int[] pageList = pageNumbers.ToArray();
				string fileName = template.FileName;
				string xmlName = template.XmlName;
				string rawSyntax = template.IdxSyntax;
				dataFolder = template.DataFolder;
				// Invalid characters are replaced before the placeholders are filled, so the
				// values filled in below are not sanitized here; an empty name becomes "DATA".
				dataFileName = ReplaceNotAllowed(template.DataFileName);
				if (dataFolder.Length == 0)
				{
					dataFolder = template.OutputFolder;
				}
				if (dataFileName.Length == 0)
				{
					dataFileName = "DATA";
				}
				dataFileName = dataFileName.Replace("%DATE%", dateText);
				dataFileName = dataFileName.Replace("%USERNAME%", userName);
				dataFileName = dataFileName.Replace("%WSNAME%", machineName);
				dataFileName = dataFileName.Replace("%TEMPLATE%", key.Key);
				dataFileName = dataFileName.Replace("%LAYOUT%", key.Value);
				dataFileName = dataFileName.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(origFile));
				// The base folders are taken before the placeholders are filled, so they are the
				// fixed prefixes. After filling, each folder must still lie under its prefix, so a
				// filled value that resolves to a parent folder fails the check below.
				string outputBase = GetBaseFolder(outputFolder);
				string dataBase = GetBaseFolder(dataFolder);
				outputFolder = outputFolder.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
				outputFolder = outputFolder.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
				outputFolder = outputFolder.Replace("%USERNAME%", ReplaceNotAllowed(userName));
				outputFolder = outputFolder.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
				outputFolder = outputFolder.Replace("%TEMPLATE%", key.Key);
				outputFolder = outputFolder.Replace("%LAYOUT%", key.Value);
				foreach (RunnerArea area in template.AreaList)
				{
					outputFolder = sbcRunner.ReplaceField(outputFolder, template, area, pageList, html: true);
				}
				outputFolder = TrimUnsolvedFields(outputFolder);
				dataFolder = dataFolder.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
				dataFolder = dataFolder.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
				dataFolder = dataFolder.Replace("%USERNAME%", ReplaceNotAllowed(userName));
				dataFolder = dataFolder.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
				dataFolder = dataFolder.Replace("%TEMPLATE%", key.Key);
				dataFolder = dataFolder.Replace("%LAYOUT%", key.Value);
				foreach (RunnerArea area in template.AreaList)
				{
					dataFolder = sbcRunner.ReplaceField(dataFolder, template, area, pageList, html: true);
				}
				dataFolder = TrimUnsolvedFields(dataFolder);
				xmlPath = xmlPath.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
				xmlPath = xmlPath.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
				xmlPath = xmlPath.Replace("%USERNAME%", ReplaceNotAllowed(userName));
				xmlPath = xmlPath.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
				xmlPath = xmlPath.Replace("%TEMPLATE%", key.Key);
				xmlPath = xmlPath.Replace("%LAYOUT%", key.Value);
				foreach (RunnerArea area in template.AreaList)
				{
					xmlPath = sbcRunner.ReplaceField(xmlPath, template, area, pageList, html: true);
				}
				xmlPath = TrimUnsolvedFields(xmlPath);
				// Outside test mode, a folder outside its base, or one that cannot be created,
				// fails the run with code 9.
				if (!testResult.FromTest)
				{
					try
					{
						if (!testResult.FromTest)
						{
							if (!IsInsideFolder(outputFolder, outputBase) || !IsInsideFolder(dataFolder, dataBase))
							{
								throw new IOException(Resources.output);
							}
							CreateFolder(outputFolder);
							if (dataFolder.Length != 0)
							{
								CreateFolder(dataFolder);
							}
						}
					}
					catch
					{
						engine.Close();
						string message = Resources.output;
						HandleError(sbcRunner, 9, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
						DeleteFolder(splitFolder);
						result[0] = message;
						result[1] = (result[2] = "");
						return result;
					}
				}
				fileName = fileName.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
				fileName = fileName.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
				fileName = fileName.Replace("%USERNAME%", ReplaceNotAllowed(userName));
				fileName = fileName.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
				fileName = fileName.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(origFile));
				fileName = fileName.Replace("%TEMPLATE%", key.Key);
				fileName = fileName.Replace("%LAYOUT%", key.Value);
				// The XML name takes the file's number when both hold the counter.
				int fileCounter = -1;
				// The counter is kept per template name, written with four digits and moved on by
				// one. Example: 7 gives "0007" and stores 8.
				if (fileName.IndexOf("%COUNTER%") >= 0)
				{
					int counter = fileCounter = SbcCounter.GetCounter(key.Key);
					fileName = fileName.Replace("%COUNTER%", counter.ToString("0000"));
					SbcCounter.SetCounter(key.Key, counter + 1);
				}
				xmlName = xmlName.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
				xmlName = xmlName.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
				xmlName = xmlName.Replace("%USERNAME%", ReplaceNotAllowed(userName));
				xmlName = xmlName.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
				xmlName = xmlName.Replace("%TEMPLATE%", key.Key);
				xmlName = xmlName.Replace("%LAYOUT%", key.Value);
				xmlName = xmlName.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(origFile));
				if (xmlName.IndexOf("%COUNTER%") >= 0)
				{
					// When the file name already took a counter, the XML name reuses it and stores
					// the same next value, so the counter goes up only once.
					int counter = fileCounter >= 0 ? fileCounter : SbcCounter.GetCounter(key.Key);
					xmlName = xmlName.Replace("%COUNTER%", counter.ToString("0000"));
					SbcCounter.SetCounter(key.Key, counter + 1);
				}
				// The top pass records the input path and the detected pair. With XmlRelative, an
				// input that shares the output folder's fixed prefix, compared without case and
				// without its trailing separator, is stored relative to it. Example: output
				// "C:\Scan\%AREA-X%" and input "C:\Scan\in\a.pdf" give "in\a.pdf". Any exception
				// leaves the path absolute.
				if (bcd == null)
				{
					XmlElement inputElement = sbcRunner.GetElement("input", null, false);
					string inputPath = file.fileName;
					string relativeInputPath = inputPath;
					if (template.XmlRelative)
					{
						try
						{
							int relativeIndex = GetRelativeIndex(template.OutputFolder);
							if (template.OutputFolder.Substring(0, relativeIndex - 1).ToLower() == relativeInputPath.Substring(0, relativeIndex - 1).ToLower())
							{
								relativeInputPath = relativeInputPath.Substring(GetRelativeIndex(template.OutputFolder));
							}
						}
						catch
						{
						}
					}
					sbcRunner.SetAttribute(inputElement, "path", relativeInputPath);
					XmlElement outputElement = sbcRunner.GetElement("output", null, false);
					XmlElement detectedElement = sbcRunner.GetElement("detected-template", outputElement, false);
					sbcRunner.SetAttribute(detectedElement, "template-name", key.Key);
					sbcRunner.SetAttribute(detectedElement, "layout", key.Value);
				}
				foreach (RunnerArea area in template.AreaList)
				{
					fileName = sbcRunner.ReplaceField(fileName, template, area, pageList, html: true);
					xmlName = sbcRunner.ReplaceField(xmlName, template, area, pageList, html: true);
				}
				fileName = TrimUnsolvedFields(fileName);
				xmlName = TrimUnsolvedFields(xmlName);
				// Stamp texts are filled in place on the template's stamp objects. %PAGE% and
				// %PAGES% are left for stamping time, when each page is known.
				foreach (RunnerArea stamp in template.StampList)
				{
					stamp.StampText = stamp.StampText.Replace("%DATE%", dateText);
					stamp.StampText = stamp.StampText.Replace("%TIME%", timeText);
					stamp.StampText = stamp.StampText.Replace("%USERNAME%", userName);
					stamp.StampText = stamp.StampText.Replace("%WSNAME%", machineName);
					stamp.StampText = stamp.StampText.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(origFile));
					stamp.StampText = stamp.StampText.Replace("%TEMPLATE%", key.Key);
					stamp.StampText = stamp.StampText.Replace("%LAYOUT%", key.Value);
					foreach (RunnerArea area in template.AreaList)
					{
						stamp.StampText = sbcRunner.ReplaceField(stamp.StampText, template, area, pageList, html: true);
					}
					stamp.StampText = TrimUnsolvedFields(stamp.StampText);
				}
				// The output keeps the input's extension. With Existing 0, a taken name gets the
				// first free "_n" suffix. Example: Doc.pdf and Doc_1.pdf exist, so Doc_2.pdf is
				// used.
				string outputPath = Path.Combine(outputFolder, fileName + Path.GetExtension(file.fileName));
				string targetPath = outputPath;
				string singlePath = outputPath;
				if (File.Exists(targetPath) && template.Existing == 0)
				{
					int suffix = 1;
					while (true)
					{
						outputPath = Path.Combine(outputFolder, fileName + "_" + suffix + Path.GetExtension(file.fileName));
						targetPath = outputPath;
						if (!File.Exists(targetPath))
						{
							break;
						}
						suffix++;
					}
				}
				// A name whose fields all resolved to nothing fails with code 9, so no file named
				// only by its extension is written.
				if (!testResult.FromTest && Path.GetFileNameWithoutExtension(outputPath).Trim().Length == 0)
				{
					engine.Close();
					string message = Resources.empty;
					HandleError(sbcRunner, 9, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
					DeleteFolder(splitFolder);
					result[0] = message;
					result[1] = (result[2] = "");
					return result;
				}
				// Filled area values may not move the file out of its resolved folder, for
				// instance through "..\".
				if (!testResult.FromTest && !IsInsideFolder(outputPath, outputFolder))
				{
					engine.Close();
					string message = Resources.output;
					HandleError(sbcRunner, 9, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
					DeleteFolder(splitFolder);
					result[0] = message;
					result[1] = (result[2] = "");
					return result;
				}
				// When not Single, singlePath keeps the name from before any "_n" suffix, and the
				// data file is named after it.
				if (template.Single)
				{
					singlePath = outputPath;
				}
				string finalPath = outputPath;
				// A document to be added to an existing target is written to a temporary file
				// first, so the target keeps its pages until they are joined.
				if (bcd == null || (template.Existing == 2 && File.Exists(targetPath)))
				{
					// In the top pass, outputPath also becomes a temporary file, while finalPath
					// keeps the resolved target.
					outputPath = targetPath;
					finalPath = outputPath;
					outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
				}
				string stampError = "";
				// Test mode writes no files.
				if (testResult.FromTest)
				{
					engine.Close();
				}
				else
				{
					try
					{
						// In-memory input is written as its bytes, without metadata changes or
						// stamps.
						if (file.fileData != null)
						{
							File.WriteAllBytes(outputPath, file.fileData.ToArray());
							AllowFileEveryone(outputPath);
						}
						else
						{
							// Each metadata field that is set gets the same fills as the folders:
							// sanitized date, time, user and machine, then template, layout and
							// area fields.
							if (engine.Document.DocumentInformation != null)
							{
								PdfDocumentInformation information = engine.Document.DocumentInformation;
								information.Author = sbcRunner.Author;
								information.Creator = sbcRunner.Application;
								information.Title = sbcRunner.Title;
								information.Subject = sbcRunner.Subject;
								information.Keywords = sbcRunner.Keywords;
								information.Producer = sbcRunner.Producer;
								if (information.Author != null)
								{
									information.Author = information.Author.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
									information.Author = information.Author.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
									information.Author = information.Author.Replace("%USERNAME%", ReplaceNotAllowed(userName));
									information.Author = information.Author.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
									information.Author = information.Author.Replace("%TEMPLATE%", key.Key);
									information.Author = information.Author.Replace("%LAYOUT%", key.Value);
									foreach (RunnerArea area in template.AreaList)
									{
										information.Author = sbcRunner.ReplaceField(information.Author, template, area, pageList, html: true);
									}
									information.Author = TrimUnsolvedFields(information.Author);
								}
								if (information.Title != null)
								{
									information.Title = information.Title.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
									information.Title = information.Title.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
									information.Title = information.Title.Replace("%USERNAME%", ReplaceNotAllowed(userName));
									information.Title = information.Title.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
									information.Title = information.Title.Replace("%TEMPLATE%", key.Key);
									information.Title = information.Title.Replace("%LAYOUT%", key.Value);
									foreach (RunnerArea area in template.AreaList)
									{
										information.Title = sbcRunner.ReplaceField(information.Title, template, area, pageList, html: true);
									}
									information.Title = TrimUnsolvedFields(information.Title);
								}
								if (information.Subject != null)
								{
									information.Subject = information.Subject.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
									information.Subject = information.Subject.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
									information.Subject = information.Subject.Replace("%USERNAME%", ReplaceNotAllowed(userName));
									information.Subject = information.Subject.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
									information.Subject = information.Subject.Replace("%TEMPLATE%", key.Key);
									information.Subject = information.Subject.Replace("%LAYOUT%", key.Value);
									foreach (RunnerArea area in template.AreaList)
									{
										information.Subject = sbcRunner.ReplaceField(information.Subject, template, area, pageList, html: true);
									}
									information.Subject = TrimUnsolvedFields(information.Subject);
								}
								if (information.Keywords != null)
								{
									information.Keywords = information.Keywords.Replace("%DATE%", ReplaceNotAllowed(folderDateText));
									information.Keywords = information.Keywords.Replace("%TIME%", ReplaceNotAllowed(folderTimeText));
									information.Keywords = information.Keywords.Replace("%USERNAME%", ReplaceNotAllowed(userName));
									information.Keywords = information.Keywords.Replace("%WSNAME%", ReplaceNotAllowed(machineName));
									information.Keywords = information.Keywords.Replace("%TEMPLATE%", key.Key);
									information.Keywords = information.Keywords.Replace("%LAYOUT%", key.Value);
									foreach (RunnerArea area in template.AreaList)
									{
										information.Keywords = sbcRunner.ReplaceField(information.Keywords, template, area, pageList, html: true);
									}
									information.Keywords = TrimUnsolvedFields(information.Keywords);
								}
							}
							// Only a part pass saves the PDF: it saves with 20-second and
							// 5-attempt limits, then deletes its part file.
							if (bcd != null)
							{
								File.Delete(outputPath);
								engine.Save(outputPath, 20, 5);
								File.Delete(file.fileName);
								// Stamping reopens the saved file. A stamp applies to a page when
								// its page list matches, with "$" first replaced by the page
								// count, so "2-$" means page 2 to the last.
								if (template.StampList.Count > 0)
								{
									VintaEngine stampEngine = new VintaEngine();
									if (stampEngine.Open(outputPath, false, timeout, 3) != null)
									{
										for (int stampPage = 1; stampPage <= stampEngine.PageCount; stampPage++)
										{
											foreach (RunnerArea stamp in template.StampList)
											{
												if (!CheckPage(stampPage, stamp.StampPages.Replace("$", stampEngine.PageCount.ToString())))
												{
													continue;
												}
												string stampText = stamp.StampText;
												stampText = stampText.Replace("%PAGE%", stampPage.ToString());
												stampText = stampText.Replace("%PAGES%", stampEngine.PageCount.ToString());
												// Outline stamps swap each character above code 255
												// for a space.
												if (stamp.StampOutline)
												{
													for (int ci = 0; ci < stampText.Length; ci++)
													{
														if (stampText[ci] > 255)
														{
															stampText = stampText.Replace(stampText[ci], ' ');
														}
													}
												}
												stampText = stampText.Replace("(CR/LF)", "\r\n").Trim();
												try
												{
													// Digit-code stamps keep only the digits, cut or
													// left-pad them with zeros to 14, then append
													// PbValue, a page digit, a total digit and the
													// template's counter. Each digit is (n - 1) % 10 + 1
													// written in upper-case hex. Example: page 10 gives
													// "A", and page 12 gives "2".
													if (stamp.PitneyBowes)
													{
														string pbText = "";
														foreach (char digit in stampText)
														{
															if (char.IsDigit(digit))
															{
																pbText += digit.ToString();
															}
														}
														if (pbText.Length > 14)
														{
															pbText = pbText.Substring(0, 14);
														}
														while (pbText.Length < 14)
														{
															pbText = "0" + pbText;
														}
														pbText += stamp.PbValue;
														int pageDigit = (stampPage - 1) % 10 + 1;
														pbText += pageDigit.ToString("x").ToUpper();
														pageDigit = (stampEngine.PageCount - 1) % 10 + 1;
														pbText += pageDigit.ToString("x").ToUpper();
														pbText += SbcCounter.GetCounter(key.Key);
														stampText = pbText;
													}
													// The first text stamped is kept as the stamp's
													// value for %AREA-<stamp name>% CSV fields; later
													// pages do not replace it.
													if (stamp.StampValue.Length == 0)
													{
														stamp.StampValue = stampText;
													}
													stampEngine.StampDocument(stampPage, stampText, stamp.StampFont, stamp.StampFontSize, stamp.Rect, stamp.StampAlign, stamp.StampVertAlign, stamp.StampAngle, stamp.StampForeColor, stamp.StampOutline, stamp.StampBold, stamp.StampItalic, stamp.StampUnderline, stamp.StampStrikeout, stamp.StampBarCode);
												}
												catch (Exception ex)
												{
													stampEngine.Close();
													stampError = GetMessage(ex);
													engine.Close();
													HandleError(sbcRunner, 12, sbcRunner.Start, key.Key, key.Value, file.fileName, ex.Message);
													try
													{
														File.Delete(outputPath);
													}
													catch
													{
													}
													DeleteFolder(splitFolder);
													result[0] = stampError;
													result[1] = (result[2] = "");
													return result;
												}
											}
										}
										// The stamped file is saved over the output with up to
										// three attempts, and the stamp engine is always closed.
										try
										{
											stampEngine.Save(outputPath, timeout, 3);
										}
										finally
										{
											stampEngine.Close();
										}
									}
								}
								AllowFileEveryone(outputPath);
								XmlElement outputElement = sbcRunner.GetElement("output", null, false);
								XmlElement filesElement = sbcRunner.GetElement("files", outputElement, false);
								XmlElement fileElement = sbcRunner.GetElement("file", filesElement, true);
								string relativePath = outputPath;
								// The file path is stored relative to the output folder's fixed
								// prefix; a path that is too short stays absolute.
								if (template.XmlRelative)
								{
									try
									{
										relativePath = relativePath.Substring(GetRelativeIndex(template.OutputFolder));
									}
									catch
									{
									}
								}
								sbcRunner.SetAttribute(fileElement, "path", relativePath);
								// The output's page list, which falls back to all pages when none
								// were given, is recorded in Splits, where the data files read it.
								if (pages == null)
								{
									List<int> allPages = new List<int>();
									for (int i = 0; i < engine.PageCount; i++)
									{
										allPages.Add(i + 1);
									}
									pages = allPages.ToArray();
								}
								sbcRunner.Splits[outputPath] = pages;
								// Pages are written by their original numbers, leaving out those
								// whose position in the part was removed. Example: pages {4, 5, 6}
								// with position 2 removed give "4,6".
								string pagesValue = "";
								if (pages != null)
								{
									foreach (int outputPage in pages)
									{
										if (!removedPages.Contains(outputPage - pages[0] + 1))
										{
											pagesValue = pagesValue + outputPage + ",";
										}
									}
								}
								sbcRunner.SetAttribute(fileElement, "pages", pagesValue.TrimEnd(','));
								sbcRunner.processed.Add(outputPath);
							}
						}
					}
					catch
					{
						engine.Close();
						string message = Resources.copy;
						HandleError(sbcRunner, 10, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
						try
						{
							File.Delete(outputPath);
						}
						catch
						{
						}
						DeleteFolder(splitFolder);
						result[0] = message;
						result[1] = (result[2] = "");
						return result;
					}
					if (!testResult.FromTest && stampError.Length > 0)
					{
						engine.Close();
						HandleError(sbcRunner, 11, sbcRunner.Start, key.Key, key.Value, file.fileName, stampError);
						try
						{
							File.Delete(outputPath);
						}
						catch
						{
						}
						DeleteFolder(splitFolder);
						return result;
					}
				}
				// The data files share one base name: the output name before any suffix, or the
				// sanitized data file name for Single. The runner's XmlPath is set too, so later
				// errors are saved into that XML.
				string dataName = Path.GetFileNameWithoutExtension(singlePath);
				if (dataFileName.Trim().Length > 0 && template.Single)
				{
					dataName = ReplaceNotAllowed(dataFileName);
				}
				xmlPath = dataFolder + "\\" + dataName + ".xml";
				sbcRunner.XmlPath = xmlPath;
				if (!testResult.FromTest)
				{
					// One page marked for skipping marks the whole result.
					foreach (int testPage in testResult.GetPages())
					{
						TestPage pageData = testResult.GetPage(testPage);
						if (pageData.ToSkip)
						{
							testResult.ToSkip = true;
						}
					}
					try
					{
						// The data files are written in the pass opposite to the barcode XML. For
						// Single, each part pass appends its row to one file. Otherwise the top
						// pass writes one file per entry in Splits after all parts are done.
						if ((bcd == null && !template.Single) || (bcd != null && template.Single))
						{
							lock (LockObject)
							{
								if (template.XlsxOutput || template.CsvOutput)
								{
									List<string> columns = new List<string>();
									// Columns come from the index syntax: "%%" is split into
									// separate tokens, and each ';' piece holding exactly one
									// %...% token is a column. Example:
									// "%AREA-Id%;%DATE%%OUTPATH%" gives three columns, and a piece
									// like "x%A%" is skipped.
									string[] syntaxParts = rawSyntax.Replace("%%", "%;%").Split(';');
									foreach (string part in syntaxParts)
									{
										string[] fields = part.Trim().Split(new char[] { '%' }, StringSplitOptions.RemoveEmptyEntries);
										if (fields.Length == 1)
										{
											columns.Add("%" + fields[0] + "%");
										}
									}
									if (template.XlsxOutput)
									{
										string xlsxPath = Path.ChangeExtension(xmlPath, "xlsx");
										Workbook workbook = new Workbook();
										Worksheet worksheet = workbook.Worksheets[0];
										int row = 0;
										bool xlsxHeader = template.XlsxHeader;
										List<string> outputFiles = new List<string>();
										foreach (string splitFile in sbcRunner.Splits.Keys)
										{
											outputFiles.Add(splitFile);
										}
										// For Single, an existing workbook is reopened and the row
										// goes after its last data row without a header. Otherwise
										// each output gets its own workbook, named after the
										// output, and an old one is replaced.
										for (int i = 0; i < outputFiles.Count; i++)
										{
											if (template.Single)
											{
												if (File.Exists(xlsxPath))
												{
													workbook.Dispose();
													worksheet.Dispose();
													workbook = new Workbook(xlsxPath);
													worksheet = workbook.Worksheets[0];
													row = worksheet.Cells.MaxDataRow + 1;
													xlsxHeader = false;
												}
											}
											else
											{
												xlsxPath = Path.Combine(Path.GetDirectoryName(xlsxPath), Path.GetFileNameWithoutExtension(outputFiles[i]) + Path.GetExtension(xlsxPath));
												if (File.Exists(xlsxPath))
												{
													File.Delete(xlsxPath);
												}
											}
											worksheet.Name = template.SheetName;
											if (xlsxHeader)
											{
												int column = 0;
												foreach (string columnName in columns)
												{
													string header = columnName;
													// Area columns get headers without the marker.
													// Example: "%AREA-Id%" gives "Id".
													if (header.StartsWith("%AREA-"))
													{
														header = header.Replace("AREA-", "").Trim('%');
													}
													worksheet.Cells[row, column].Value = header;
													column++;
												}
												row++;
											}
											Dictionary<string, string> values = new Dictionary<string, string>();
											foreach (string columnName in columns)
											{
												values[columnName] = "";
											}
											// In Single mode, only the last output in Splits fills
											// a row.
											if (template.Single && i < outputFiles.Count - 1)
											{
												continue;
											}
											string outputFile = outputFiles[i];
											// Each column takes its value from the first page of
											// the output that resolves it; later pages fill only
											// the columns still empty.
											int firstPage = -1;
											foreach (int splitPage in sbcRunner.Splits[outputFile])
											{
												if (firstPage < 0)
												{
													firstPage = splitPage;
												}
												int[] lockPages = new int[1] { splitPage };
												foreach (string columnName in columns)
												{
													if (values[columnName].Length > 0)
													{
														continue;
													}
													string cellValue = columnName;
													// %RELPATH% is the output path after the output
													// folder's fixed prefix. Example: prefix "C:\Out\"
													// and "C:\Out\42\a.pdf" give "42\a.pdf", with "42"
													// as %RELFOLDER%.
													int relativeIndex = GetRelativeIndex(template.OutputFolder);
													cellValue = cellValue.Replace("%FILENAME%", Path.GetFileName(origFile));
													cellValue = cellValue.Replace("%FILEPATH%", origFile);
													cellValue = cellValue.Replace("%OUTFILENAME%", Path.GetFileName(outputFile));
													cellValue = cellValue.Replace("%OUTFOLDER%", Path.GetDirectoryName(outputFile));
													cellValue = cellValue.Replace("%OUTPATH%", outputFile);
													cellValue = cellValue.Replace("%TEMPLATE%", key.Key);
													cellValue = cellValue.Replace("%LAYOUT%", key.Value);
													cellValue = cellValue.Replace("%DATE%", dateText);
													cellValue = cellValue.Replace("%TIME%", timeText);
													cellValue = cellValue.Replace("%USERNAME%", userName);
													cellValue = cellValue.Replace("%WSNAME%", machineName);
													cellValue = cellValue.Replace("%RELPATH%", outputFile.Substring(relativeIndex));
													cellValue = cellValue.Replace("%RELFOLDER%", Path.GetDirectoryName(outputFile.Substring(relativeIndex)));
													foreach (RunnerArea area in template.AreaList)
													{
														BarcodeResults areaResults = sbcRunner.GetResult(splitPage - 1, area.Name);
														if (areaResults.Count > 0)
														{
															cellValue = sbcRunner.ReplaceField(cellValue, template, area, lockPages, false, firstPage, 0);
														}
													}
													cellValue = TrimUnsolvedFields(cellValue);
													values[columnName] = cellValue;
												}
											}
											int cell = 0;
											foreach (string columnName in columns)
											{
												worksheet.Cells[row, cell].Value = GetRandom(values[columnName], tested);
												// With Link set, path and name cells link to the
												// output file, and folder cells link to its folder.
												if (template.Link)
												{
													if (columnName == "%OUTPATH%" || columnName == "%OUTFILENAME%")
													{
														worksheet.Hyperlinks.Add(row, cell, 1, 1, outputFile);
													}
													if (columnName == "%OUTFOLDER%")
													{
														worksheet.Hyperlinks.Add(row, cell, 1, 1, GetDirectoryName(outputFile, 16));
													}
												}
												cell++;
											}
											if (!template.Single)
											{
												worksheet.AutoFitColumns();
												// Saved with a timeout in milliseconds and up to the
												// retry count of attempts, 100 ms apart; the last
												// failure is thrown to the data error handler.
												using (MyFileStream stream = new MyFileStream(xlsxPath, FileMode.Create))
												{
													stream.WriteTimeout = 1000 * timeout;
													for (int attempt = 0; attempt < retries; attempt++)
													{
														try
														{
															workbook.Save(stream, SaveFormat.Xlsx);
															stream.Close();
															break;
														}
														catch (Exception)
														{
															if (attempt == retries - 1)
															{
																throw;
															}
														}
														Thread.Sleep(100);
													}
												}
												AllowFileEveryone(xlsxPath);
												row = 0;
											}
											else
											{
												row++;
											}
										}
										if (template.Single)
										{
											worksheet.AutoFitColumns();
											using (MyFileStream stream = new MyFileStream(xlsxPath, FileMode.Create))
											{
												stream.WriteTimeout = 1000 * timeout;
												for (int attempt = 0; attempt < retries; attempt++)
												{
													try
													{
														workbook.Save(stream, SaveFormat.Xlsx);
														stream.Close();
														break;
													}
													catch (Exception)
													{
														if (attempt == retries - 1)
														{
															throw;
														}
													}
													Thread.Sleep(100);
												}
											}
											AllowFileEveryone(xlsxPath);
										}
									}
									// For Single, the CSV file is named after the data file name
									// and rows are appended, with no header once the file exists.
									// Otherwise one file per output is named after that output and
									// replaced.
									if (template.CsvOutput)
									{
										string csvPath = Path.ChangeExtension(xmlPath, template.CsvExt);
										bool csvHeader = template.CsvHeader;
										if (template.Single)
										{
											csvPath = Path.Combine(Path.GetDirectoryName(csvPath), dataFileName + Path.GetExtension(csvPath));
										}
										if (File.Exists(csvPath))
										{
											if (!template.Single)
											{
												File.Delete(csvPath);
											}
											else
											{
												csvHeader = false;
											}
										}
										string csvText = "";
										List<string> outputFiles = new List<string>();
										foreach (string splitFile in sbcRunner.Splits.Keys)
										{
											outputFiles.Add(splitFile);
										}
										for (int i = 0; i < outputFiles.Count; i++)
										{
											if (template.Single)
											{
												if (File.Exists(csvPath))
												{
													csvHeader = false;
												}
											}
											else
											{
												csvPath = Path.Combine(Path.GetDirectoryName(csvPath), Path.GetFileNameWithoutExtension(outputFiles[i]) + Path.GetExtension(csvPath));
												if (File.Exists(csvPath))
												{
													File.Delete(csvPath);
												}
											}
											if (csvHeader)
											{
												bool firstColumn = true;
												foreach (string columnName in columns)
												{
													string header = columnName;
													if (header.StartsWith("%AREA-"))
													{
														header = header.Replace("AREA-", "").Trim('%');
													}
													if (!firstColumn)
													{
														csvText += template.IdxSep;
													}
													// Each value is wrapped in IdxDelim and the values
													// are joined with IdxSep. Example: separator ";"
													// with a quote delimiter gives "42";"a.pdf" and a
													// line break.
													csvText = csvText + template.IdxDelim + header + template.IdxDelim;
													firstColumn = false;
												}
												csvText += "\r\n";
											}
											if (template.Single && i < outputFiles.Count - 1)
											{
												continue;
											}
											string outputFile = outputFiles[i];
											int firstPage = -1;
											Dictionary<string, string> values = new Dictionary<string, string>();
											foreach (string columnName in columns)
											{
												values[columnName] = "";
											}
											foreach (int splitPage in sbcRunner.Splits[outputFile])
											{
												if (firstPage < 0)
												{
													firstPage = splitPage;
												}
												int[] lockPages = new int[1] { splitPage };
												foreach (string columnName in columns)
												{
													if (values[columnName].Length > 0)
													{
														continue;
													}
													string cellValue = columnName;
													int relativeIndex = GetRelativeIndex(template.OutputFolder);
													cellValue = cellValue.Replace("%FILENAME%", Path.GetFileName(origFile));
													cellValue = cellValue.Replace("%FILEPATH%", origFile);
													cellValue = cellValue.Replace("%OUTFILENAME%", Path.GetFileName(outputFile));
													cellValue = cellValue.Replace("%OUTFOLDER%", Path.GetDirectoryName(outputFile));
													cellValue = cellValue.Replace("%OUTPATH%", outputFile);
													cellValue = cellValue.Replace("%TEMPLATE%", key.Key);
													cellValue = cellValue.Replace("%LAYOUT%", key.Value);
													cellValue = cellValue.Replace("%DATE%", dateText);
													cellValue = cellValue.Replace("%TIME%", timeText);
													cellValue = cellValue.Replace("%USERNAME%", userName);
													cellValue = cellValue.Replace("%WSNAME%", machineName);
													cellValue = cellValue.Replace("%RELPATH%", outputFile.Substring(relativeIndex));
													cellValue = cellValue.Replace("%RELFOLDER%", Path.GetDirectoryName(outputFile.Substring(relativeIndex)));
													foreach (RunnerArea area in template.AreaList)
													{
														BarcodeResults areaResults = sbcRunner.GetResult(splitPage - 1, area.Name);
														if (areaResults.Count > 0)
														{
															cellValue = sbcRunner.ReplaceField(cellValue, template, area, lockPages, false, firstPage, 0);
														}
													}
													// Stamp fields take the value recorded at stamping,
													// so a CSV row can show a stamped counter.
													foreach (RunnerArea stamp in template.StampList)
													{
														if (stamp.StampValue.Length > 0)
														{
															cellValue = cellValue.Replace("%AREA-" + stamp.StampName + "%", stamp.StampValue);
														}
													}
													cellValue = TrimUnsolvedFields(cellValue);
													values[columnName] = cellValue;
												}
											}
											bool firstValue = true;
											foreach (string columnName in columns)
											{
												if (!firstValue)
												{
													csvText += template.IdxSep;
												}
												firstValue = false;
												csvText = csvText + template.IdxDelim + GetRandom(values[columnName], tested) + template.IdxDelim;
											}
											// A line break is added only to a row that holds text.
											if (csvText.Trim().Length > 0)
											{
												csvText += "\r\n";
											}
											if (!template.Single)
											{
												File.AppendAllText(csvPath, csvText, Encoding.UTF8);
												AllowFileEveryone(csvPath);
												csvText = "";
											}
										}
										if (template.Single)
										{
											File.AppendAllText(csvPath, csvText, Encoding.UTF8);
											AllowFileEveryone(csvPath);
										}
									}
								}
							}
							// The output element gets the split starts (1-based), then the blank
							// and deleted pages up to the highest blank index, and
							// processed="yes"; a failure here gives code 15.
							try
							{
								string splitPagesValue = "";
								// The top pass takes the first page of each recorded split, and a
								// part pass takes the starts passed in, plus one.
								if (srcSplits == null)
								{
									foreach (TestSplit testSplit in testResult.GetSplits())
									{
										splitPagesValue = splitPagesValue + testSplit.GetPages()[0] + ",";
									}
								}
								else
								{
									foreach (int splitStart in srcSplits)
									{
										splitPagesValue = splitPagesValue + (splitStart + 1) + ",";
									}
								}
								sbcRunner.SetAttribute(sbcRunner.GetElement("output", null, false), "split-pages", splitPagesValue.TrimEnd(','));
								string blankPagesValue = "";
								string deletedPagesValue = "";
								for (int i = 0; i <= sbcRunner.GetMaxBlankPage(); i++)
								{
									if (sbcRunner.IsPageBlank(i))
									{
										blankPagesValue = blankPagesValue + (i + 1) + ",";
									}
									else if (sbcRunner.IsPageDeleted(i))
									{
										deletedPagesValue = deletedPagesValue + (i + 1) + ",";
									}
								}
								XmlElement outputElement = sbcRunner.GetElement("output", null, false);
								sbcRunner.SetAttribute(outputElement, "blank-pages", blankPagesValue.TrimEnd(','));
								sbcRunner.SetAttribute(outputElement, "deleted-pages", deletedPagesValue.TrimEnd(','));
								sbcRunner.SetAttribute(outputElement, "processed", "yes");
							}
							catch (Exception ex)
							{
								engine.Close();
								string message = Resources.xml + ": " + GetMessage(ex);
								HandleError(sbcRunner, 15, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
								try
								{
									File.Delete(outputPath);
								}
								catch
								{
								}
								DeleteFolder(splitFolder);
								result[0] = message;
								result[1] = (result[2] = "");
								return result;
							}
						}
						// The XML is saved in the pass that built its barcodes. When not Single,
						// the barcodes and files elements are then emptied, attributes included,
						// so the next part's XML starts clean.
						if ((template.Single && bcd == null) || (!template.Single && bcd != null))
						{
							if (template.XmlOutput)
							{
								sbcRunner.XmlDoc.Save(xmlPath);
								AllowFileEveryone(xmlPath);
								if (!template.Single)
								{
									sbcRunner.GetElement("barcodes", null, false).RemoveAll();
									XmlElement filesNode = sbcRunner.GetElement("output", null, false)["files"];
									if (filesNode != null)
									{
										filesNode.RemoveAll();
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						engine.Close();
						string message = Resources.txt + ": " + GetMessage(ex);
						HandleError(sbcRunner, 14, sbcRunner.Start, key.Key, key.Value, file.fileName, message);
						try
						{
							File.Delete(outputPath);
						}
						catch
						{
						}
						DeleteFolder(splitFolder);
						result[0] = message;
						result[1] = (result[2] = "");
						return result;
					}
				}
				// A part pass moves its output into place. With Existing 2, a target that exists
				// and a temporary output, the pages are appended to the target under the per-path
				// lock. Otherwise an existing different target is replaced by a move.
				if (!testResult.FromTest && bcd != null)
				{
					try
					{
						if (template.Existing == 2 && File.Exists(finalPath) && outputPath.ToLower() != finalPath.ToLower())
						{
							// The set is locked only for the check; a thread that finds the path
							// taken sleeps one second and checks again.
							while (true)
							{
								lock (lockedFiles)
								{
									if (lockedFiles.Contains(finalPath.ToLower()))
									{
										Thread.Sleep(1000);
									}
									else
									{
										lockedFiles.Add(finalPath.ToLower());
										break;
									}
								}
							}
							try
							{
								using (Vintasoft.Imaging.Pdf.PdfDocument targetDocument = new Vintasoft.Imaging.Pdf.PdfDocument(finalPath))
								{
									using (Vintasoft.Imaging.Pdf.PdfDocument addedDocument = new Vintasoft.Imaging.Pdf.PdfDocument(outputPath, true))
									{
										targetDocument.Pages.AddRange(addedDocument.Pages.ToArray());
										targetDocument.SaveChanges();
									}
								}
							}
							finally
							{
								lock (lockedFiles)
								{
									lockedFiles.Remove(finalPath.ToLower());
								}
							}
							// Only a temporary file reaches this join, and it is not needed after it.
							File.Delete(outputPath);
						}
						else
						{
							if (File.Exists(finalPath) && outputPath.ToLower() != finalPath.ToLower())
							{
								File.Delete(finalPath);
								File.Move(outputPath, finalPath);
							}
							// With no replacement needed, the output is already at its final path.
							AllowFileEveryone(finalPath);
						}
						outputPath = finalPath;
						AllowFileEveryone(outputPath);
					}
					catch (Exception ex)
					{
						stampError = GetMessage(ex);
						engine.Close();
						HandleError(sbcRunner, 12, sbcRunner.Start, key.Key, key.Value, file.fileName, stampError);
						try
						{
							File.Delete(outputPath);
						}
						catch
						{
						}
						DeleteFolder(splitFolder);
						result[0] = stampError;
						result[1] = (result[2] = "");
						return result;
					}
				}
				engine.Close();
				// A part pass removes its part file, or releases its in-memory stream.
				if (bcd != null && !testResult.FromTest)
				{
					if (file.fileData == null)
					{
						File.Delete(file.fileName);
					}
					else
					{
						file.fileData.Dispose();
					}
				}
				// The first template that gets this far is the result, and no later template is
				// tried.
				matched = true;
				testResult.Match = true;
				testResult.Template = key.Key;
				testResult.Layout = key.Value;
				break;
			}
			// When no template matched, the run fails with code 6, with any load or match error
			// added to the message.
			if (!matched)
			{
				string message = Resources.temp;
				if (error.Length > 0)
				{
					message = message + ": " + error;
				}
				engine.Close();
				HandleError(sbcRunner, 6, sbcRunner.Start, "", "", file.fileName, message);
				DeleteFolder(splitFolder);
				result[0] = message;
				result[1] = (result[2] = "");
				return result;
			}
			DeleteFolder(splitFolder);
			return result;
		}

		/// <summary>
		/// Keeps a per-job counter in a text file under the common application data folder. The
		/// first call writes 1 and returns 0. Each later call returns the stored value and stores
		/// the next one, wrapping after 7 to 0, so the returns cycle 0..7. Reset stores 1 and
		/// returns 0. Unreadable content counts as 0, and any failure returns the value found so
		/// far.
		/// </summary>
		public static int PBCounter(string jobName, bool reset)
		{
			int result = 0;
			try
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\SplitBarcode\\counters\\" + jobName + ".txt";
				// A bad path makes GetDirectoryName show a message and return an empty string, and
				// creating that folder then throws into the catch below.
				Directory.CreateDirectory(GetDirectoryName(path, 10));
				if (File.Exists(path))
				{
					string content = File.ReadAllText(path);
					int counter = 0;
					int.TryParse(content, out counter);
					if (reset)
					{
						counter = 1;
						result = 0;
					}
					else
					{
						result = counter;
						counter++;
						if (counter > 7)
						{
							counter = 0;
						}
					}
					File.WriteAllText(path, counter.ToString());
				}
				else
				{
					File.WriteAllText(path, "1");
				}
				return result;
			}
			catch
			{
				return result;
			}
		}
	}
}
