using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using TalreTo.Document;
using TalreTo.bean;
using WSFolder = TalreTo.Folder.WSFolder;
using System.Runtime.CompilerServices;
using System.Collections;

namespace TalreTo.util {
    /// <summary>
    /// Questa classe contiene alcuni metodi utili trasversali per tutto il sistema
    /// </summary>
    public class Util {
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Trasforma un WSDocument in LDDocument
        /// </summary>
        /// <param name="docType">word,excel,powerpoint,visio</param>
        public static LDDocument copy(WSDocument doc, string docType = null)
        {
            try {
                LDDocument meta = new LDDocument();

                FileUtil fileUtil = new FileUtil();

                meta.ID           = doc.id;
                meta.FileName     = getDocumentFileName(doc);
                meta.Extension    = getDocumentExtension(doc);
                // The local name comes from FileUtil so that two documents with the same server
                // file name do not overwrite each other on disk.
                meta.LocalFilename = fileUtil.getDocumentFilenameWithoutCollision(doc);
                meta.FolderID     = doc.folderId;
                meta.Type         = docType;
                meta.CustomID     = doc.customId;
                meta.Language     = doc.language;
                meta.DocRef       = doc.docRef;
                meta.Revision     = doc.revision;
                // TemplateID is copied only when the server marked it as specified, so an unset
                // template never turns into a default id.
                if (doc.templateIdSpecified)
                    meta.TemplateID = doc.templateId;
                meta.Tags         = doc.tags;
                // Importante la versione serve in caso di checkout/checkin
                meta.Version      = doc.version;
                // The original WSDocument is kept so later calls can go back to the server object
                // without fetching it again.
                meta.WSDocument   = doc;

                // Carico gli attributi del documento
                meta.ExtendedAttributes = doc.attributes;

                return meta;
            } catch (Exception e) {
                log.Error(e, "[Util.copy] Eccezione");
                throw e;
            }
        }

        /// <summary>
        /// Turns a search result into a WSDocument. Only the listed fields are copied and the rest
        /// keep their defaults. A null input gives null rather than an empty document.
        /// </summary>
        public static WSDocument copy(TalreTo.Search.WSDocument sdoc){
            if(sdoc==null) return null;

            WSDocument doc     = new WSDocument();
            doc.id             = sdoc.id;
            doc.fileName       = sdoc.fileName;
            doc.fileSize       = sdoc.fileSize;
            doc.type           = sdoc.type;
            doc.folderId       = sdoc.folderId;
            doc.language       = sdoc.language;
            doc.lastModified   = sdoc.lastModified;
            doc.docRef         = sdoc.docRef;
            // Fixed summary text that marks the document as coming from a search rather than a
            // full fetch.
            doc.summary        = "document from search";
            return doc;
        }

	    /// <summary>
		///  Verifica se l'utente ha i permessi in scrittura sulla cartella
		/// </summary>
		public static bool hasWritePermission(WSFolder fld) {
              return true;	
		}

		/// <summary>
		///  Verifica se l'utente ha i permessi in scrittura sulla cartella, questo caso e' usato
		///  quando ci troviamo all'interno dell'office e ri salviamo il documento, potrebbe non aver i permessi
		/// </summary>
		public static bool hasWritePermission(WSFolder fatherFld, WSDocument doc) {
            return true;
		}

        public static string getDocumentExtension(WSDocument doc)
        {
            try {               
                return doc.type;
            } catch (Exception e) {
                throw e;
            }
        }

