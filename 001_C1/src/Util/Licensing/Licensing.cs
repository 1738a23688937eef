/*
 * Licence status values and constant version and assembly-title strings, all fixed when the
 * program is compiled.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;
using System.Web;
using System.Resources;

namespace C1.Util.Licensing
{
	/// <summary>
	/// The three outcomes a licence check can report.
	/// </summary>
	enum LicenseStatus { Valid, Expired, Unlicensed };

	static class VersionConst
	{
		private const string _build = ".20162.166";
        private const string _majorMinor = "4.0";

        /// <summary>
        /// Concatenates "4.0" and ".20162.166" into "4.0.20162.166". Changing either part leaves
        /// VersionStr behind, because that string is written out separately.
        /// </summary>
        internal const string VerString = _majorMinor + _build;
        internal const string VersionStr = "4.0.20162.166";
        internal const string VerAsmName = "4";
	}

	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[Browsable(false)]
	static class AssemblyNames
	{
		public const string Title = "C1.Win.ImportServices";
		public const string Desc = "Import Library for .NET";
	}
}
