namespace Norvatec.Windows.Wpf.MiniFmrte;

/// <summary>
/// The kind of game object a mini window grid and its attribute editors show.
/// </summary>
public enum AttributeObjectType
{
    Player,
    Coach,
    Club,
    Official
}
