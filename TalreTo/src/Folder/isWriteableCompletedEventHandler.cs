using System.CodeDom.Compiler;

namespace TalreTo.Folder
{
  [GeneratedCode("System.Web.Services", "4.7.2556.0")]
  public delegate void isWriteableCompletedEventHandler(
    object sender,
    isWriteableCompletedEventArgs e);
}
