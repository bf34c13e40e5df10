using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages
{
    /// <summary>
    /// A page whose own content is what a host shows in its place.
    /// </summary>
    internal class UserControlContentBase : UserControl
    {
    }

    /// <summary>
    /// The page the navigation view opens by its button.
    /// </summary>
    internal sealed class Page1 : UserControlContentBase
    {
    }
}
