using System.Collections.Generic;
using System.IO;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using Xunit;

/// <summary>
/// What the loading page reads from the projects (app name, project type, project.json
/// references) and the serial and e-mail checks.
/// </summary>
public class ChecksTests
{
    static string Data(string path) => Path.GetFullPath(Path.Combine("TestData", path));

    [Theory]
    [InlineData("Wpf/Wpf.csproj", false, "WpfApp")]
    [InlineData("Uwp/Uwp.csproj", true, "UwpRoot.App")]
    [InlineData("UwpCs/UwpCs.csproj", true, "UwpCsNs.MainApp")]
    [InlineData("Wpf/Wpf.csproj", true, "WpfRoot")]
    [InlineData("UwpCs/UwpCs.csproj", false, "UwpCs")]
    [InlineData("UwpDoc/UwpDoc.csproj", true, "UwpDocNs.App")]
    public void AppNameComesFromAppClassOrProject(string project, bool isXuni, string expected)
    {
        Assert.Equal(expected, XmlOps.GetAppName(Data(project), isXuni));
    }

    [Fact]
    public void ProjectTypeChecks()
    {
        Assert.True(XmlOps.CheckIfSilverLight(Data("Wpf/Wpf.csproj")));
        Assert.False(XmlOps.CheckIfSilverLight(Data("Uwp/Uwp.csproj")));
        Assert.False(XmlOps.CheckIfSilverLight(Data("missing.csproj")));
        Assert.True(XmlOps.IsUWPAppContainerExe(Data("Uwp/Uwp.csproj")));
        Assert.False(XmlOps.IsUWPAppContainerExe(Data("Wpf/Wpf.csproj")));
        Assert.False(XmlOps.IsUWPAppContainerExe(Data("UwpCs/UwpCs.csproj")));
        Assert.True(XmlOps.CheckIfXamarinMain(Data("Xamarin/App.xaml")));
        Assert.False(XmlOps.CheckIfXamarinMain(Data("Uwp/App.xaml")));
        Assert.Equal("1.0.20171.5", XmlOps.GetVersionFromExtension(Data("Xamarin/extension.vsixmanifest")));

        string id, guids;
        XmlOps.GetProjectDetails(Data("Wpf/Wpf.csproj"), out id, out guids);
        Assert.Equal("{5A1D2C3B-0000-4000-8000-000000000001}", id);
        Assert.StartsWith("{A1591282", guids);
        XmlOps.GetProjectDetails(Data("Uwp/Uwp.csproj"), out id, out guids);
        Assert.Equal("", id);
        Assert.EndsWith("6F3B}", guids);
    }

    static readonly List<string> Licensable = new List<string> { "c1.alpha", "c1.beta" };

    [Theory]
    [InlineData("{'buildOptions':{'emitEntryPoint':true},'dependencies':{'Other':'1.0.0','C1.Alpha':'4.1.20163.212'}}", "C1.Alpha", "20163")]
    [InlineData("{'buildOptions':{'emitEntryPoint':true},'dependencies':{'C1.Beta.ja':'4.1'}}", "C1.Beta", "")]
    [InlineData("{'buildOptions':{'emitEntryPoint':true},'frameworks':{'netcoreapp1.0':{'dependencies':{'C1.Beta':'1.0.20171.3'}}}}", "C1.Beta", "20171")]
    [InlineData("{'buildOptions':{'emitEntryPoint':true},'dependencies':{'C1.Alpha':'4.1.20163.212'},'frameworks':{'net46':{'dependencies':{'Other':'1.0.0'}}}}", "C1.Alpha", "20163")]
    [InlineData("{'buildOptions':{'emitEntryPoint':true},'dependencies':{'Other':'1.0.0'}}", null, "")]
    [InlineData("{'buildOptions':{'emitEntryPoint':false},'dependencies':{'C1.Alpha':'4.1.20163.212'}}", null, "")]
    [InlineData("{'dependencies':{'C1.Alpha':'4.1.20163.212'}}", null, "")]
    public void ProjectJsonReferencesOfAnEntryPoint(string json, string product, string version)
    {
        List<string> refs;
        string refVersion;
        Assert.Equal(product != null, JsonOps.IsC1RefPresent(json, Licensable, out refs, out refVersion));
        Assert.Equal(product == null ? new string[0] : new[] { product }, refs);
        Assert.Equal(version, refVersion);
    }

    [Theory]
    [InlineData("Ab123CD-EF-123456-GH-1234567", true, true)]
    [InlineData(" EVAL ", true, false)]
    [InlineData("Ab12CD-EF-123456-GH-1234567", false, false)]
    [InlineData("AbXYZCD-EF-123456-GH-1234567", false, false)]
    [InlineData("", false, false)]
    public void SerialNumbers(string serial, bool valid, bool validWithoutEval)
    {
        Assert.Equal(valid, Misc.CheckIfValidSerialNumber(serial));
        Assert.Equal(validWithoutEval, Misc.CheckIfSerialValid(serial));
    }

    [Theory]
    [InlineData("", true)]
    [InlineData("ada@engines.example", true)]
    [InlineData("ada@localhost", false)]
    [InlineData("ada@engines.", false)]
    [InlineData("not an address", false)]
    public void EmailAddresses(string email, bool valid)
    {
        Assert.Equal(valid, Misc.IsEmailValid(email));
    }
}
