namespace C1.Win.C1Ssrs
{
    /// <summary>
    /// Authentication type.
    /// </summary>
    /// <example link="Report/Misc/AssignFontFamilies">
    /// <para>The following example demonstrates how to render report to PDF and view it in C1PdfDocumentViewer.</para>
    /// <para>The example code below illustrates the usage of <b>Credential</b>, to access report on ReportServer, you need to set the UserName and Password of the ICredential object you assign to the <b>ClientCredential</b> property.</para>
    /// <para>C# code (also applies to VB.NET):</para>
    /// <code>
    /// // replace base address with your own Report Server WebServices URL like:
    /// const string baseAddr = "http://reports.example/ReportServer/ReportExecution2005.asmx";
    /// 
    /// // replace the Report (RDL) with your own file
    /// const string myReport = "/MyReport1";
    /// 
    /// // create a report source
    /// C1SsrsSource reportSource = new C1SsrsSource(baseAddr, myReport);
    /// 
    /// // customize the report reader
    /// reportSource.SrsReaderOptions.Credential.UserName = "username";
    /// reportSource.SrsReaderOptions.Credential.Password = "password";
    /// reportSource.SrsReaderOptions.Authentication = AuthenticationType.Basic;
    /// 
    /// // render the report to PDF using C1PdfDocumentSource
    /// C1PdfDocumentSource pdfSource = new C1PdfDocumentSource();
    /// pdfSource.RenderAsLongDoc = false;
    /// pdfSource.DocumentInfo.Title = reportSource.DocumentInfo.Title;
    /// pdfSource.DocumentInfo.Author = reportSource.DocumentInfo.Author;
    /// reportSource.Render(pdfSource);
    /// 
    /// // show rendered report in the document viewer
    /// 
    /// c1PdfDocumentViewer1.DocumentSource = pdfSource;
    /// </code>
    /// </example>
    /// <seealso cref="C1.Win.C1Ssrs.C1SsrsReaderOptions"/>
    public enum AuthenticationType
    {
        /// <summary>
        /// Negotiate.
        /// </summary>
        Negotiate,

        /// <summary>
        /// NTLM.
        /// </summary>
        NTLM,

        /// <summary>
        /// Basic.
        /// </summary>
        Basic,
    }

}
