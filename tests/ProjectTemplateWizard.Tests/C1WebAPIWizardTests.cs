/*
 * Calls C1WebAPIWizard.RunStarted with only a replacements dictionary and checks the entries it
 * adds: framework version and name, a project GUID and a server port.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TemplateWizard;
using ProjectTemplateWizard;
using Xunit;

public class C1WebAPIWizardTests
{
    static Dictionary<string, string> Run(string version)
    {
        var replacements = new Dictionary<string, string> { { "$targetframeworkversion$", version } };
        new C1WebAPIWizard().RunStarted(null, replacements, WizardRunKind.AsNewProject, null);
        return replacements;
    }

    [Fact]
    public void RunStartedAddsFrameworkGuidAndPort()
    {
        // 4.5.1 becomes 4.5.2 while 4.6.1 stays the same, and the framework name drops the dots
        // after "net", as in net461.
        var old = Run("4.5.1");
        Assert.Equal("4.5.2", old["$netcoreframeworkversion$"]);
        Assert.Equal("net452", old["$targetframeworkname$"]);
        var current = Run("4.6.1");
        Assert.Equal("4.6.1", current["$netcoreframeworkversion$"]);
        Assert.Equal("net461", current["$targetframeworkname$"]);

        // The GUID must be lowercase and differ between runs.
        string guid = old["$projectguid$"];
        Assert.True(Guid.TryParse(guid, out _));
        Assert.Equal(guid.ToLowerInvariant(), guid);
        Assert.NotEqual(guid, current["$projectguid$"]);
        int port = int.Parse(old["$serverport$"]);
        Assert.InRange(port, 1000, 65534);
    }

    [Fact]
    public void RunStartedWithoutTargetFrameworkThrows()
    {
        // Without a $targetframeworkversion$ entry, the lookup throws KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() =>
            new C1WebAPIWizard().RunStarted(null, new Dictionary<string, string>(), WizardRunKind.AsNewProject, null));
    }
}
