namespace TalreTo.bean
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    ///The <code>IDocumentHandler</code> defines the set of operation on a office document. 
    ///It provide the ability to properly initialize an office application and to open an existing document,
    ///get and set its properties and save it under an arbitrary filename.
    ///<para>Document handler implementations will ensure that properly and only the one office application needed,
    ///will be initialized. </para>
    ///<para>The document properties are stored in the standard DocumentProperties Dictionary (documents' core properties)
    ///or in the CustomProperties dictionary (application specific properties). Both dictionaries contains more properties 
    ///but only the specified subset is supported.</para>
    ///
    ///@since version 3.5
    ///
    ///</summary>
    public interface IDocumentHandler : IDisposable
    {

        /// <summary>application type (Word, Excell, PowerPoint) of the document that is managed by this instance</summary>
        ///<value> the application type of the managed document</value>
        OfficeApplicationType ApplicationType { get; }

        /// <summary>the document name of the managed document</summary>
        ///<value> the name of the document including the file extension</value>
        string DocumentName { get; }

        /// <summary>the document object of the managed document</summary>
        ///<value> the document object of the managed document</value>
        object DocumentObj { get; }

        /// <summary>the document path of the managed document</summary>
        ///<value> the full path to the document including its filename</value>
        string DocumentPath { get; }

        /// <summary>indicates whether document is read-only</summary>
        ///<value> <c>true</c> the documen is read-only otherwise <c>false</c></value>
        bool IsReadOnly { get; }

        /// <summary>indicates whether valid semantic IsSaved</summary>
        ///<value> <c>true</c> if saved otherwise <c>false</c></value>
        bool IsSaved { get; }

        /// <summary>indicates whether the document is visible</summary>
        ///<value> <c>true</c> if visible otherwise <c>false</c></value>
        bool IsVisible { get; }

        /// <summary>saves and closes the managed document and, depending on the value of parameter <paramref name="saveOnOnChange"/>,
        ///will quit the application
        ///</summary>
        ///<param name="saveOnOnChange"> <c>true</c> the document will be saved, else <c>false</c></param>
        void Close(bool saveOnOnChange);

        /// <summary>returns a dictionary of builtin (DocumentProperties) and user (CustomProperties) definded
        ///properties.</summary>
        ///<returns> the document properties as a dictionary</returns>
        Dictionary<string, string> GetDocumentProperties();

        /// <summary>saves the document under its original name. The document format stays unchanged</summary>
        ///<returns> <c>true</c> saved otherwise <c>false</c></returns>
        bool Save();

        /// <summary>saves the document under its original name using an adequate MS Office file extension depending on the <paramref name="fileType"/>. 
        ///  Depending on the <paramref name="fileType"/>, the previous document gets overwritten.</summary>
        ///<returns> complete filename with extension</returns>
        ///<param name="fileType"> valid <seealso cref="OfficeFileType"></seealso></param>
        ///<param name="docName"> the document name. If <c>Empty</c> the original name of the LDDocument is used </param>
        ///<exception cref="ArgumentException"><paramref name="fileType"/> is not a valid enum value</exception>  
        string Save(OfficeFileType fileType, string docName);

        /// <summary>Sets the specified document properties into the document at once.</summary>
        ///<param name="properties">the key/value pairs of the document properties</param>
        void SetDocumentProperties(Dictionary<string, string> properties);

        /// <summary>sets a single document property, i.e. CustomProperty as well as DocumentProperty</summary>
        ///<param name="propertyName">the name of the property to be set</param>
        ///<param name="propertyValue">the property value</param>
        ///<exception cref="ArgumentException"><paramref name="propertyName"/> is null or empty</exception>
        void SetDocumentProperty(string propertyName, string propertyValue);
    }

    ///<summary>
    ///
    /// Defines the set of Microsoft office application. Application refers 
    /// to office applications installed on the user's machine
    /// 
    ///</summary>
    public enum OfficeApplicationType
    {
        /// <summary>word processing application MS Word</summary>
        Word,
        /// <summary>spreadsheet application MS Excel</summary>
        Excel,
        /// <summary>presentation application MS PowerPoint</summary>
        PowerPoint
    }

    ///<summary>
    ///
    /// Defines the set of Microsoft office file types.
    /// 
    ///</summary>
    public enum OfficeFileType
    {
        /// <summary>unknown office file type</summary>
        Unknown,

        /// <summary>Microsoft Word document</summary>
        WordDocument,
        /// <summary>Word document formatted .docx</summary>
        WordDocumentX,
        /// <summary>Microsoft Excell spread sheet </summary>
        ExcelSpreadsheet,
        /// <summary>xlsx file format</summary>
        ExcelSpreadsheetX,
        /// <summary>Excel macro</summary>
        ExcelSpreadsheetMacro,
        /// <summary>PowerPoint file format</summary>
        PowerPointPresentation,
        /// <summary>pptx file format</summary>
        PowerPointPresentationX,
        /// <summary>Visio document file format</summary>
        VisioDrawing,
        /// <summary>vsdx Visio file format</summary>
        VisioDrawingX,
        /// <summary>MS Project</summary>
        MSProject
    }
}
