namespace Views
{
    /// <summary>
    /// Only specialises DecimalConverter for Player.
    /// </summary>
    internal class PlayerConverter : DecimalConverter<FMRTE_Framework.GameObjects.Player>
    {
    }
}
