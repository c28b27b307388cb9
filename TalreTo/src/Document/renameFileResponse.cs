using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TalreTo.Document
{
  [Serializable]
  [XmlType(Namespace = "http://ws.solvivo.com")]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
  [DebuggerStepThrough]
  [System.ComponentModel.DesignerCategory("code")]
  public class renameFileResponse
  {
  }
}
