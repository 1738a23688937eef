using System;
using System.Collections.Generic;
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;

namespace ProjectTemplateWizard
{
    public class C1WebAPIWizard : IWizard
    {
        #region IWizard Members
        public void BeforeOpeningFile(ProjectItem projectItem){
            
        }

        public void ProjectFinishedGenerating(Project project){
        }

        public void ProjectItemFinishedGenerating(ProjectItem projectItem){
        }

        public void RunFinished(){
        }

        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {

            string netCoreFrameworkVersion = this.GetNetCoreFrameworkVersion(replacementsDictionary["$targetframeworkversion$"]);
            string frameworkName = this.GetFrameworkName(netCoreFrameworkVersion);

            replacementsDictionary.Add("$netcoreframeworkversion$", netCoreFrameworkVersion);
            replacementsDictionary.Add("$targetframeworkname$", frameworkName);
            replacementsDictionary.Add("$projectguid$", Guid.NewGuid().ToString().ToLower());
            replacementsDictionary.Add("$serverport$", new Random().Next(1000, 65535).ToString());
        }

        public bool ShouldAddProjectItem(string filePath){
            // inputs aren't used
            return true;
        }

        #endregion

        string GetFrameworkName(string versionStr) {
            return "net" + versionStr.Replace(".", "");
        }

        /// <summary>
        /// the minimum version of dotnet core for target view is 4.5.2, but asp.net mvc core in visual studio is hardcoded to 4.5.1,
        /// that means if you use visual studio 2015 with the installation of asp.net 5, you can't get net 4.5.1,
        /// so we need to redirect asp.net framework version from 4.5.1 to 4.5.2 
        /// </summary>
        string GetNetCoreFrameworkVersion(string versionStr) {
            Version versionNumb = new Version(versionStr);
            Version minVersionNumb = new Version("4.5.2");

            if (versionNumb < minVersionNumb) {
                return minVersionNumb.ToString();
            } else {
                return versionStr;
            }
        }
    }
}