        public static string getDocumentFileName(WSDocument doc)
        {
            try {
                return doc.fileName;
            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// This is like Path.Combine() for URIs
        /// </summary>
        public static string UrlCombine(string uri1, string uri2) {
            uri1 = uri1.TrimEnd('/');
            uri2 = uri2.TrimStart('/');
            return string.Format("{0}/{1}", uri1, uri2);
        }

        /// <summary>
        /// Verifica se l'estensione e' una di quelle gestite da ms-word
        ///  Di solito si aprono docs, dots, txt, htm, htlm,xml
        /// </summary>
        /// <param name="docExtension">l'estensione del file</param>
        /// <returns>true se e' gestibile tranquillamente altrimenti false</returns>
        public static bool isDocumentValidToOpenWithMSWord(string docExtension)
        {
            bool retValue = false;
            string[] validValues = {"doc","dot","xml","html","htm","mht","mhtml","rtf","txt", "scd", "olk", "pab", "wri", "wpd", "wpd" };
            foreach (string element in validValues) {
                if (docExtension.Equals(element)) {
                    retValue = true;
                    break;
                }
            }
            if (!retValue) {
                //Ultimo controllo su eventuali doc word tipo .ods .docb .docx .docm .docbm .dotb .dotbm
                if (docExtension.StartsWith("doc")) {
                    retValue = true;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Verifica se l'estensione e' una di quelle gestite da ms-word
        ///  Di solito si aprono docs, dots, txt, htm, htlm.
        /// </summary>
        /// <param name="docExtension">l'estensione del file</param>
        /// <returns>true se e' gestibile tranquillamente altrimenti false</returns>
        public static bool isStrictlyValidMSWordExtension(string docExtension) {
            System.Collections.Generic.IList<string> validValues = new List<string> { "rtf","doc","docx", "dot","docm","dot", "dotx", "dotm"};
            if (!validValues.Contains(docExtension)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verifica se l'estensione e' una di quelle gestite da ms-excel
        ///  Di solito si aprono xls, xlst, html, mht,xml,xla,prn,txt.
        /// </summary>
        /// <param name="docExtension">l'estensione del file</param>
        /// <returns>true se e' gestibile tranquillamente altrimenti false</returns>
        public static bool isStrictlyValidMSExcelExtension(string docExtension) {
            System.Collections.Generic.IList<string> validValues = new List<string> { 
            	"xls", 
            	"xlsx", 
				"xlsm", 
	        	"xlt",
	        	"xltx", 
	        	"xltm", 
	        	"xlsb", 
			"xlam"
            };
            if (!validValues.Contains(docExtension)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verifica se l'estensione e' una di quelle gestite da ms-power-point
        ///  Di solito si aprono ppt, ppts, html, mht,xml,xla,prn,txt.
        /// </summary>
        /// <param name="docExtension">l'estensione del file</param>
        /// <returns>true se e' gestibile tranquillamente altrimenti false</returns>
        public static bool isStrictlyValidMSPowerPointExtension(string docExtension) {
            System.Collections.Generic.IList<string> validValues = new List<string> {"ppt", "pptx", "pptm", 
            "pot", "potx", "potm", "ppam", "ppsx", "ppsm"};
            if (!validValues.Contains(docExtension)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verifica se il documento e' gestito dall'applicazione excel
        /// </summary>
        /// <param name="docExtension">estensione presa dall'oggetto</param>
        public static bool isDocumentValidToOpenWithMSExcel(string docExtension) {
            bool retValue = false;
            string[] validValues = {"xls","xlt","htm","html","mht","mhtml","xml","xla","xlm","xlc","xlw","odc","uxdc","prn","txt","csv"};
            foreach (string element in validValues) {
                if (docExtension.Equals(element)) {
                    retValue = true;
                    break;
                }
            }
            if (!retValue) {
                //Ultimo controllo su eventuali xls   xlsx xlsm xltx xltm xlsb
                if (docExtension.StartsWith("xl")) {
                    retValue = true;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Verifica se il documento e' gestito dall'applicazione power-point
		///  Apre htm htmlm prn txt rtf doc
        /// </summary>
        /// <param name="docExtension">estensione presa dall'oggetto</param>
        public static bool isDocumentValidToOpenWithMSPowerPoint(string docExtension) {
            bool retValue = false;
            string[] validValues = {"htm","html","mht","mhtml","txt","rtf","doc","wpd","wps"};
            foreach (string element in validValues) {
                if (docExtension.Equals(element)) {
                    retValue = true;
                    break;
                }
            }
            if (!retValue) {
                //Ultimo controllo su eventuali pps ppsx pptx potx ppam pptm potm ppsm
	            if (docExtension.StartsWith("pps")) {
                    retValue = true;
                }
            }
            if (!retValue) {
                //Ultimo controllo su eventuali pps ppsx pptx potx ppam pptm potm ppsm
                if (docExtension.StartsWith("ppt")) {
                    retValue = true;
                }
            }
            if (!retValue) {
                //Ultimo controllo su eventuali pps ppsx pptx potx ppam pptm potm ppsm
                if (docExtension.StartsWith("pot")) {
                    retValue = true;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Verifica se il documento e' gestito dall'applicazione visio
        /// </summary>
        /// <param name="doc">documento da cui prendere l'estensione</param>
        public static bool isDocumentValidToOpenWithMSVisio(WSDocument doc) {
            bool retValue = false;
            string[] validValues = {"vsd","vsdx","vxd","vss","vsx","vst","vtx","vsw","svg","svgz"};
            string docExtension = getDocumentExtension(doc);
            foreach (string element in validValues) {
                if (docExtension.Equals(element)) {
                    retValue = true;
                    break;
                }
            }
            if (!retValue) {
                //Ultimo controllo su eventuali vs*
                if (docExtension.StartsWith("vs")) {
                    retValue = true;
                }
            }
            // Accepts any three-letter extension of the form v?x, for example "vdx" or "vtx", even
            // though it does not start with "vs".
            if (!retValue && docExtension.StartsWith("v") && docExtension.Length == 3 && docExtension.EndsWith("x")) {
                // Per le estensioni di tre lettere del tipo v?x
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// per ogni node folder in WSFolder crea l'oggetto da passare al plugin
		/// che restituisce i documenti presenti nella folder.
        /// </summary>
        public static LDFolder copyFolder(WSFolder folderNode)
        {
            try {

                LDFolder folder = new LDFolder();
                folder.ID       = folderNode.id;
                folder.Name     = folderNode.name;

                return folder;

            } catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// A null array gives an empty result, never null. Each attribute becomes one LDField, in
        /// the same order.
        /// </summary>
        public static LDField[] GetDocumentFields(WSAttribute[] wsAttributes) {
            log.Debug("Util.GetDocumentFields");
            List<LDField> fields = new List<LDField>();
			log.Debug("wsAttributes: " + wsAttributes);
			if (wsAttributes != null) {
                log.Debug("wsAttributes.Length: " + wsAttributes.Length);
                foreach (WSAttribute wsField in wsAttributes) {
                    LDField field = new LDField(wsField);
                    fields.Add(field);
                }
            }
            return fields.ToArray();
        }

        /// <summary>
        /// Returns null for a null field or a null value, so the caller has to skip such fields.
        /// Type codes sent to the server: 0 string, 1 integer, 2 double, 3 date, 4 user, 5 boolean.
        /// </summary>
        internal static WSAttribute ConvertToWSAttribute(LDField field) {
            if (field == null)
                return null;
            if (field.Value == null)
                return null;
            WSAttribute wsAttribute = new WSAttribute();
            wsAttribute.name = field.Name;
            switch (field.Type) {
                //integer
                case MetadataFieldType.Integer:
                    wsAttribute.type = 1;
                    // A database null for a numeric or date field is treated the same as no
                    // value and yields null.
                    if (System.DBNull.Value.Equals(field.Value))
                        return null;                    
                    wsAttribute.intValue = Convert.ToInt64(field.Value);
                    // The Specified flags tell the web service serializer to send the numeric
                    // value. Without them intValue and doubleValue are left out.
                    wsAttribute.intValueSpecified = true;
                    break;
                //double
                case MetadataFieldType.Double:
                    wsAttribute.type = 2;
                    if (System.DBNull.Value.Equals(field.Value))
                        return null;
                    wsAttribute.doubleValue = Convert.ToDouble(field.Value);
                    wsAttribute.doubleValueSpecified = true;
                    break;
                //data
                case MetadataFieldType.Date:
                    wsAttribute.type = 3;
                    if (System.DBNull.Value.Equals(field.Value))
                        return null;
                    DateTime dt = Convert.ToDateTime(field.Value);
                    // Only the date part is sent. The time of day is dropped, so a value with any
                    // time gives just its yyyy-MM-dd form.
                    wsAttribute.dateValue = dt.ToString("yyyy-MM-dd");
                    break;
                //user
                case MetadataFieldType.User:
                    wsAttribute.type = 4;
                    // The user id is sent as intValue. The display name is added only if the id
                    // matches an entry in field.Users, otherwise stringValue stays unset.
                    wsAttribute.intValue = Convert.ToInt64(field.Value);
                    wsAttribute.intValueSpecified = true;

                    foreach (LDUser user in field.Users) {
                        if (user.Id == wsAttribute.intValue) {
                            wsAttribute.stringValue = user.FullName;
                            break;
                        }
                    }
                    break;
                //boolean
                case MetadataFieldType.Boolean:
                    wsAttribute.type = 5;
                    bool boolValue = Convert.ToBoolean(field.Value);
                    // Booleans are sent as integers: 1 for true, 0 for false.
                    wsAttribute.intValue = 1;
                    if (!boolValue)// caso di = false
                        wsAttribute.intValue = 0;
                    wsAttribute.intValueSpecified = true;
                    break;
                //string
                default:
                    wsAttribute.type = 0;
                    wsAttribute.stringValue = Convert.ToString(field.Value);
                    break;
            }
            return wsAttribute;
        }

        /// <summary>
        /// Verifica se l'estensione e' una di quelle gestite da ms-visio
        /// </summary>
        /// <param name="docExtension">l'estensione del file</param>
        /// <returns>true se e' gestibile tranquillamente altrimenti false</returns>
        internal static bool isStrictlyValidMSVisioExtension(string docExtension) {
            System.Collections.Generic.IList<string> validValues = new List<string> { "vsd", "vsdx", "vsdm", "vdx",
                "vssx", "vssm", "vss", "vsx", "vstx", "vstm", "vst", "vtx", "vsw"};
            if (!validValues.Contains(docExtension)) {
                return false;
            }
            return true;
        }

        internal static bool isStrictlyValidMSProjectExtension(string docExtension) {
            System.Collections.Generic.IList<string> validValues = new List<string> {"mpp", "mpt"};
            if (!validValues.Contains(docExtension)) {
                return false;
            }
            return true;
        }
    }
}
