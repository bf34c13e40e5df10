namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The reasons a person dislikes another, byte-backed like the other reason enums. The
    /// project names none of them.
    /// </summary>
    enum DislikePersonReasons : byte
    {
    }
}
