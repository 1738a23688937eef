// Stand-in for Visual Studio's template-wizard interface assembly
// (Microsoft.VisualStudio.TemplateWizardInterface), which is not served as a package.
// It holds only what ProjectTemplateWizard.C1WebAPIWizard implements and its caller passes.
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
    public enum WizardRunKind
    {
        AsNewProject,
        AsNewItem,
        AsMultiProject
    }

    public interface IWizard
    {
        void BeforeOpeningFile(ProjectItem projectItem);
        void ProjectFinishedGenerating(Project project);
        void ProjectItemFinishedGenerating(ProjectItem projectItem);
        void RunFinished();
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);
        bool ShouldAddProjectItem(string filePath);
    }
}
