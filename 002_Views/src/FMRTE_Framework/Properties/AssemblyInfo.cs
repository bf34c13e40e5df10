using System.Runtime.CompilerServices;

// The build writes no assembly attributes (GenerateAssemblyInfo is off), so the assemblies that use
// the framework's internal classes (the game objects among them) are named here.
[assembly: InternalsVisibleTo("FMRTE")]
[assembly: InternalsVisibleTo("mini-FMRTE")]
[assembly: InternalsVisibleTo("Norvatec")]
[assembly: InternalsVisibleTo("FMRTE.Tests")]
[assembly: InternalsVisibleTo("FMRTEService")]
