/*
 * Builds the closable editor page for a Stadium. Matches accepts only Stadium instances.
 * CreateTabs shares one StadiumPageViewModel among a report tab that is always present and two
 * tabs that appear only when their own check on that view model passes, then wraps them in a page
 * titled from the stadium.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Stadiums;
using System.Windows.Controls;

namespace Views;

internal class StadiumTabBuilder : ITabBuilder
{
    public bool Matches(BaseObject viewModel)
    {
        return viewModel is Stadium;
    }

    public ClosableTabItem CreateTabs(BaseObject viewModel)
    {
        var stadium = viewModel as Stadium;
        // Every tab model below is produced from this one page view model, so the tabs share its
        // state.
        StadiumPageViewModel stadiumPageViewModel = new StadiumPageViewModel(stadium);

        var tabControl = new TabControl();
        DockPanel.SetDock(tabControl, (Dock)ArrayTable.GetInt(0));

        tabControl.Items.Add(new TabItem()
        {
            Header = SelfHolder558.Invoke(StringTable.Get(21519), StringTable.Get(21923)),
            Content = typeof(ReportView),
            DataContext = StadiumReportModelFactory.Invoke(stadiumPageViewModel)
        });

        // Added only when StadiumFlagChecker accepts the view model. The editor tab below has its
        // own independent check, so either tab can appear without the other.
        if (StadiumFlagChecker.Invoke(stadiumPageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = SelfHolder558.Invoke(StringTable.Get(21890), StringTable.Get(22149)),
                Content = typeof(SearchView2),
                DataContext = StadiumSearchModelFactory.Invoke(stadiumPageViewModel)
            });
        }

        if (StadiumFlagChecker2.Invoke(stadiumPageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = HeaderTextResolver.Invoke(StringTable.Get(22120), StringTable.Get(22111), ArrayTable.GetInt(1) != 0),
                Content = typeof(EditorView),
                DataContext = StadiumEditorModelFactory.Invoke(stadiumPageViewModel)
            });
        }

        // The page's DataContext is the stadium itself, while the inner tabs bind to models made
        // from the page view model.
        ClosableTabItem page = new ClosableTabItem();
        page.Header = StadiumTitleResolver.Invoke(stadium);
        page.Content = tabControl;
        TabPageInitializer.p(page, StringTable.Get(22016));
        page.DataContext = stadium;
        return page;
    }
}
