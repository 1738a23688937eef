using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations.DomainOps

{
    /// <summary>
    /// It derives from MarshalByRefObject, so calls on the instance made in the new domain run
    /// inside that domain.
    /// </summary>
    [Serializable]
    public class AssemblyLoader : MarshalByRefObject
    {
        //creates an objct instance in seperate domain
        private T CreateOnAppDomain<T>(AppDomain domain)
        {
            Type objType = typeof(T);
            // Creates the instance in the target domain from this assembly's file and returns a
            // proxy.
            return (T)domain.CreateInstanceFromAndUnwrap(objType.Assembly.Location, objType.FullName);
        }
        public List<string> LoadInDomainAndGetLicenses(string dll, AppDomain dmn)
        {
            List<string> licensedDlls = new List<string>();

            AssemblyName assmNm = new AssemblyName();
            // Loading by CodeBase lets a full file path be loaded into the other domain.
            assmNm.CodeBase = "file://" + dll;
            
            //attach the domain resolve method, when all assemblies, dlls are loaded for the current project under check
            dmn.AssemblyResolve += Domain_AssemblyResolve;
            
            //first load the assembly
            Assembly devDll = dmn.Load(assmNm);

            // The simple name is the part before the first comma of the full name.
            string dllNm = devDll.FullName.Split(',')[0].Trim();
            //then iterate on all class types where license provider attribute exists
            var dllTypes = devDll?.GetTypes().Where(t => !t.IsAbstract);
            if (dllTypes != null)
            {
                foreach (Type dllType in dllTypes)
                {
                    //fetch all licenseprovider attributes on this 
                    object[] licProvAttrs = dllType.GetCustomAttributes(typeof(LicenseProviderAttribute), true);
                    if (licProvAttrs == null || licProvAttrs.Length == 0) continue;
                    // One entry is added per attribute, so a type with several LicenseProvider
                    // attributes appears several times.
                    foreach (var licProvAttr in licProvAttrs)
                    {
                        //collect name of type
                        string licensedTypeName = dllType.FullName + ", " + dllNm;
                        // Produces strings like "Ns.Grid, Lib.Dll", type name plus simple assembly
                        // name.
                        licensedDlls.Add(licensedTypeName);
                    }
                }
            }

            return licensedDlls;
        }

        public List<string> GetLicenses(List<string> dlls)
        {
            List<string> licensedDlls = new List<string>();
            //global values
            string codeLoc = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            // Domain_AssemblyResolve reads AssemblyFolder, so it must be set before any load.
            GlobalVariables.AssemblyFolder = new System.IO.FileInfo(new System.Uri(codeLoc).LocalPath).Directory.FullName;

            //set appdomain settings
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = new System.IO.FileInfo(new System.Uri(codeLoc).LocalPath).Directory.FullName;

            //setup.ApplicationBase is for DLL search on this domain
            //but for "our" solution defined packages folder cannot load our assembly
            //so we need additional search mechanism, that is griven in "currentdomain_assemblyresolve" delegate attach
            // " method: Domain_AssemblyResolve
            //we add this method and also a new parameter to this domain: packagesfolder:global settings static variable from caller

            AppDomain.CurrentDomain.AssemblyResolve += Domain_AssemblyResolve;

            //create a domain
            AppDomain newDomain = AppDomain.CreateDomain("C1LicenseDomain", null, setup);
            //for CLRObject load of our DLLs in the package manager folder of a solution
            newDomain.SetData("PackagesFolder", GlobalVariables.PackagesFolder);
            //create the loader instance in this domain
            AssemblyLoader dllLdrOnDomain = CreateOnAppDomain<AssemblyLoader>(newDomain);

            // A library that fails to load is skipped and the others continue.
            if (dllLdrOnDomain != null)
            {
                //loop thru each lib 
                foreach (string dll in dlls)
                {
                    List<string> licensesFromDll = new List<string>();

                    //we can ignore the dll if it throws error
                    try
                    {
                        licensesFromDll = dllLdrOnDomain.LoadInDomainAndGetLicenses(dll, newDomain);
                    }
                    catch (Exception) { }

                    //if we could find any license based dlls in this assembly - then add them to list
                    if (licensesFromDll.Any()) licensedDlls.AddRange(licensesFromDll);
                }
            }

            //Unloads the domain from memory
            AppDomain.Unload(newDomain);

            //return
            return licensedDlls;
        }

        /// <summary>
        /// When assembly not found in current domain, this event handler is invoked and a search operation is done 
        /// in the assembly folder, the packages folder and the program files folder:
        /// This is useful when current assembly has dependent assemblies
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private Assembly Domain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            //assembly name:
            string dllNm = args.Name.Split(',')[0];
            // Only ".dll" is tried, so an .exe dependency is never resolved here.
            dllNm = $"{dllNm}.dll";

            //search in dir where the path is defined:
            string dllPath = Path.Combine(GlobalVariables.AssemblyFolder, dllNm);
            if (File.Exists(dllPath))
            {
                Assembly dllAssembly = Assembly.LoadFile(dllPath);
                return dllAssembly;
            }

            //search in nuget packages folder
            try
            {
                //look in packages folder of to be certified
                string targetPackages = ((AppDomain)sender).GetData("PackagesFolder").ToString();
                // The search order is the assembly folder, then the packages folder, then the
                // ComponentOne folder under Program Files. The first file found wins.
                if (!string.IsNullOrEmpty(targetPackages) && Directory.Exists(targetPackages))
                {
                    string targPth = Directory.GetFiles(targetPackages, dllNm, SearchOption.AllDirectories)?.FirstOrDefault();
                    if (targPth != null)
                    {
                        Assembly dllAssembly = Assembly.LoadFile(targPth);
                        return dllAssembly;
                    }
                }

                //Sometimes, we may have to search in program files

                string pgmFiles = Misc.CheckIf64() ? Environment.GetEnvironmentVariable("ProgramFiles(x86)") : Environment.GetEnvironmentVariable("ProgramFiles");
                pgmFiles = Path.Combine(pgmFiles, "ComponentOne");

                string pAssemblyName = Directory.GetFiles(pgmFiles, dllNm, SearchOption.AllDirectories)?.FirstOrDefault();
                if (pAssemblyName != null)
                {
                    Assembly dllAssembly = Assembly.LoadFile(pAssemblyName);
                    return dllAssembly;
                }
            }
            catch (Exception) { }

            // Returning null lets the runtime raise its usual load failure.
            return null;
        }
    }
}
