/*
 * Holds an assembly display-name constant, hidden from IntelliSense and from property browsers.
 */
using System;
using System.ComponentModel;

namespace C1.Win.ImportServices
{
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	[Browsable(false)]
	static class AssemblyNames
	{
		public const string AsmName_C1Document_4_Design = "C1.Win.C1Document.4.Design, Version=4.0.20162.166";
	}
}
