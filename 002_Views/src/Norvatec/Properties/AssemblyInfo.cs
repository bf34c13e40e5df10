using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FMRTE.Tests")]
