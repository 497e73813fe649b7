using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("RalrilorDigestDesktop")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Desktop.Tests")]
