using System.Reflection;
using System.Runtime.InteropServices;

// General information about the WebM program. Application.ProductName and ProductVersion
// (tray text, update check) are read from these attributes.
[assembly: AssemblyTitle("WebM")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyProduct("WebM")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
