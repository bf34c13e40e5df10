namespace FMRTE_Framework
{
    /// <summary>
    /// The running game as the kits, knowledge, agents and agreements reach it: Game.RAMHandler
    /// reads and writes its memory, and an object's address resolves to itself (the memory layer
    /// reads absolute addresses).
    /// </summary>
    internal partial class Game
    {
        internal static readonly RAMHandler RAMHandler = new RAMHandler();

        public static long ResolveAddress(long address) { return address; }
    }
}
