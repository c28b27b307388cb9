namespace TalreTo.Auth {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9221.0")]
    public delegate void loginApiKeyCompletedEventHandler(object sender, loginApiKeyCompletedEventArgs e);
}
