/*
 * Tests the add-in's library code without a server: the document and folder caches, ConfigXML
 * persistence, naming of cache files, and Util conversions between service types and client beans.
 * It also drives the Office document handlers through Word and Excel application objects.
 * DocumentMemCache, FolderCache, ConfigXML.Instance and OfficeDocumentHelper are process-wide, so
 * the tests reset them or undo their own changes. The field test converts WSAttribute values to
 * LDField and back, checking that every attribute type keeps both its kind and its value.
 */
using System;
using System.IO;
using System.Reflection;
using TalreTo;
using TalreTo.bean;
using TalreTo.config;
using TalreTo.Document;
using TalreTo.util;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void TheDocumentCacheFindsUpdatesAndRemovesByLocalFileNameAndId()
        {
            // The cache is one shared instance, so the entry added here under id 9001 is removed
            // again before the test ends.
            IDocumentCache cache = DocumentMemCache.GetInstance();
            cache.Add(new LDDocument { ID = 9001, LocalFilename = "/tmp/a.docx", Version = "1.0" });
            Assert.True(cache.ContainsLocalFilename("/tmp/a.docx"));
            Assert.True(cache.Contains(9001));
            // Update replaces the entry stored under the id, so the lookup by local file name then
            // returns version 1.1.
            cache.Update(9001, new LDDocument { ID = 9001, LocalFilename = "/tmp/a.docx", Version = "1.1" });
            Assert.Equal("1.1", cache.GetByLocalFilename("/tmp/a.docx").Version);
            cache.RemoveByLocalFilename("/tmp/a.docx");
            Assert.False(cache.Contains(9001));
            // GetByLocalFilename throws a plain Exception for an unknown name, while
            // ContainsLocalFilename returns false even for null.
            Assert.Throws<Exception>(() => cache.GetByLocalFilename("/tmp/a.docx"));
            Assert.False(cache.ContainsLocalFilename(null));

            IFolderCache folders = FolderCache.GetInstance();
            // Adding a folder with an existing id replaces the earlier entry, and Get returns null
            // for an unknown id instead of throwing.
            folders.Add(new LDFolder { ID = 5, Name = "old" });
            folders.Add(new LDFolder { ID = 5, Name = "new" });
            Assert.Equal("new", folders.Get(5).Name);
            Assert.Null(folders.Get(6));
        }

        [Fact]
        public void TheConfigurationIsSavedAndLoadedBackFromConfigXml()
        {
            Env.Init();
            // The private static instance field is cleared by reflection, so the next
            // ConfigXML.Instance reads the saved file again instead of returning the object held
            // in memory.
            FieldInfo instance = typeof(ConfigXML).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
            ConfigXML config = ConfigXML.Instance;
            config.Uri = "http://127.0.0.1:9/";
            // A configuration with a URL but an empty API key still counts as empty.
            config.ApiKey = "";
            Assert.True(config.IsEmptyConfiguration());
            config.ApiKey = "k";
            config.Language = "de";
            config.AddCommentBeforeSave = true;
            config.Save();
            // The configuration file is written under Env.Home, which Env.Init prepares.
            Assert.StartsWith(Env.Home, ConfigXML.ConfigFilePath);

            instance.SetValue(null, null);
            ConfigXML loaded = ConfigXML.Instance;
            Assert.False(loaded.IsEmptyConfiguration());
            // Language comes back through getAccount, and EditPropertiesAfterSave, which was never
            // set, reads false. AddCommentBeforeSave is then saved as false again.
            Assert.Equal("de", loaded.getAccount().Language);
            Assert.True(loaded.AddCommentBeforeSave);
            Assert.False(loaded.EditPropertiesAfterSave);
            loaded.AddCommentBeforeSave = false;
            loaded.Save();
        }

        [Fact]
        public void CacheFileNamesNeverCollideAndIllegalCharactersAreReplaced()
        {
            Env.Init();
            FileUtil fileUtil = new FileUtil();
            WSDocument doc = new WSDocument { id = 1, fileName = "plan:v1.docx" };
            // Illegal characters are replaced with underscores, so plan:v1.docx becomes
            // plan_v1.docx in the cache folder. Once that file exists, the next name gets a
            // counter before the extension: plan_v1 (1).docx.
            string first = fileUtil.getDocumentFilenameWithoutCollision(doc);
            Assert.Equal(Path.Combine(fileUtil.getDocumentCacheFolderPath(), "plan_v1.docx"), first);
            Directory.CreateDirectory(Path.GetDirectoryName(first));
            File.WriteAllText(first, "");
            Assert.EndsWith("plan_v1 (1).docx", fileUtil.getDocumentFilenameWithoutCollision(doc));
            File.Delete(first);
            Assert.Equal("a_b_c", FileUtil.StripIllegalChars("a/b*c"));
            // Returns only the part after the last dot, without the dot.
            Assert.Equal("docx", FileUtil.getFileNameExtension("x.y.docx"));
        }

        [Fact]
        public void UtilCopiesServerDocumentsAndRecognisesExtensions()
        {
            WSDocument doc = new WSDocument { id = 3, fileName = "a.xlsx", type = "xlsx", folderId = 4, version = "1.2", templateId = 8, tags = new[] { "t" } };
            LDDocument copy = Util.copy(doc);
            // Without templateIdSpecified, the template id is not copied and stays 0. Without a
            // type argument, Type stays null even though the WSDocument has one.
            Assert.Equal(0, copy.TemplateID);
            Assert.Null(copy.Type);
            doc.templateIdSpecified = true;
            copy = Util.copy(doc, "excel");
            Assert.Equal(8, copy.TemplateID);
            Assert.Equal("excel", copy.Type);
            Assert.Equal("1.2", copy.Version);
            // The copy holds a reference to the source WSDocument, not a clone of it.
            Assert.Same(doc, copy.WSDocument);

            // A search result converts to a document-service WSDocument with a fixed summary text,
            // and null converts to null.
            WSDocument fromSearch = Util.copy(new TalreTo.Search.WSDocument { id = 3, fileName = "a.xlsx" });
            Assert.Equal("document from search", fromSearch.summary);
            Assert.Null(Util.copy((TalreTo.Search.WSDocument)null));

            // The strict checks take only a format's own extensions, so txt is refused for Word.
            // The open checks accept more extensions, such as docb for Word and ppsx for
            // PowerPoint; the Visio check reads the document's type field.
            Assert.True(Util.isStrictlyValidMSWordExtension("docx"));
            Assert.False(Util.isStrictlyValidMSWordExtension("txt"));
            Assert.True(Util.isDocumentValidToOpenWithMSWord("docb"));
            Assert.True(Util.isStrictlyValidMSExcelExtension("xlsm"));
            Assert.True(Util.isDocumentValidToOpenWithMSPowerPoint("ppsx"));
            Assert.True(Util.isDocumentValidToOpenWithMSVisio(new WSDocument { type = "vdx" }));
            // Joins the two parts with exactly one slash even when both sides carry one.
            Assert.Equal("http://h/services/Auth", Util.UrlCombine("http://h/", "/services/Auth"));
        }

        [Fact]
        public void FieldsKeepTheirTypeOnTheWayToTheServerAndBack()
        {
            // Type codes 0 to 5 hold a string, an integer, a double, a date, a user and a boolean,
            // as the converted values show. A user keeps its id in intValue and its name in
            // stringValue. A boolean is stored as an integer, where 0 reads as false.
            WSAttribute[] attributes = {
                new WSAttribute { name = "s", type = 0, stringValue = "text" },
                new WSAttribute { name = "i", type = 1, intValue = 42, intValueSpecified = true },
                new WSAttribute { name = "d", type = 2, doubleValue = 1.5, doubleValueSpecified = true },
                new WSAttribute { name = "t", type = 3, dateValue = "2024-03-05" },
                new WSAttribute { name = "u", type = 4, intValue = 7, intValueSpecified = true, stringValue = "Ann" },
                new WSAttribute { name = "b", type = 5, intValue = 0, intValueSpecified = true },
                new WSAttribute { name = "empty", type = 1 },
            };
            LDField[] fields = Util.GetDocumentFields(attributes);
            // Integers and users come back as long, a date as DateTime, and an integer attribute
            // with no value set as null.
            Assert.Equal(new object[] { "text", 42L, 1.5, new DateTime(2024, 3, 5), 7L, false, null }, Array.ConvertAll(fields, f => f.Value));
            Assert.Equal(MetadataFieldType.User, fields[4].Type);
            Assert.NotNull(fields[0].Users);
            // Each of the first six fields converts back to an attribute with the same type and
            // the same value in every field. The field without a value, and a date set to DBNull,
            // convert to null instead.
            for (int i = 0; i < 6; i++)
            {
                WSAttribute back = Util.ConvertToWSAttribute(fields[i]);
                Assert.Equal(attributes[i].type, back.type);
                Assert.Equal(attributes[i].stringValue, back.stringValue);
                Assert.Equal(attributes[i].intValue, back.intValue);
                Assert.Equal(attributes[i].doubleValue, back.doubleValue);
                Assert.Equal(attributes[i].dateValue, back.dateValue);
            }
            Assert.Null(Util.ConvertToWSAttribute(fields[6]));
            fields[3].Value = DBNull.Value;
            Assert.Null(Util.ConvertToWSAttribute(fields[3]));
            // A null attribute array gives an empty field array, not null.
            Assert.Empty(Util.GetDocumentFields(null));
        }

        [Fact]
        public void TheExcelDocumentHandlerKeepsPropertiesAndSavesInPlaceOrToTemp()
        {
            Office.ResetHelper();
            var excel = new Excel.Application();
            OfficeDocumentHelper.SetExcelApp(excel);
            string path = Office.TempFile("book.xlsx", "cells");
            Excel.Workbook workbook = excel.Workbooks.Open(path, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // GetDocumentHandler returns the Excel handler for a workbook and null for an object
            // it does not recognise.
            IDocumentHandler handler = DocumentHandlerCommon.GetDocumentHandler(workbook);
            Assert.IsType<ExcelDocumentHandler>(handler);
            Assert.Equal(path, DocumentHandlerCommon.GetDocumentPath(workbook));
            Assert.True(DocumentHandlerCommon.AreSameDocuments(workbook, ExcelDocumentHandler.GetOpened(path).DocumentObj));
            handler.SetDocumentProperty("Client", "Acme");
            // Setting several properties at once overwrites Client and accepts an empty value for
            // Ref. SetDocumentProperty with an empty value throws ArgumentException instead.
            handler.SetDocumentProperties(new System.Collections.Generic.Dictionary<string, string> { { "Client", "Bcme" }, { "Ref", "" } });
            Assert.Equal("Bcme", handler.GetDocumentProperties()["Client"]);
            Assert.Throws<ArgumentException>(() => handler.SetDocumentProperty("Client", ""));

            workbook.AppendText(" more");
            // A workbook already on disk saves in place, and saving it with a type and a name
            // returns its existing path.
            Assert.True(handler.Save());
            Assert.Equal("cells more", File.ReadAllText(path));
            Assert.Equal(path, handler.Save(OfficeFileType.ExcelSpreadsheetX, "book"));

            Excel.Workbook fresh = excel.Workbooks.Add(null);
            IDocumentHandler freshHandler = DocumentHandlerCommon.GetDocumentHandler(fresh);
            // A new workbook cannot save in place. Saving it with a type goes to the temp files
            // folder under the given name.
            Assert.False(freshHandler.Save());
            string saved = freshHandler.Save(OfficeFileType.ExcelSpreadsheetX, "report.xlsx");
            Assert.StartsWith(TempFileHandler.TempFilesDirectory, saved);
            Assert.Equal("report.xlsx", Path.GetFileName(saved));
            Assert.True(File.Exists(saved));
            Assert.Null(DocumentHandlerCommon.GetDocumentHandler(new object()));
        }

        [Fact]
        public void OfficeDocumentHelperSavesAnUploadCopyConvertsItAndOpensDocuments()
        {
            Office.ResetHelper();
            var word = new Word.Application { Version = "11.0" };
            OfficeDocumentHelper.SetWordApp(word);
            Assert.Equal(OfficeFileType.WordDocument, OfficeDocumentHelper.GetDefaultFileType());
            // With the Word version set to 11.0, the default file type is WordDocument, even when
            // only WordDocumentX is offered.
            Assert.Equal(OfficeFileType.WordDocument, OfficeDocumentHelper.GetDefaultFileType(new[] { OfficeFileType.WordDocumentX }));

            // A new document is saved to the temp folder first, then copied for the upload.
            object missing = System.Reflection.Missing.Value;
            Word.Document fresh = word.Documents.Add(ref missing, ref missing, ref missing, ref missing);
            fresh.AppendText("memo text");
            bool cancelled;
            // For WordDocument, memo.docx comes back as memo.doc with the document's text, and the
            // document in Word stays unsaved.
            string upload = OfficeDocumentHelper.SaveDocument(OfficeFileType.WordDocument, false, "memo.docx", out cancelled);
            Assert.Equal("memo.doc", Path.GetFileName(upload));
            Assert.Equal("memo text", File.ReadAllText(upload));
            Assert.False(OfficeDocumentHelper.IsDocSaved());

            // A document saved locally as .docx is converted to the .doc the host wants.
            string local = Office.TempFile("letter.docx", "letter text");
            // OpenDocument returns the opened document, which becomes the current one, and it
            // counts as saved. A path with no file behind it returns null.
            Word.Document opened = (Word.Document)OfficeDocumentHelper.OpenDocument(local, true);
            Assert.True(OfficeDocumentHelper.IsDocSaved());
            // Saving the local .docx as WordDocument returns a rooted path ending in .doc that
            // holds the same text.
            string converted = OfficeDocumentHelper.SaveDocument(OfficeFileType.WordDocument, false, "letter", out cancelled);
            Assert.Equal(".doc", Path.GetExtension(converted));
            Assert.True(Path.IsPathRooted(converted));
            Assert.Equal("letter text", File.ReadAllText(converted));
            Assert.Same(opened, OfficeDocumentHelper.GetCurrentDoc());
            Assert.Null(OfficeDocumentHelper.OpenDocument(Path.Combine(Env.Home, "missing.docx"), true));

            // A macro-enabled workbook is saved by the Excel host alone.
            Office.ResetHelper();
            var excel = new Excel.Application();
            OfficeDocumentHelper.SetExcelApp(excel);
            excel.Workbooks.Add(null).AppendText("macro text");
            // A macro-enabled workbook keeps its .xlsm name and its text.
            string macros = OfficeDocumentHelper.SaveDocument(OfficeFileType.ExcelSpreadsheetMacro, false, "macros.xlsm", out cancelled);
            Assert.Equal("macros.xlsm", Path.GetFileName(macros));
            Assert.Equal("macro text", File.ReadAllText(macros));
        }
    }
}
