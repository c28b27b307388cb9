namespace TalreTo.Document
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void copyCompletedEventHandler(object sender, copyCompletedEventArgs e);
}
