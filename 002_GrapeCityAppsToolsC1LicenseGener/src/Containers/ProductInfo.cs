/*
 * Carries one project's licensing data within this assembly, pairing its Visual Studio project
 * object with its path, references and runtime key.
 */
using System.Collections.Generic;
using EnvDTE;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Containers
{
    public class ProductInfo
    {
        internal string AppName {get;set;}
        internal string ProjPath {get;set;}
        internal bool Error {get;set;}
        internal string RunTimeKey {get;set;}
        internal Project Project {get;set;}        
        /// <summary>
        /// Null until a caller assigns a list.
        /// </summary>
        internal List<string> References {get;set;}
        internal bool ToGenerate {get;set;}
        internal string RefVersion { get; set; }
        
    }
}
