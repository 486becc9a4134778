namespace SybeNia.SQLSetupAllow {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void IsAllowCompletedEventHandler(object sender, IsAllowCompletedEventArgs e);
}
