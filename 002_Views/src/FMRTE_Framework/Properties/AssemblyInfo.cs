using System.Runtime.CompilerServices;

// The game objects are internal; the editors built over the framework and its tests use them.
[assembly: InternalsVisibleTo("FMRTE")]
[assembly: InternalsVisibleTo("mini-FMRTE")]
[assembly: InternalsVisibleTo("Norvatec")]
[assembly: InternalsVisibleTo("FMRTE.Tests")]
