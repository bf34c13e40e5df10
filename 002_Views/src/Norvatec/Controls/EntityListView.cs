namespace Norvatec.Controls
{
    /// <summary>
    /// The editor's grid of game objects, under the name the entity list view's markup gives it.
    /// </summary>
    public class EntityListView : global::Views.SettingsDataGrid
    {
    }
}
