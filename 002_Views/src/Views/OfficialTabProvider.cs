/*
 * Wraps an Official in a closable tab holding a single top-docked sub-tab whose data comes from
 * the Details section of an OfficialPageViewModel.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Officials;
using Norvatec.Windows.Wpf.DataTemplates;
using System.Windows.Controls;

namespace Views
{
    internal class OfficialTabProvider : ITabBuilder
    {
        public bool Matches(BaseObject obj)
            => obj is Official;

        public ClosableTabItem CreateTabs(BaseObject obj)
        {
            // If obj is not an Official this is null. The view model is still built, and
            // official!.DisplayedName then throws.
            var official = obj as Official;
            ClosableTabItem detail = null;
            // Only the Details section of this view model is used here.
            var page = new OfficialPageViewModel(official);
            var items = new TabControl { TabStripPlacement = Dock.Top };

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(48767), StringTable.Get(48708)),
                Content = typeof(HotKeyPage3),
                DataContext = page.Details
            });

            // The outer tab is titled with the official's displayed name and binds to the Official
            // itself rather than to the view model.
            detail = new ClosableTabItem
            {
                Header = official!.DisplayedName,
                Content = items,
                Tag = StringTable.Get(48781),
                DataContext = official
            };

            return detail;
        }
    }
}
