namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The text a player is listed and ordered by.
    /// </summary>
    internal sealed class PlayerInformation
    {
        private readonly Player player;

        public PlayerInformation(Player player)
        {
            this.player = player;
        }

        public override string ToString()
        {
            return player.DisplayedName;
        }
    }
}
