/*
 * Wraps a Word document, Excel workbook or PowerPoint presentation held as a plain object and
 * gives all three one set of operations: reading name, path and built-in properties, saving in
 * place or to a file the user picks, closing, and exporting to PDF. Each method tests the runtime
 * type with is and casts to the matching interop type, so an object of any other type is simply
 * skipped by every branch. Office failures are mostly caught here, then logged or shown in a
 * message box rather than passed to the caller. Property reads go through getProperties, which
 * refreshes the cached properties field on each call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DorneVo.Resources;
using NLog;
using Office = Microsoft.Office.Core;
using PPT = Microsoft.Office.Interop.PowerPoint;
using WORD = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;


namespace DorneVo
{
	/// <remarks>
	/// This is a wrapper for the Office document to work in the same way both for Excel,Word and Powerpoint.
	/// </remarks>
	public class OfficeDocument
	{
		private static NLog.Logger log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The wrapped Office object; every method branches on whether it is a WORD.Document,
		/// Excel.Workbook or PPT.Presentation.
		/// </summary>
		private object document;

		/// <summary>
		/// Set only by getProperties, which overwrites it on each call; it stays null until that
		/// method finds a known document type.
		/// </summary>
		private Office.DocumentProperties properties;
		/// <summary>
		/// The document object could be a WORD document, an EXCEL one ora PowerPoint document.
		/// </summary>
		/// <param name="document">The generic Document object</param>
		public OfficeDocument(object document)
		{
			this.document = document;
		}
		/// <summary>
		/// Fills Title and Subject only where they are empty, so values already in the document are
		/// kept. A non-string value reads as null through the as cast and is replaced too. Example:
		/// a Title of "" becomes title, while a Title of "Report" is left as is.
		/// </summary>
		public void AddProperties(string title, string filename , string description)
		{
			Office.DocumentProperties properties;
			properties = getProperties();

			Office.DocumentProperty property;
			property = properties["Title"];
			if (string.IsNullOrEmpty(property.Value as string))
			{
				property.Value = title;
			}
			property = properties["Subject"];
			if (string.IsNullOrEmpty(property.Value as string))
			{
				property.Value = description;
			}
		}

		public void askUserForLocalSave(string message)
		{
			// The message is shown as an error first, then reused as the save dialog title.
			MessageBox.Show(
					message,
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
			);

			object missing = System.Type.Missing;

						
			// The dialog's result is not checked; an empty FileName is what stops the method
			// below.
			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.Title = message;
			fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			fileDialog.OverwritePrompt = true;
			fileDialog.ShowDialog();

			// Boxed as object because Word's SaveAs takes every argument by ref; the PowerPoint
			// branch casts it back to string.
			object filepath = fileDialog.FileName;
			if (String.IsNullOrEmpty(fileDialog.FileName)) return;
			
			// Each branch catches its own save failure and shows it with the exception text
			// appended, so a failed save is reported to the user and not rethrown.
			if (document is WORD.Document)
			{
				try
				{
					WORD.Document doc = (WORD.Document)document;
					object oSaveChanges = System.Reflection.Missing.Value;
					object oOriginalFormat = System.Reflection.Missing.Value;
					object oRouteDocument = System.Reflection.Missing.Value;
					object passwordDocument = System.Reflection.Missing.Value;
					object passwordTemplate = System.Reflection.Missing.Value;
					
					doc.SaveAs(ref filepath, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref oSaveChanges, ref oOriginalFormat, ref oRouteDocument, ref passwordDocument, ref passwordTemplate);
				}
				catch (Exception wordException)
				{
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + wordException);
				}
			}
			

			if (document is Excel.Workbook)
			{
				try
				{
					Excel.Workbook doc = (Excel.Workbook)document;
					// Saves the workbook in shared access mode; the remaining arguments are left
					// to Excel's defaults through Missing.
					doc.SaveAs(filepath, missing, missing, missing, missing, missing, Excel.XlSaveAsAccessMode.xlShared, missing, missing, missing, missing, missing);
				}
				catch (Exception excelException)
				{
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + excelException);
				}

			}

			if (document is PPT.Presentation)
			{
				try
				{

					PPT.Presentation presentation = (PPT.Presentation)document;
					string path = (string)filepath;
					// Saves in the default format for the presentation, with the
					// EmbedTrueTypeFonts flag set to false.
					presentation.SaveAs(path, PPT.PpSaveAsFileType.ppSaveAsDefault, Office.MsoTriState.msoFalse);
				}
				catch (Exception pptException)
				{
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + pptException);
				}

			}
		}


		/// <summary>
		/// Returns FullName. A Word failure propagates, an Excel failure is logged and gives the
		/// empty string, a PowerPoint failure is logged and falls through to null, and an object of
		/// any other type also gives null.
		/// </summary>
		public string GetPath()
		{
			string path = "";
			
			if (document is WORD.Document)
			{
				return ((WORD.Document)document).FullName;
			}
			if (document is Excel.Workbook)
			{
				try
				{
					path = ((Excel.Workbook)document).FullName;
				}
				catch (Exception e)
				{
					log.Error(e, "Unable to get filename path");
				}
				return path;
			}
    		
			if (document is PPT.Presentation)
			{
				try
				{
					return ((PPT.Presentation)document).FullName;
				}
				catch (Exception e)
				{
					log.Warn(e, "Exception accessing presentation info");
				}
			}
			return null;
		}

		/// <summary>
		/// Word and PowerPoint read Name without a guard, so their failures propagate; only Excel
		/// is caught, returning an empty string after logging.
		/// </summary>
		public string GetDocumentName()
		{
			string title = "";
			
			if (document is WORD.Document)
			{
				return ((WORD.Document)document).Name;
			}
			if (document is Excel.Workbook)
			{
				try
				{
					title = ((Excel.Workbook)document).Name;
				}
				catch (Exception e)
				{
					log.Error(e, "Unable to get document name" );
				}
				return title;
			}
		
			if (document is PPT.Presentation)
			{
				return ((PPT.Presentation)document).Name;
			}
			return null;
		}

		/// <summary>
		/// Stores the built-in properties collection of whichever type matches in the field. If
		/// none matches, the field's earlier value is returned, which is null before any matching
		/// call.
		/// </summary>
		private Office.DocumentProperties getProperties()
		{
			if (document is WORD.Document)
			{
				properties = (Office.DocumentProperties)((WORD.Document)document).BuiltInDocumentProperties;
			}
			
			if (document is Excel.Workbook)
			{
				properties = (Office.DocumentProperties)((Excel.Workbook)document).BuiltinDocumentProperties;
			}
			
			if (document is PPT.Presentation)
			{
				properties = (Office.DocumentProperties)((PPT.Presentation)document).BuiltInDocumentProperties;
			}
			
			return this.properties;
		}
		/// <summary>
		/// Returns null when the collection gives no property for the name, otherwise the
		/// property's raw value.
		/// </summary>
		private object getProperty(string name)
		{
			
			Office.DocumentProperty property = getProperties()[name];
			if (property == null)
			{
				return null;
			}
			return property.Value;
		}
		/// <summary>
		/// Saves each document type to its current file. Failures are logged with the exception,
		/// while the user sees only the message, without the exception text.
		/// </summary>
		public void LocalSave()
		{

			if (document is WORD.Document)
			{
				try
				{
					((WORD.Document)document).Save();
				}
				catch (Exception exception)
				{
					log.Error(exception, "OfficeDocument.LocalSave Exception");
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
				}
			}
			if (document is Excel.Workbook)
			{
				try
				{
					((Excel.Workbook)document).Save();
				}
				catch (Exception exception)
				{
					log.Error(exception, "OfficeDocument.LocalSave Exception");
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
				}
			}
			if (document is PPT.Presentation)
			{
				try
				{
					((PPT.Presentation)document).Save();
				}
				catch (Exception exception)
				{
					log.Error(exception, "OfficeDocument.LocalSave Exception");
					
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
				}
			}
		}

		#region Public properties and functions
		/// <summary>
		/// These casts throw InvalidCastException if a property holds a non-string value; an absent
		/// property yields null.
		/// </summary>
		public string Comments
		{
			get { return (string)getProperty("Comments"); }
		}

		public string Subject
		{
			get { return (string)getProperty("Subject"); }
		}
		public string Title
		{
			get { return (string)getProperty("Title"); }
		}
		#endregion

		#region Copied methods
		
		/// <summary>
		/// Word takes the three options by ref and Excel by value; PowerPoint's Close takes no
		/// options, so the arguments are ignored for a presentation. Errors are shown in a message
		/// box, not thrown.
		/// </summary>
		internal void Close(object saveChanges , object originalFormat , object routeDocument)
		{
			if (document is WORD.Document)
			{
				try
				{
					WORD.Document word = (WORD.Document)document;
					word.Close(ref saveChanges , ref originalFormat , ref routeDocument );
				}
				catch (Exception wordException)
				{
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + wordException);
				}
			}
			if (document is Excel.Workbook)
			{
				try
				{
					Excel.Workbook excel = (Excel.Workbook)document;
					excel.Close(saveChanges, originalFormat, routeDocument);
				}
				catch (Exception excelException)
				{
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + excelException);
				}
			}
			if (document is PPT.Presentation)
			{
				try
				{
					PPT.Presentation ppt = (PPT.Presentation)document;
					ppt.Close();
				}
				catch (Exception ppException)
				{
					MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + ppException);
				}
				
			}

		}
		
		/// <summary>
		/// GetPath can return null, and Path.GetFileNameWithoutExtension then returns null as well.
		/// Example: a path ending in plan.docx gives plan.
		/// </summary>
		internal string GetFileNameWithoutExtension()
		{
			return Path.GetFileNameWithoutExtension(GetPath());
		}

		/// <summary>
		/// Passes each application's value for discarding changes to Close: wdDoNotSaveChanges for
		/// Word, false as Excel's SaveChanges.
		/// </summary>
		internal void CloseWithoutSaving()
		{
			
			if (document is WORD.Document)
			{
				Close(WORD.WdSaveOptions.wdDoNotSaveChanges, WORD.WdOriginalFormat.wdWordDocument, false);
			}

			if (document is Excel.Workbook)
			{
				Close(false, null, false);
			}

			if (document is PPT.Presentation)
			{
				// Marking the changes as saved makes PowerPoint close without writing them.
				if (((PPT.Presentation)document).Saved == Office.MsoTriState.msoFalse)
				{
					((PPT.Presentation)document).Saved = Office.MsoTriState.msoTrue;
				}
				// Close ignores its arguments for a presentation, so nulls are enough here.
				Close(null, null, null);
			}

		}
		/// <summary>
		/// Writes a PDF of the document to filePath and returns true; any Office failure is logged
		/// and returns false. An object of none of the three types writes nothing yet still returns
		/// true.
		/// </summary>
		internal bool ExportTempPDF(string filePath)
		{
			try
			{
				if (document is WORD.Document)
				{
					WORD.Document word = (WORD.Document)document;
					// Exports the whole document's content optimized for print, without opening
					// the PDF afterwards and without bookmarks.
					word.ExportAsFixedFormat(filePath, WORD.WdExportFormat.wdExportFormatPDF, false, WORD.WdExportOptimizeFor.wdExportOptimizeForPrint, WORD.WdExportRange.wdExportAllDocument, 1, 1, WORD.WdExportItem.wdExportDocumentContent, false, true, WORD.WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true, false, Type.Missing);
				}
				
				if (document is Excel.Workbook)
				{
					Excel.Workbook excel = (Excel.Workbook)document;
					excel.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
				}
				
				if (document is PPT.Presentation)
				{
					PPT.Presentation ppt = (PPT.Presentation)document;
					// Exports all slides at screen quality, without frames or hidden slides and
					// without document properties.
					ppt.ExportAsFixedFormat(filePath, PPT.PpFixedFormatType.ppFixedFormatTypePDF, PPT.PpFixedFormatIntent.ppFixedFormatIntentScreen, Office.MsoTriState.msoFalse, Microsoft.Office.Interop.PowerPoint.PpPrintHandoutOrder.ppPrintHandoutVerticalFirst, Microsoft.Office.Interop.PowerPoint.PpPrintOutputType.ppPrintOutputSlides, Office.MsoTriState.msoFalse, null, PPT.PpPrintRangeType.ppPrintAll, "", false, true, true, true, false, Type.Missing);
				}
			}
			catch (Exception savePDFException)
			{
				log.Error(savePDFException, "OfficeDocument.LocalSavePDF Exception");
				return false;
			}
			return true;
		}
		#endregion
	}
}
