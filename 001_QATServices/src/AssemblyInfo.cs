using System.Runtime.CompilerServices;
using System.Reflection;

[assembly: AssemblyVersionAttribute("1.0.0.0")]
[assembly: InternalsVisibleTo("QATServices.Tests")]
[assembly: InternalsVisibleTo("Example")]
