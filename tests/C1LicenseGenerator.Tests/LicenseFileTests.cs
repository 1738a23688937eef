/*
 * Checks how runtime keys are written into GCDTLicenses.xml and how .licx files are rewritten,
 * each test working in its own temporary directory that the constructor creates and Dispose
 * deletes. WriteKey is the shared path for key tests: it calls XmlOps.UpdateProjWithLicenseKey,
 * requires it to fail on the project step, then reads the licenses file back as "Id=value" strings
 * in document order. Fixture files are copied from a TestData folder relative to the test's
 * working directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Containers;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Operations;
using Xunit;

/// <summary>
/// The files the dialog writes: the runtime key in GCDTLicenses.xml and the .licx clean-up.
/// </summary>
public class LicenseFileTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a distinct directory and no
    /// test sees another's files.
    /// </summary>
    readonly string _dir = Path.Combine(Path.GetTempPath(), "c1lg-" + Guid.NewGuid().ToString("N"));

    public LicenseFileTests()
    {
        Directory.CreateDirectory(_dir);
    }

    public void Dispose()
    {
        // Recursive delete, because tests leave copied and generated files inside the directory.
        Directory.Delete(_dir, true);
    }

    string LicensesPath => Path.Combine(_dir, "GCDTLicenses.xml");

    string[] WriteKey(string serial, string key)
    {
        // No Visual Studio project here: the file is saved before the project is touched, and
        // that step then fails.
        var info = new ProductInfo { ProjPath = Path.Combine(_dir, "App.csproj") };
        string error;
        Assert.False(XmlOps.UpdateProjWithLicenseKey(info, key, serial, out error));
        Assert.NotEmpty(error);
        // Entries come back in file order, so every assertion on the array checks ordering as well
        // as content.
        return XDocument.Load(LicensesPath).Root.Elements("GCDTLicense")
            .Select(e => e.Attribute("Id").Value + "=" + e.Value).ToArray();
    }

    [Fact]
    public void RuntimeKeyGoesIntoANewLicensesFile()
    {
        Assert.Equal(new[] { "Ab=KEY" }, WriteKey("Ab123CD-EF-123456-GH-1234567", "KEY"));
        Assert.Equal("GCDTLicenses", XDocument.Load(LicensesPath).Root.Name.LocalName);
    }

    /// <summary>
    /// The fixture holds SU, SE, XX and Ab entries. Writing SU or SE changes only that value and
    /// keeps the order, while writing Ab gives SU, SE, Ab=KEY, XX, so the new product entry lands
    /// right after the suite and enterprise entries.
    /// </summary>
    [Theory]
    [InlineData("Ab", "SU=suite-key", "SE=enterprise-key", "Ab=KEY", "XX=other-key")]
    [InlineData("SU", "SU=KEY", "SE=enterprise-key", "XX=other-key", "Ab=old-key")]
    [InlineData("SE", "SU=suite-key", "SE=KEY", "XX=other-key", "Ab=old-key")]
    public void RuntimeKeyReplacesItsProductAfterSuiteAndEnterprise(string code, params string[] expected)
    {
        File.Copy(Path.Combine("TestData", "GCDTLicenses.xml"), LicensesPath);
        Assert.Equal(expected, WriteKey(code + "123CD-EF-123456-GH-1234567", "KEY"));
    }

    [Fact]
    public void UnreadableLicensesFileIsRebuilt()
    {
        // The root element is never closed, so the XML cannot be parsed; the expected result is a
        // new file holding only the new entry.
        File.WriteAllText(LicensesPath, "<GCDTLicenses><broken>");
        Assert.Equal(new[] { "Ev=KEY" }, WriteKey("E", "KEY"));
    }

    [Fact]
    public void EmbedPathNamesTheLicensesFile()
    {
        // The directory names contain spaces, and the expected result climbs one level from the
        // project.json folder, giving ..\my lib\GCDTLicenses.xml on Windows.
        string json = Path.Combine(_dir, "my app", "project.json"), licenses = Path.Combine(_dir, "my lib", "GCDTLicenses.xml");
        Assert.Equal(Path.Combine("..", "my lib", "GCDTLicenses.xml"), Misc.GetRelativePath(json, licenses));
    }

    /// <summary>
    /// Expected contents after trimming: the lines are joined with Environment.NewLine and there is
    /// no trailing line break.
    /// </summary>
    static readonly string[] Trimmed =
    {
        "C1.Win.Alpha.AlphaControl, C1.Win.Alpha",
        "C1.Win.Beta.BetaControl, C1.Win.Beta",
        "c1.win.gamma.GammaControl, c1.win.gamma",
        "My.Custom.Control, My.Lib",
        "My.Custom.Control, My.Lib",
    };

    [Fact]
    public void LicxEntriesAreFoldedDeduplicatedAndSorted()
    {
        string trim = Path.Combine(_dir, "trim.licx"), update = Path.Combine(_dir, "update.licx");
        File.Copy(Path.Combine("TestData", "Licenses.licx"), trim);
        File.Copy(Path.Combine("TestData", "Licenses.licx"), update);

        Assert.True(Misc.TrimLicenses(trim));
        Assert.Equal(string.Join(Environment.NewLine, Trimmed), File.ReadAllText(trim));
        // With a null list, UpdateLicenses must produce exactly the same file as TrimLicenses.
        Assert.True(Misc.UpdateLicenses(update, null));
        Assert.Equal(File.ReadAllText(trim), File.ReadAllText(update));
        Assert.True(Misc.CheckIfLicenseFileIsC1(update));
    }

    [Fact]
    public void EmptyOrMissingLicxFiles()
    {
        string empty = Path.Combine(_dir, "empty.licx");
        // A file holding only a line break: UpdateLicenses with an empty list leaves it unchanged,
        // but TrimLicenses rewrites it to an empty file.
        File.WriteAllText(empty, "\r\n");
        Assert.True(Misc.UpdateLicenses(empty, new List<string>()));
        Assert.Equal("\r\n", File.ReadAllText(empty));
        Assert.False(Misc.CheckIfLicenseFileIsC1(empty));
        Assert.True(Misc.TrimLicenses(empty));
        Assert.Equal("", File.ReadAllText(empty));

        string missing = Path.Combine(_dir, "missing.licx");
        // With a missing file, both rewrites return false, and CheckIfReadOnly reports true while
        // it reports false for the existing, writable file.
        Assert.False(Misc.TrimLicenses(missing));
        Assert.False(Misc.UpdateLicenses(missing, null));
        Assert.True(Misc.CheckIfReadOnly(missing));
        Assert.False(Misc.CheckIfReadOnly(empty));
    }
}
