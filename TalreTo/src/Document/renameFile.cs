using System;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TalreTo.Document
{
  [Serializable]
  [DebuggerStepThrough]
  [XmlType(Namespace = "http://ws.solvivo.com")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
  [System.ComponentModel.DesignerCategory("code")]
  public class renameFile
  {
    private string sidField;
    private long docIdField;
    private string nameField;

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public string sid
    {
      get
      {
        return this.sidField;
      }
      set
      {
        this.sidField = value;
      }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public long docId
    {
      get
      {
        return this.docIdField;
      }
      set
      {
        this.docIdField = value;
      }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public string name
    {
      get
      {
        return this.nameField;
      }
      set
      {
        this.nameField = value;
      }
    }
  }
}
