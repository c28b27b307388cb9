/*
 * Console entry point that opens one server document in a desktop editor. Main reads the job
 * either from an ldedit: command or from an XML file, downloads the content for edit actions, and
 * moves both files into a fresh temporary folder. It then matches the MIME type against configured
 * patterns to start Word, PowerPoint, Excel, Visio or MS Project through COM, locking the server
 * document first. Unknown types, and applications below the required major version, go to
 * LaunchOsDefinedEditor instead. That method watches the file until the editor releases it and
 * offers to save changes back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LDEditNow.WSClient;
using LDEditNow.WSClient.Contracts;
using NLog;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using System.Globalization;
using Microsoft.Win32;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace alrifen
{
	internal class Program
	{
		/// <summary>
		/// Two signatures for the same user32 entry point; ActivateApp passes a MainWindowHandle to
		/// the IntPtr one.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SetForegroundWindow")]
			private static extern bool SetForegroundWindow(System.IntPtr hWnd);
			[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint="SetForegroundWindow")]
			private static extern bool SetForegroundWindow(long hWnd);

		[System.Runtime.InteropServices.DllImport("user32", EntryPoint="FindWindow")]
			private static extern long FindWindow(String lpClassName, String lpWindowName);

		// A list of all office extensions supported
		private static IList<string> officeExtensions = new List<string> {"doc", "docx", "xls", "ppt", "pptx", "xlsx", "dot", "docm", "dot", "dotx", "dotm", "xlsm", "xlt", "xltx", "xltm", "xlsb", "xlam", "pptm", "pot", "potx", "potm", "ppam", "ppsx", "ppsm" };

		/// <summary>
		/// Main compares the document's extension with this list to send it straight to the editor
		/// the OS picks; this class adds no entries.
		/// </summary>
		private static List<string> oasisExtensions = new List<string>();

		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Main returns one of these as the process exit code. An exception that escapes Main, for
		/// example from the temp-folder, move or download steps, ends the process without any of
		/// them.
		/// </summary>
		private enum ExitCode
		{
			Success = 0,
			InvalidArguments = 1,
			InvalidCommand = 2,
			ExtensionNotAuthorized = 3,
			AddinNotReady = 4,
			DocumentLocked = 5,
			UnknownError = 10
		}

		private static int Main (string[] args)
		{
			logger.Info ("Started");
			var version = System.Reflection.Assembly.GetExecutingAssembly ().GetName ().Version.ToString ();
			logger.Debug ("Assembly version: {0}", version);

			// Resource lookups follow CurrentUICulture, so copying the formatting culture makes
			// messages appear in the user's regional language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

			if (args.Length == 0) {
				logger.Error ("EditNow have exited because no arguments have been found");
				return (int)ExitCode.InvalidArguments;
			}

			logger.Info ("EditNow called with this parameter : " + args [0]);

			Console.WriteLine ("Retrieving the document's metadata");

			InitiateSSLTrust ();

			string xmlfilepath;
			EditNowDocument doc;

			// An ldedit: argument goes to EditNowCommand, which yields both the document
			// description and the XML path; any other argument is read as the path of an XML file
			// already on disk, and a missing file throws.
			if (args [0].StartsWith ("ldedit:")) {
				CommandProcessResult processInfo = EditNowCommand.ProcessCommand (args [0]);
				if (processInfo == null) {
					logger.Error ("An error has occured during the BootStrap download");
					return (int)ExitCode.InvalidCommand;
				}
				doc = processInfo.Document;
				xmlfilepath = processInfo.FilePath;
			} else {
				xmlfilepath = args [0];
				using (FileStream fs = File.OpenRead (xmlfilepath)) {
					doc = SerializationHelper.Deserialize<EditNowDocument> (fs);
				}
			}

			// The first authorized extension names the downloaded file; an empty list throws here.
			var firstAuthorizedExtension = doc.document.authorizedExtensions [0];

			// Template extensions are refused as the first entry before anything is downloaded.
			if ("dot".Equals (firstAuthorizedExtension) || "pot".Equals (firstAuthorizedExtension) || "xlt".Equals (firstAuthorizedExtension) ||
				"dotx".Equals (firstAuthorizedExtension) || "potx".Equals (firstAuthorizedExtension) || "xltx".Equals (firstAuthorizedExtension)) {
				MessageBox.Show ("first authorized extension returned by EditNow Boot strap must not be a template extension (dot, pot, xlt, ...)");
				return (int)ExitCode.ExtensionNotAuthorized;
			}
			// Example: for C:\t\job.xml and the extension docx, the download goes to
			// C:\t\job.xml.docx next to the XML file.
			string docfilepath = xmlfilepath + "." + firstAuthorizedExtension;

			logger.Debug ("Downloading Office doc to " + docfilepath);

			Console.WriteLine ("SolviVo is downloading the document, please wait...");

			logger.Debug ("xmlfilepath: " + xmlfilepath);
			logger.Debug ("document filename: " + doc.document.fileName);

			// log the download
			if (doc.actionSelector == EditNowAction.editExisting || doc.actionSelector == EditNowAction.editForTemplateCreation) {
				logger.Info ("action selected: " + doc.actionSelector.ToString ());
				// Only edit actions fetch content. For createNew the Office application creates
				// the file later, and any other action ends with UnknownError before temp files
				// are touched.
				DownloadDocumentFromSolvivo (doc, docfilepath);
			} else if (doc.actionSelector == EditNowAction.createNew) {
				logger.Info ("Creation of new Document");
			} else {
				logger.Info ("Unknown action : " + doc.actionSelector.ToString ());
				return (int)ExitCode.UnknownError;
			}

			var directoryName = Path.GetDirectoryName (xmlfilepath);
			logger.Debug ("directoryName: " + directoryName);

			var xmlfileName = Path.GetFileName (xmlfilepath);

			// Create a temporary folder
			logger.Debug ("Create a temporary folder");
			// Each run gets its own randomly named folder under the temp path, so two sessions for
			// documents with the same name do not collide.
			string tmpPath = null;
			try {
				tmpPath = GetTemporaryDirectory ();
				logger.Debug ("tmpPath: " + tmpPath);
			} catch (Exception e) {
				logger.Error (e, "Error creating the temporary folder");
				throw e;
			}

			// The server file name is cleaned for disk use: the XML keeps the base name with .tmp,
			// and the document keeps the full cleaned name. Example: "Q1:plan.docx" gives
			// "Q1_plan.tmp" and "Q1_plan.docx".
			var cleanfName = StripIllegalChars (doc.document.fileName);
			var cleanfNameWithoutExt = Path.GetFileNameWithoutExtension (cleanfName);

			// Move the XML file to temporary folder
			cleanfName = cleanfNameWithoutExt + ".tmp";
			logger.Debug ("cleanfName: " + cleanfName);

			logger.Debug ("sourceFname: " + Path.Combine (directoryName, xmlfileName));
			logger.Debug ("targetFname: " + Path.Combine (tmpPath, cleanfName));
			try {
				// After this move the original xmlfilepath no longer exists.
				File.Move (Path.Combine(directoryName, xmlfileName), Path.Combine(tmpPath, cleanfName));
			} catch (Exception e) {
				logger.Error (e, "Error moving the XML file");
				throw e;
			}

			// Move the document file to the temporary folder
			cleanfName = StripIllegalChars (doc.document.fileName);

			logger.Debug ("sourceFname: " + docfilepath);
			logger.Debug ("targetFname: " + Path.Combine (tmpPath, cleanfName));
			try {
				// For createNew nothing was downloaded, so there is nothing to move; the path
				// computed below is where the application will save the new document.
				if (doc.actionSelector != EditNowAction.createNew)
					File.Move (docfilepath, Path.Combine(tmpPath, cleanfName));
			} catch (Exception e) {
				logger.Error (e, "Error moving the document file");
				throw e;
			}

			// From here docfilepath, FileName and saveFilePath all point at the document inside
			// the temp folder.
			docfilepath = Path.Combine (tmpPath, cleanfName);
			logger.Debug ("docfilepath: " + docfilepath);

			object FileName = docfilepath;
			object saveFilePath = docfilepath;

			// Missing.Value makes every optional COM argument passed as ShowMsg take its default.
			object ReadOnly = false, Visible = true, ShowMsg = System.Reflection.Missing.Value;

			// A document whose extension is in oasisExtensions skips the MIME matching entirely,
			// but it is still locked first.
			if (oasisExtensions.Contains(doc.document.fileExtension))
			{
				logger.Info("Document is an OOo Document (extension = " + doc.document.fileExtension + ")");
				logger.Info("Let the OS decide what editor to launch ...");
				
				if (!LockDocumentForEdit(doc, FileName))
					return (int) ExitCode.DocumentLocked;
				
				LaunchOsDefinedEditor(docfilepath, doc);
				return (int) ExitCode.Success;
			}
			else
			{
				// Each matching branch below runs in turn, with no else between them, so if a MIME
				// type matches several patterns, several applications are started in the order
				// Word, PowerPoint, Excel, Visio, Project.
				var knownMimetype = false;
				logger.Info ("Selection MS Office Application with mimetype : \"" + doc.document.mimetype + "\"");
				
				// Check if the MIME type is a MS Word
				logger.Debug("Try to match {0} with Word MIMEs following this regex: {1}", doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.WordSupportedMimeRegex]);
				// The pattern comes from appSettings; if the key is missing, Regex.IsMatch
				// receives null and throws ArgumentNullException.
				if (System.Text.RegularExpressions.Regex.IsMatch (doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.WordSupportedMimeRegex])) {

					knownMimetype = true;

					// The add-in is checked before locking, so a disabled add-in leaves the server
					// document untouched while WaitThenExit waits for Escape.
					if (!IsAddinEnabled("Word"))
						return WaitThenExit("Word");

					if (!LockDocumentForEdit (doc, FileName))
						return (int)ExitCode.DocumentLocked;


					// Starts a new application instance through COM from its class ID.
					Microsoft.Office.Interop.Word.Application winword = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance (Type.GetTypeFromCLSID (new Guid ("000209FF-0000-0000-C000-000000000046")));
					winword.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityByUI;
					
					logger.Info("Version of office detected : " + winword.Version);

					short officeVersion;
					// The first two characters of the version string are read as the major number.
					// "16.0" gives 16 and carries on; "9.0" gives "9.", which does not parse and
					// falls back, as does any major below 11.
					if (!short.TryParse(winword.Version.Substring(0, 2), out officeVersion) || officeVersion < 11) {
						LaunchOsDefinedEditor(docfilepath, doc);
						return (int)ExitCode.Success;
					}

					winword.Visible = true;
					winword.Activate ();

					try {
						if (doc.actionSelector == EditNowAction.editExisting || doc.actionSelector == EditNowAction.editForTemplateCreation) {
							logger.Debug ("EditNowAction is edit or createFromTemplate");

							// Every optional argument takes its default. Errors here are only
							// logged, and Main still ends with Success.
							Document myDoc = winword.Documents.Open(ref FileName, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg,
								ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, 
								ref ShowMsg, ref ShowMsg);
							logger.Debug ("document opened");
						} else {
							// A new blank document is saved straight away to the temp path, so a
							// file exists under the expected name.
							Document myDoc = winword.Documents.Add (ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg);
							myDoc.SaveAs (ref FileName, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg,
								ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg, ref ShowMsg);
						}

						// Marking the Normal template as saved stops Word from asking to save it
						// when it closes.
						winword.NormalTemplate.Saved = true;
					} catch (Exception ex) {
						logger.Error ("Error when opening word : " + ex);
					}
				}

				// Check if the MIME type is a MS Powerpoint
				logger.Debug("Try to match {0} with Popwerpoint MIMEs following this regex: {1}", doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.PowerpointSupportedMimeRegex]);
				if (System.Text.RegularExpressions.Regex.IsMatch (doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.PowerpointSupportedMimeRegex])) {
					knownMimetype = true;

					if (!IsAddinEnabled("PowerPoint"))
						return WaitThenExit("PowerPoint");

					if (!LockDocumentForEdit (doc, FileName))
						return (int)ExitCode.DocumentLocked;

					Microsoft.Office.Interop.PowerPoint.Application pptApplication = (Microsoft.Office.Interop.PowerPoint.Application)Activator.CreateInstance (Type.GetTypeFromCLSID (new Guid ("91493441-5A91-11CF-8700-00AA0060263B")));
					pptApplication.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityByUI;
					short officeVersion;
					if (!short.TryParse(pptApplication.Version.Substring(0, 2), out officeVersion) || officeVersion < 11) {
						LaunchOsDefinedEditor(docfilepath, doc);
						return (int)ExitCode.Success;
					}
					
					pptApplication.Visible = MsoTriState.msoTrue;

					try {
						if (doc.actionSelector == EditNowAction.editExisting || doc.actionSelector == EditNowAction.editForTemplateCreation) {
							File.Move (docfilepath, (string)FileName);
							Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = pptApplication.Presentations.Open ((string)FileName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);

						} else {
							// The new presentation is created with a window and saved in the
							// default format to the temp path.
							Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = pptApplication.Presentations.Add (MsoTriState.msoTrue);
							pptPresentation.SaveAs ((string)FileName, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);

						}
					} catch (Exception ex) {
						logger.Error ("Error when opening power point : " + ex);
					}
				}

				// Check if the MIME type is a MS Excel
				logger.Debug("Try to match {0} with Excel MIMEs following this regex: {1}", doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.ExcelSupportedMimeRegex]);
				if (System.Text.RegularExpressions.Regex.IsMatch (doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.ExcelSupportedMimeRegex])) {
					knownMimetype = true;

					if (!IsAddinEnabled("Excel"))
						return WaitThenExit("Excel");

					if (!LockDocumentForEdit (doc, FileName))
						return (int)ExitCode.DocumentLocked;
					
					// Declared outside the try so that the version check and its retry below can
					// reach it.
					Microsoft.Office.Interop.Excel.Application excelApplication = null;
					try {
						excelApplication = (Microsoft.Office.Interop.Excel.Application)Activator.CreateInstance (Type.GetTypeFromCLSID (new Guid ("00024500-0000-0000-C000-000000000046")));
						excelApplication.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityByUI;
						} catch (Exception ex) {
						// Here a failure to start the application is shown to the user and ends
						// with UnknownError.
						MessageBox.Show ("An Error occured :" + ex.Message);
						return (int)ExitCode.UnknownError;
						}
					try {
						
						logger.Info("Version of office detected : " + excelApplication.Version);
	
						short officeVersion;
						if (!short.TryParse(excelApplication.Version.Substring(0, 2), out officeVersion) || officeVersion < 11) {
							LaunchOsDefinedEditor(docfilepath, doc);
							return (int)ExitCode.Success;
						}
					} catch (Exception) {
						// If reading the version throws, the thread culture is set to en-US and
						// the check runs once more; a second failure escapes Main.
						logger.Info("Go to hack to correct this MS Office Bug");
						Thread.CurrentThread.CurrentCulture = new CultureInfo ("en-US");
						short officeVersion;
						if (!short.TryParse(excelApplication.Version.Substring(0, 2), out officeVersion) || officeVersion < 11) {
							LaunchOsDefinedEditor(docfilepath, doc);
							return (int)ExitCode.Success;
						}
					}

					excelApplication.Visible = true;

					try {
						if (doc.actionSelector == EditNowAction.editExisting || doc.actionSelector == EditNowAction.editForTemplateCreation) {

							Microsoft.Office.Interop.Excel.Workbook workbook = null;

							try
							{
								workbook = excelApplication.Workbooks.Open((string)FileName, ShowMsg, false, ShowMsg,
									ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg,
									ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg);
								
								// If the workbook's full name differs from the expected path, the
								// temp file is deleted and the workbook is saved there in shared
								// mode, so later steps find it under that name.
								if (!workbook.FullName.Equals (FileName)) {
									File.Delete ((string)FileName);
									workbook.SaveAs (FileName, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlShared, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg);
								}

							}catch (Exception)
							{
								// The same open is retried under the en-US culture; a failure here
								// reaches the outer catch and is only logged.
								Thread.CurrentThread.CurrentCulture = new CultureInfo ("en-US");
								workbook = excelApplication.Workbooks.Open((string)FileName, ShowMsg, false, ShowMsg,
									ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg,
									ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg);

								if (!workbook.FullName.Equals (FileName)) {
									File.Delete ((string)FileName);
									workbook.SaveAs (FileName, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlShared, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg);
								}
							}

						} else {
							Microsoft.Office.Interop.Excel.Workbook workbook = null;
							try {

								try {
									workbook = excelApplication.Workbooks.Add (System.Reflection.Missing.Value);

								} catch (Exception) {
									Thread.CurrentThread.CurrentCulture = new CultureInfo ("en-US");
									workbook = excelApplication.Workbooks.Add (System.Reflection.Missing.Value);
								}


							} finally {
								// The finally saves whatever workbook exists to the temp path; if
								// both Add attempts failed, workbook is null and nothing is saved.
								if (workbook != null) {
									workbook.SaveAs (saveFilePath, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, ShowMsg, ShowMsg, ShowMsg, ShowMsg, ShowMsg);
								}
							}
						}
						

					} catch (Exception ex) {
						logger.Error ("An error occurred:" + ex);
					}
				}

				logger.Info ("Selection MS Office Application with mimetype : \"" + doc.document.mimetype + "\"");

				// Check if the MIME type is a MS Visio
				logger.Debug("Try to match {0} with Visio MIMEs following this regex: {1}", doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.VisioSupportedMimeRegex]);
				// Visio has no add-in check, so only the lock stands between matching and starting
				// the application.
				if (System.Text.RegularExpressions.Regex.IsMatch (doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.VisioSupportedMimeRegex])) {
					logger.Debug("Visio match found");
					knownMimetype = true;

					logger.Debug("knownMimetype: {0}", knownMimetype);

					if (!LockDocumentForEdit (doc, FileName))
						return (int)ExitCode.DocumentLocked;

					Microsoft.Office.Interop.Visio.Application visioApplication = (Microsoft.Office.Interop.Visio.Application)Activator.CreateInstance (Type.GetTypeFromCLSID (new Guid ("00021A20-0000-0000-C000-000000000046")));

					logger.Info("Version of office detected : " + visioApplication.Version);

					short officeVersion;
					// Visio and Project need major 15 or later, stricter than the 11 used for
					// Word, PowerPoint and Excel.
					if (!short.TryParse(visioApplication.Version.Substring(0, 2), out officeVersion) || officeVersion < 15) {
						LaunchOsDefinedEditor(docfilepath, doc);
						return (int)ExitCode.Success;
					}

					visioApplication.Visible = true;

					try {
						// Only editExisting opens a file; for other actions Visio is left running
						// with no document.
						if (doc.actionSelector == EditNowAction.editExisting) {
							logger.Debug ("EditNowAction is edit");
							visioApplication.Documents.Open ((string)FileName);
							logger.Debug ("document opened");
						}
					} catch (Exception ex) {
						logger.Error ("Error when opening word : " + ex);
					}
				}

				logger.Info ("Selection MS Office Application with mimetype : \"" + doc.document.mimetype + "\"");

				// Check if the MIME type is a MS Project
				logger.Debug("Try to match {0} with MS Project MIMEs following this regex: {1}", doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.MSProjectSupportedMimeRegex]);
				if (System.Text.RegularExpressions.Regex.IsMatch (doc.document.mimetype, System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.MSProjectSupportedMimeRegex])) {
					logger.Debug("MS Project match found");
					knownMimetype = true;

					logger.Debug("knownMimetype: {0}", knownMimetype);

					if (!IsAddinEnabled("MS Project"))
						return WaitThenExit ("MS Project");

					if (!LockDocumentForEdit (doc, FileName))
						return (int)ExitCode.DocumentLocked;

					Microsoft.Office.Interop.MSProject.Application msprojApplication = (Microsoft.Office.Interop.MSProject.Application)Activator.CreateInstance (Type.GetTypeFromCLSID (new Guid ("36D27C48-A1E8-11D3-BA55-00C04F72F325")));
					// Turns off the welcome screen, alerts and link-update prompts, so FileOpenEx
					// runs without waiting for dialogs.
					msprojApplication.ShowWelcome = false;
					msprojApplication.DisplayAlerts = false;
					msprojApplication.AskToUpdateLinks = false;

					logger.Info ("Version of office detected : " + msprojApplication.Version);

					short officeVersion;
					if (!short.TryParse(msprojApplication.Version.Substring(0, 2), out officeVersion) || officeVersion < 15) {
						LaunchOsDefinedEditor(docfilepath, doc);
						return (int)ExitCode.Success;
					}

					msprojApplication.Visible = true;

					try {
						if (doc.actionSelector == EditNowAction.editExisting) {
							logger.Debug ("EditNowAction is edit");

							// Opens the file with read-write pool access and every other option at
							// its default.
							msprojApplication.FileOpenEx ((string)FileName, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.MSProject.PjPoolOpen.pjPoolReadWrite, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

							logger.Debug ("document opened");
						}
					} catch (Exception ex) {
						logger.Error ("Error when opening word : " + ex);
					}
				}

				// No pattern matched, so the document is locked and handed to the editor the OS
				// picks.
				if (!knownMimetype) {

					if (!LockDocumentForEdit (doc, FileName))
						return (int)ExitCode.DocumentLocked;

					logger.Info ("Let the OS decide what editor to launch ...");
					LaunchOsDefinedEditor(docfilepath, doc);
					return (int) ExitCode.Success;
				} else {
					// We don't need to delete any XLS file, as we don't have them locally.

					if (doc.document.mimetype != "application/vnd.ms-excel" && doc.actionSelector != EditNowAction.editExisting && doc.actionSelector != EditNowAction.editForTemplateCreation) {
						// Cleaning up temp fies
						logger.Info ("Cleaning up temp files");
						Console.WriteLine ("Cleaning up temp files");

						// The office processes end after shutting down the application. But we assume, that the user is saving everything before he quits the application,
						// and therefore the file is no longer used. Anyway we have to wait until the file is closed, in order to be able to delete the file.
						IOException lastError;
						// Checks once a second whether the file can be opened read-write, meaning
						// the editor has released it. There is no time limit, so the process stays
						// until the user closes the document. This runs only for created documents
						// that are not application/vnd.ms-excel.
						do {
							try {
								Thread.Sleep (1000);
								lastError = null;

								var fs = File.Open ((string)FileName, FileMode.Open, FileAccess.ReadWrite);
								fs.Close ();

								Console.WriteLine ("Closing io file");
								logger.Info ("Closing io file");
							} catch (IOException e) {
								lastError = e;
							}
						} while (lastError != null);

						// A deletion failure is only logged, and the exit still reports Success.
						CleanUpFile ((string)FileName);
					}
					return (int)ExitCode.Success;
				}

			}


		}

		/// <summary>
		/// Builds one character class from every invalid file-name and path character, escaped, and
		/// replaces each match with an underscore, so the name keeps its length.
		/// </summary>
		private static string StripIllegalChars (string fName)
		{
			string regex = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(regex)));

			return r.Replace(fName, "_");
		}
		/// <summary>
		/// Only editExisting touches server locks; every other action returns true at once.
		/// Exceptions from LDProxy are logged and still give true, so a failing server call does
		/// not stop editing; false comes only from a lock that survives the unlock attempt.
		/// </summary>
		private static bool LockDocumentForEdit (EditNowDocument doc, object fileName)
		{
			logger.Debug ("Locking the doc");
			try {
				// if it is editing, lock it.
				if (doc.actionSelector == EditNowAction.editExisting) {
					// isLocked arrives as text, and only the exact lowercase "true" starts an
					// unlock attempt.
					if ("true".Equals (doc.document.isLocked)) {
						logger.Debug ("The document is locked. trying to unlock it.");
						LDProxy.unlockDocument ((string)fileName);
						logger.Debug ("unlockDocument performed");
					}

					if (LDProxy.isLocked ((string)fileName)){
						logger.Warn ("The document is STILL LOCKED!");
						MessageBox.Show (alrifen.Resources.Messages.DOCUMENT_ALREADY_LOCKED);
						return false;
					}

					logger.Debug ("trying to lock the document");
					LDProxy.lockDocument ((string)fileName);
					logger.Debug ("lockDocument performed");
				}
			} catch (Exception e) {
				logger.Warn (e, "Exception during locking");
			}

			return true;
		}

		/// <summary>
		/// Reads LoadBehavior from the add-in's key under the current user first, then under the
		/// local machine. Any value other than 3 found for the current user decides false without
		/// looking further. A missing value (-1) or a missing key falls through to the machine
		/// check. Examples: user 2 gives false; user missing and machine 3 gives true; both missing
		/// give false.
		/// </summary>
		private static bool IsAddinEnabled(string appName)
		{
			try {
				using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\" + appName + @"\AddIns\DorneVo.AddinModule")) {
					if (key != null) {
						// A value stored as anything other than an int makes the cast throw; that
						// is logged, and the machine hive is still checked.
						var loadBehavior = (int)key.GetValue("LoadBehavior", -1);
						Console.WriteLine("LoadBehavior CU: {0}", loadBehavior);

						// 3 indicates an enabled addin.
						if (loadBehavior == 3) {
							return true;
						}

						// Check if the registry entry is not there. Thus checking onto LM is needed then.
						if (loadBehavior != -1) {
							return false;
						}
					} else {
						logger.Info("key not found on CurrentUser path");
					}
				}
			}
			catch (Exception e) {
				logger.Error("exception during key verifying");
				logger.Error ("Error when checking addin-enabled : " + e);
			}

			try {
				using (var key = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Office\" + appName + @"\AddIns\DorneVo.AddinModule")) {
					if (key != null) {
						var loadBehavior = (int)key.GetValue("LoadBehavior", -1);
						Console.WriteLine("LoadBehavior LM: {0}", loadBehavior);

						if (loadBehavior == 3) {
							return true;
						}
					} else {
						logger.Info("key not found on LocalMachine path");
					}
				}
			}
			catch (Exception e) {
				logger.Error("exception during key verifying");
				logger.Error ("Error when checking addin-enabled : " + e);
			}

			return false;
		}

		/// <summary>
		/// Blocks the console until Escape, then returns AddinNotReady, which Main returns
		/// directly; the document is not yet locked at this point.
		/// </summary>
		private static int WaitThenExit(string appName)
		{
			logger.Warn ("WaitThenExit()");
			logger.Warn("SolviVo Office Addin seems to be disabled for " + appName);
			Console.WriteLine ("SolviVo Office Addin seems to be disabled for " + appName);
			Console.WriteLine ("Press ESC to exit");
			// Spins until a key is available, then reads keys, ignoring every key except Escape.
			do {
				while (!Console.KeyAvailable) {
				}
			} while (Console.ReadKey (true).Key != ConsoleKey.Escape);
			return (int)ExitCode.AddinNotReady;
		}

		public static string GetTemporaryDirectory ()
		{
			// The directory is created before returning, so callers can move files straight into
			// it.
			string tempDirectory = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
			Directory.CreateDirectory (tempDirectory);
			return tempDirectory;
		}

		/// <summary>
		/// Changes settings for every later HTTP request in the process: the allowed protocols, and
		/// a certificate callback that accepts only certificates with no policy errors. Any failure
		/// while setting them is only logged.
		/// </summary>
		public static void InitiateSSLTrust ()
		{
			try {
				// Enable SSL/HTTPS
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

				// Accept only valid server certificates
				System.Net.ServicePointManager.ServerCertificateValidationCallback =
				new System.Net.Security.RemoteCertificateValidationCallback(
					delegate (object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) {
						return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
					}
				);
			} catch (Exception e) {
				logger.Error (e, "Error disabling SSL Trust");
			}
		}

		/// <summary>
		/// Builds the URL from the request's base URL, the word download and the query string from
		/// LDProxy, attaches every cookie from the request info plus the session ID as ldoc-sid,
		/// and writes the response to docfilepath. Main calls this only for the two edit actions,
		/// so url is always set before use.
		/// </summary>
		private static void DownloadDocumentFromSolvivo (EditNowDocument doc, string docfilepath)
		{

			var url = "";

			CookieInfo[] cookies = doc.requestInfo.cookies;
			string qs = LDProxy.getDestinationFieldPathsQueryString (doc.document, doc.requestInfo);

			if (doc.actionSelector == EditNowAction.editExisting || doc.actionSelector == EditNowAction.editForTemplateCreation) {
				url = doc.requestInfo.BaseUrl + "download" + qs;
			}

			logger.Info ("Connecting to " + url);

			CookieAwareWebClient wc = new CookieAwareWebClient ();
			wc.Cookies = new CookieContainer ();
			// Each cookie is bound to the download URI, so it is sent with that host and path.
			foreach (CookieInfo c in cookies)
				wc.Cookies.Add (new Uri (url), 
					new System.Net.Cookie (c.name, c.value));

			if (!string.IsNullOrEmpty (doc.requestInfo.Sid)) {
				wc.Cookies.Add (new Uri (url), new System.Net.Cookie ("ldoc-sid", doc.requestInfo.Sid));
			}

			wc.Headers.Add ("User-Agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
			// DownloadFile throws on an HTTP or I/O failure, and that exception escapes Main.
			wc.DownloadFile (url, docfilepath);
			logger.Info (docfilepath + " download successful.");
		}

		/// <summary>
		/// A failed delete is written to the console and logged, never rethrown.
		/// </summary>
		private static void CleanUpFile(string fileName)
		{
			logger.Info ("Removing document " + fileName);
			Console.WriteLine ("Removing document " + fileName);
			try {
				File.Delete (fileName);
			} catch (Exception e) {
				Console.WriteLine ("Cought exception: " + e);
				logger.Info (e, "Cought exception");
			}
		}

		/// <summary>
		/// Supports editExisting only; any other action shows a message and returns without opening
		/// anything. The file gets a second extension so that Process.Start opens it in the program
		/// the shell assigns. The method then polls until the editor is done, renames the file
		/// back, saves it if its write time moved forward, and unlocks the server document. Save
		/// and unlock errors are logged.
		/// </summary>
		private static void LaunchOsDefinedEditor (string docpath, EditNowDocument action)
		{
            logger.Info("Office version not supported, loading office and checking lock state.");

            if (action.actionSelector != EditNowAction.editExisting)
            {
                MessageBox.Show(alrifen.Resources.Messages.OFFICE_VERSION_NOT_SUPPORTED);
                logger.Error("SolviVo Addin only supports office 2007 for actions such as Create or New document");
                return;
            }

            var extension = LDProxy.getFileExtention(docpath);
            // Example: if LDProxy returns docx, plan.docx becomes plan.docx.docx while editing and
            // is renamed back afterwards.
            var newPath = docpath + "." + extension;
            File.Move(docpath, newPath);
			
			// Both intervals are read from appSettings in milliseconds, with 60000 and 1000 when a
			// value is missing or not an integer. TryParse zeroes its out value on failure, which
			// is why the defaults are assigned again.
			int timeout = 60000;
			if (!int.TryParse (System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.WaitingProgramTimeout], out timeout)) {
				timeout = 60000;
				logger.Warn("Unable to correctly parse waiting program timeout, hold the default value.");
			}
			
			int checkTimeout = 1000;
			if (!int.TryParse (System.Configuration.ConfigurationManager.AppSettings[ConfigKeys.StillActiveCheckTimeout], out checkTimeout)) {
				checkTimeout = 1000;
				logger.Warn("Unable to correctly parse still active check timeout, hold the default value.");
			}
			
			// Recorded before launch so that a later write by the editor can be detected.
			DateTime originalModTime = new FileInfo(newPath).LastWriteTime;
			// launch office designer
			Process proc = Process.Start(newPath);
			IOException lastError = null;
			bool processEnded = false;
			int time = 0;
			bool fileCheckDialogShown = false;
			// The loop ends once the file opens read-write and the process counts as ended.
			// Example: the editor holds the file, so opening fails and processEnded becomes true;
			// when the user closes it, opening succeeds and the loop stops.
			do {
				try {
					Thread.Sleep(checkTimeout);
					time += checkTimeout;
					lastError = null;
					var fs = File.Open (newPath, FileMode.Open, FileAccess.ReadWrite);
					fs.Close ();

					// if the waiting timeout has elapsed
					if (!processEnded && time > timeout) {
						if (!fileCheckDialogShown) {
							var resultDialog = MessageBox.Show (Resources.Messages.PROMPT_SAVE_IN_SOLVIVO, Resources.Messages.SAVE_IN_SOLVIVO,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question);

							if (DialogResult.Yes.Equals (resultDialog)) {
								time = 0;
								fileCheckDialogShown = true;
							} else {
								File.Move (newPath, docpath);
								LDProxy.unlockDocument (docpath, action.document);
								return;
							}
						}
					}
					try {
						// Process.Start returns null when no new process was started; in that case
						// the process counts as ended only after the user has answered Yes.
						if (proc == null ? fileCheckDialogShown : proc.HasExited)
							processEnded = true;
					}
					catch (Exception) {
						
					}
				} catch (IOException e) {
					lastError = e;
					// A failed open means the editor holds the file; the loop goes on until the
					// file is released, and from then on the process counts as ended.
					processEnded = true;
				}
			} while (lastError != null || !processEnded);

			// check if the file saved has been changed or not
			var fileInfo = new FileInfo(newPath);
			var newModTime = fileInfo.LastWriteTime;
			var modTimeCompareResult = DateTime.Compare(newModTime, originalModTime);
			// Only a strictly later write time counts as a change.
			bool fileChanged = modTimeCompareResult > 0;
			logger.Debug("fileChanged: " + fileChanged.ToString());
			// The original name is restored before saving, so LDProxy.save gets the path the
			// document was downloaded under.
			File.Move(newPath, docpath);

			// if the doc has been changed, lets resave
			try {
				if (fileChanged) {

					// A Yes given at the timeout prompt already counts as consent, so the save
					// runs without asking a second time.
					if (fileCheckDialogShown){
						LDProxy.save (docpath);
					} else {
						var resultDialog = MessageBox.Show (Resources.Messages.PROMPT_SAVE_IN_SOLVIVO, Resources.Messages.SAVE_IN_SOLVIVO, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
						if (DialogResult.Yes.Equals(resultDialog))
							LDProxy.save (docpath);
					}
				}

				// now we can get rid of the lock
				LDProxy.unlockDocument (docpath, action.document);
			} catch (Exception e) {
				logger.Error ("Couldn't save in SolviVo, an error occurred : " + e);
			}
		}

		/// <summary>
		/// Reads the file type for the extension from the classes root, then that type's open
		/// command. The first quoted part of the command is taken as the program path and started
		/// with a macro URL that loads the temp file. Example: the command "C:\P\editor.exe" -o
		/// "%1" gives C:\P\editor.exe. A missing key or an unquoted command throws.
		/// </summary>
		private static void launchOpenOffice (String tempFilePath, String fileExtension, String mimetype)
		{
			logger.Info("Using mime type (from the registry) to load the document with with openoffice. Extension:" + fileExtension);
			String progid;
			
			using (RegistryKey baseKey = Registry.ClassesRoot.OpenSubKey("." + fileExtension)) {
				string mimeType = (string)baseKey.GetValue("");
				using (RegistryKey openKey = Registry.ClassesRoot.OpenSubKey(mimeType + "\\shell\\open\\command")) {
					progid = (string)openKey.GetValue("");
				}
			}
			
			String[] splitter = new string[] {"\""};
			String pfad = progid.Split (splitter, StringSplitOptions.None) [1];
			System.Diagnostics.Process.Start(pfad,"macro:///EditNowOOo.launcher.load(\""+tempFilePath+"\")");
		}

		/// <summary>
		/// Activates the app.
		/// </summary>
		/// <param name='processName'>
		/// Process name.
		/// </param>
		private static void ActivateApp (string processName)
		{
			// activate app
			Process[] procList = Process.GetProcessesByName (processName);
			// Brings the first process with that name to the foreground; if none is running,
			// nothing happens.
			if (procList.Length != 0) SetForegroundWindow (procList [0].MainWindowHandle);
		}

		/// <summary>
		/// Activates the app by ProcessId
		/// </summary>
		/// <param name='processId'>
		/// Process id.
		/// </param>
		private static void ActivateApp (int processId)
		{
			Process process = Process.GetProcessById (processId);
			if (process != null)
				SetForegroundWindow (process.MainWindowHandle);
		}

		/// <summary>
		/// Returns the processId of the Process with the MainWindowTitle containing the text in Param AppId
		/// </summary>
		/// <param name='AppId'>
		/// Application Name(or string) in the MainWindowTitle
		/// </param>
		public static int GetProcessIdByWindowTitle (string AppId)
		{
			// Returns the first process, in enumeration order, whose main window title contains
			// the text (a case-sensitive match); Int32.MaxValue means none was found.
			Process[] processList = Process.GetProcesses ();

			for (int i = 0; i < processList.Length; i++) {
				if (processList [i].MainWindowTitle.Contains (AppId)) {
					return processList [i].Id;
				}
			}

			return Int32.MaxValue;
		}

	}



}
