using System.CodeDom.Compiler;
using System.ComponentModel;

namespace TalreTo.Document
{
  [GeneratedCode("System.Web.Services", "4.7.2556.0")]
  public delegate void renameFileCompletedEventHandler(
    object sender,
    AsyncCompletedEventArgs e);
}
