/*
 * Runs an activation executable extracted from embedded resources, reports whether it finished,
 * and produces an authorization number through a native wrapper. GetLicenseActivationExePath must
 * be called first. It stores the extracted path in _c1LicxExePath, which both GetInstalledKeyList
 * and StartProcess read. StartProcess counts installed keys by loading that same executable as an
 * assembly, then runs it with the given arguments and blocks until it exits, and its result comes
 * from _success as set by the process event handlers. CreateAuthorizationNumber caches its number
 * in Variables.Global.AuthCode so later calls reuse it.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Enums;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    /// <summary>
    /// Launches C1LicenseActivation.exe process for license activation.
    /// </summary>
    public class C1LicenseActivationProcess
    {
        /// <summary>
        /// A new Process is created by each StartProcess call, and its event handlers write
        /// _success.
        /// </summary>
        Process _actProc;

        /// <summary>
        /// Set only by GetLicenseActivationExePath and null until then, in which case key loading
        /// returns null and StartProcess returns false.
        /// </summary>
        string _c1LicxExePath;
        bool _success;
        /// <summary>
        /// Number of keys found before the process runs; it is zero when the key query fails.
        /// </summary>
        int _installedKeysCount;
        
        public event DataReceivedEventHandler ActivationOutputDataReceived;
        public event DataReceivedEventHandler ActivationErrorDataReceived;
        public event EventHandler ActivationExited;

        /// <summary>
        ///  Get installed key list.
        /// </summary>
        /// <returns>Installed key list</returns>
        public string[] GetInstalledKeyList()
        {
            string[] retVal = null;
            try
            {

                // The executable's bytes are loaded as a .NET assembly, and its public static
                // QueryKeys.GetInstalledKeys is called by reflection. A missing type or method
                // leaves the result null.
                byte[] b = File.ReadAllBytes(_c1LicxExePath);
                Assembly assembly = Assembly.Load(b);
                Type t = assembly.GetType("C1LicenseActivation.QueryKeys");

                if (t != null)
                {
                    BindingFlags BindingFlags = BindingFlags.Static | BindingFlags.Public;
                    MethodInfo method = t.GetMethod("GetInstalledKeys", BindingFlags);
                    if (method != null)
                    {
                        // The "as" cast gives null if the method returns anything other than a
                        // string array.
                        retVal = method.Invoke(null, null) as string[];

                    }
                }
            }
            catch
            {
                // Any exception, such as a missing file or an assembly that can't be loaded, is
                // swallowed and gives null.
                retVal = null;
                return null;
            }

            return retVal;
        }

        
        /// <summary>
        /// Extracts C1LicenseActivation.exe from resources to temp.
        /// </summary>
        /// <returns>Activation EXE path</returns>
        public string GetLicenseActivationExePath()
        {
            var path = Misc.ExtractResourceToTemp(@".Tools.C1LicenseActivation.exe", @"C1LicenseActivation.exe");
            // Storing the path makes later key queries and process starts use this same extracted
            // copy.
            _c1LicxExePath = path;
            return path;
        }

        /// <summary>
        /// Get\set authorisation numner
        /// </summary>
        public string AuthorizationNumber { set; get; }

        /// <summary>
        /// Get\set activation code
        /// </summary>
        public string ActivationCode { set; get; }

        /// <summary>
        /// Get\set application exit code
        /// </summary>
        public ApplicationExitCode AppExitCode { set; get; }
        public ActivationAction Action { set; get; }


        /// <summary>
        /// Starts the process.
        /// </summary>
        /// <param name="args">Arguments</param>
        /// <returns>True if success</returns>
        public bool StartProcess(string args)
        {
            var installedKeys = GetInstalledKeyList();
            // A null key list counts as zero keys.
            _installedKeysCount = installedKeys == null ? 0 : installedKeys.Length;

            // EnableRaisingEvents is needed for Exited to be raised, which is what sets _success
            // to true.
            _actProc = new Process { EnableRaisingEvents = true };

            _actProc.ErrorDataReceived += _actProc_ErrorDataReceived;
            _actProc.Exited += _actProc_Exited;
            try
            {
                var psi = new ProcessStartInfo
                {
                    FileName = _c1LicxExePath,

                    CreateNoWindow = true,
                    UseShellExecute = true,
                    Arguments = args
                };


                _actProc.StartInfo = psi;

                _actProc.Start();
                // Blocks the calling thread until the process ends. A failure to start lands in
                // the catch and returns false.
                _actProc.WaitForExit();
            }
            catch
            {
                return false;
            }

            // Returns the value the handlers last wrote: true after Exited, false if error data
            // arrived afterwards, or whatever a previous call left.
            return _success;
        }
       

        void _actProc_Exited(object sender, EventArgs e)
        {
           
            _success = true;
        }

        void _actProc_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
      
            _success = false;
        }

        /// <summary>
        ///  Creates authorisation number
        /// </summary>
        public void CreateAuthorizationNumber()
        {
            // Extracts the native library first. An empty result means extraction failed, and the
            // number is left empty.
            string temp = Misc.ExtractResourceToTemp(@".Resources.c1sac.dll", @"c1sac.dll",
                @"C:\Windows\Temp\c1sac.dll");

            if (String.IsNullOrEmpty(temp))
            {
                AuthorizationNumber = String.Empty;
                return;
            }
            //If already requested, use same code.
            if (!String.IsNullOrEmpty(Variables.Global.AuthCode))
            {
                AuthorizationNumber = Variables.Global.AuthCode;
                try
                {
                    // When the cached number is reused, the extracted library isn't needed, so the
                    // copy is deleted and any delete error is ignored.
                    File.Delete(temp);
                }
                catch{

                }
                return;
            }

            try
            {
                // The wrapper is disposed after the call. An exception leaves AuthorizationNumber
                // empty and the global cache untouched.
                using (var c1Sac = new C1SacWrapper())
                {
                    AuthorizationNumber = c1Sac.GetAuthenticationNumber();
                    Variables.Global.AuthCode = AuthorizationNumber;
                }
            }
            catch
            {
                AuthorizationNumber = String.Empty;
            }
        }
    }
}
