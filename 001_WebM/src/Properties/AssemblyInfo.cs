using System.Reflection;
using System.Runtime.InteropServices;

// General information about the WebM library.
[assembly: AssemblyTitle("WebMLibrary")]
[assembly: AssemblyProduct("WebM")]
[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
