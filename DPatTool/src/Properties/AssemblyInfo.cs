using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DPat Tool")]
[assembly: AssemblyDescription("Routing, monitoring and test tool for the DPat wireless Modbus router")]
// Company and product name the folder under the user's application data where the settings
// and Connections.xml are kept.
[assembly: AssemblyCompany("DPatTool")]
[assembly: AssemblyProduct("DPat Tool")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
// Shown in the main window's title.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("DPatTool.Tests")]
