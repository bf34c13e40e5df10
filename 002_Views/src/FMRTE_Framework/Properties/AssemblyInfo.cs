using System.Runtime.CompilerServices;

// The build writes no assembly attributes (GenerateAssemblyInfo is off), so the assemblies that use
// the framework's internal classes are named here.
[assembly: InternalsVisibleTo("FMRTE.Tests")]
