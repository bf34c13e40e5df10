using System.Windows.Controls;

/// <summary>
/// A line of text a connection view shows about the game it is attached to.
/// </summary>
public class InfoField : TextBlock
{
}
