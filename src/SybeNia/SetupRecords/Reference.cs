namespace SybeNia.SetupRecords {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GETListCompletedEventHandler(object sender, GETListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ADDCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
