namespace Views
{
    /// <summary>
    /// Only specialises TypedListConverter for Player.
    /// </summary>
    internal class PlayerConverter : TypedListConverter<FMRTE_Framework.GameObjects.Player>
    {
    }
}
