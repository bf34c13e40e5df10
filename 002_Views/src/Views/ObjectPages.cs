using System.Windows.Controls;
using System.Windows.Data;

namespace Views
{
    /// <summary>
    /// The inner pages the tab builders name that no markup of theirs is in the tree for: each
    /// shows the part of the object its tab hands it.
    /// </summary>
    internal class ObjectPage : UserControl
    {
        public ObjectPage()
        {
            SetBinding(ContentProperty, new Binding());
        }
    }

    internal sealed class ProfilePage2 : ObjectPage { }

    internal sealed class SearchPage3 : ObjectPage { }

    internal sealed class MainPanel : ObjectPage { }

    internal sealed class DetailPanel : ObjectPage { }

    internal sealed class SettingsView : ObjectPage { }

    internal sealed class ItemPage : ObjectPage { }

    internal sealed class ConfirmPage : ObjectPage { }

    internal sealed class LicensedPage : ObjectPage { }

    internal sealed class PlayerDetailsPage : ObjectPage { }

    internal sealed class FormationPage : ObjectPage { }
}
