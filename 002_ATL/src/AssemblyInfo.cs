using System.Runtime.CompilerServices;
using System.Reflection;

[assembly: AssemblyVersionAttribute("1.0.0.0")]
[assembly: InternalsVisibleTo("ATL.Tests")]
[assembly: InternalsVisibleTo("Example")]
