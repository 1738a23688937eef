// Does Visual Studio's part for the template wizard: TemplateWizardExample.exe <targetframeworkversion>
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.TemplateWizard;
using ProjectTemplateWizard;

static class Program
{
    static void Main(string[] args)
    {
        var replacements = new Dictionary<string, string> { { "$targetframeworkversion$", args.Length > 0 ? args[0] : "4.5.1" } };
        new C1WebAPIWizard().RunStarted(null, replacements, WizardRunKind.AsNewProject, null);
        foreach (var pair in replacements)
            Console.WriteLine(pair.Key + " = " + pair.Value);
    }
}
