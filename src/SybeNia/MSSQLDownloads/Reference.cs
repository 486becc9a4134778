namespace SybeNia.MSSQLDownloads {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GETUrlCompletedEventHandler(object sender, GETUrlCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void MSSQLVersionCompletedEventHandler(object sender, MSSQLVersionCompletedEventArgs e);
}
