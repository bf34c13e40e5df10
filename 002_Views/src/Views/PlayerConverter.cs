namespace Views
{
    /// <summary>
    /// Only specialises DecimalConverter for Player.
    /// </summary>
    internal class PlayerConverter : DecimalConverter<Norvatec.Framework.GameObjects.Player>
    {
    }
}
