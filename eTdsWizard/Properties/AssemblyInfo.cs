using System.Reflection;
using System.Runtime.InteropServices;

// Program.Main reads the release date as the fifth assembly attribute (index 4): the compiler's
// CompilationRelaxations, RuntimeCompatibility and Debuggable come first, then these in this order.
[assembly: AssemblyTitle("eTdsWizard")]
[assembly: AssemblyDescription("01-04-2017")]
[assembly: AssemblyProduct("eTdsWizard")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("17.0.0.7")]
[assembly: AssemblyFileVersion("17.0.0.7")]
