using FMRTE_Framework.GameObjects;

namespace Norvatec.Windows.Wpf.Pages.Interfaces
{
    /// <summary>
    /// An editor page: it loads the one object its tab shows, with the tab's extra arguments.
    /// </summary>
    internal interface IPageHost
    {
        void LoadPage(BaseObject obj, params object[] args);
    }

    /// <summary>
    /// A page that edits no game object (the hot keys): it loads its own data.
    /// </summary>
    internal interface IGenericPage
    {
        void LoadPage();
    }

    /// <summary>
    /// An editor page that writes its changes back to the game; it returns the message to show.
    /// </summary>
    internal interface ISavablePage
    {
        string SavePageChanges();
    }
}
