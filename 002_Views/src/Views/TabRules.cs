/*
 * Builds the closable tabs shown for game objects. Each rule class answers Matches for one kind of
 * object and, in CreateTabs, builds a ClosableTabItem. Its content is either a page type or an
 * inner TabControl of TabItems whose Content is set to a page type, not a page instance.
 * CompositeTabRule holds an ordered list of such rules, hands each object to the first rule that
 * accepts it, and passes that rule's result through TabPages.Attach.
 */
using System.Collections.Generic;
using System.Linq;

namespace Views
{
    /// <summary>
    /// Accepts any object whose runtime type is Agent, including types derived from it, because the
    /// check uses `is`.
    /// </summary>
    internal class AgentTabRule : ITabBuilder
    {
        public bool Matches(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            return obj is FMRTE_Framework.GameObjects.Agent;
        }

        /// <summary>
        /// Returns a closable tab that holds a left-docked inner TabControl. The details tab is
        /// always added first, and the profile tab is added second only when the count check
        /// passes.
        /// </summary>
        public ClosableTabItem CreateTabs(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            // This relies on Matches having been checked first, because for a non-Agent object
            // `as` yields null and that null is then passed to the helper calls below.
            var agent = obj as FMRTE_Framework.GameObjects.Agent;
            var tabControl = new System.Windows.Controls.TabControl { TabStripPlacement = System.Windows.Controls.Dock.Left };

            var detailsTab = new System.Windows.Controls.TabItem();
            detailsTab.Header = CategoryNameResolver.p(StringTable.Get(24552));
            detailsTab.Content = typeof(PlayerDetailsPage);
            CompetitionLabelUpdater.p(detailsTab, agent);
            tabControl.Items.Add(detailsTab);

            // The profile tab depends on a strictly positive result. A result of 0 leaves the
            // inner control with only the details tab, while 1 or more gives two tabs.
            bool flag = AgentCountGetter.p(agent) > 0;

            if (flag)
            {
                var profileTab = new System.Windows.Controls.TabItem();
                profileTab.Header = CategoryNameResolver.p(StringTable.Get(21755));
                profileTab.Content = typeof(ProfilePage2);
                CompetitionLabelUpdater.p(profileTab, AgentProfileGetter.p(agent));
                tabControl.Items.Add(profileTab);
            }

            var node = new ClosableTabItem();
            node.Header = AgentHeaderGetter.p(agent);
            node.Content = tabControl;
            TabPageInitializer.p(node, StringTable.Get(21698));
            CompetitionLabelUpdater.p(node, agent);
            return node;
        }
    }

    /// <summary>
    /// Picks one builder from a list of rules. Matches is true exactly when CreateTabs will delegate
    /// to some rule.
    /// </summary>
    internal class CompositeTabRule : ITabBuilder
    {
        /// <summary>
        /// The list order is the priority order, because CreateTabs uses the first rule whose
        /// Matches returns true.
        /// </summary>
        private readonly List<ITabBuilder> rules;

        public CompositeTabRule()
        {
            // These are fifteen rules taken from the source classes in this fixed order, so moving
            // an entry changes which rule wins when several match the same object.
            rules = new List<ITabBuilder>
            {
                TabBuilderSource01.p(),
                TabBuilderSource02.p(),
                TabBuilderSource03.p(),
                TabBuilderSource04.p(),
                TabBuilderSource05.p(),
                TabBuilderSource06.p(),
                TabBuilderSource07.p(),
                TabBuilderSource08.p(),
                TabBuilderSource09.p(),
                TabBuilderSource10.p(),
                TabBuilderSource11.p(),
                TabBuilderSource12.p(),
                TabBuilderSource13.p(),
                TabBuilderSource14.p(),
                TabBuilderSource15.p()
            };
        }

        public CompositeTabRule(List<ITabBuilder> rules)
        {
            // The list is kept by reference, so later changes to the caller's list change which
            // rules are tried. A null list makes Matches and CreateTabs throw.
            this.rules = rules;
        }

        public bool Matches(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            // Any stops at the first rule that matches, so later rules are not asked once one
            // accepts the object.
            return rules.Any(rule => rule.Matches(obj));
        }

        public ClosableTabItem CreateTabs(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            // Earlier rules shadow later ones. For example, if the third and seventh rules both
            // match a Club, only the third builds the tab.
            var rule = rules.FirstOrDefault(r => r.Matches(obj));

            if (rule != null)
            {
                // Only tabs produced through delegation pass through Attach, so a rule's
                // CreateTabs called directly returns its tab without this step.
                return TabPages.Attach(rule.CreateTabs(obj));
            }

            // Callers get null when no rule matches, so they must test Matches first or handle a
            // null tab.
            return null;
        }
    }

    internal class CityTabRule : ITabBuilder
    {
        public bool Matches(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            return obj is FMRTE_Framework.GameObjects.City;
        }

        /// <summary>
        /// Builds a single-page tab with no inner TabControl.
        /// </summary>
        public ClosableTabItem CreateTabs(FMRTE_Framework.GameObjects.BaseObject obj)
        {
            var city = obj as FMRTE_Framework.GameObjects.City;
            var node = new ClosableTabItem();
            node.Header = SelfHolder412.p(city);
            node.Content = typeof(CityLoanPage);
            TabPageInitializer.p(node, StringTable.Get(23873));
            CompetitionLabelUpdater.p(node, city);
            return node;
        }
    }

    /// <summary>
    /// The class that handles the club tabs.
    /// </summary>
    internal partial class ClubTabRule : ITabBuilder
    {
        public bool Matches(FMRTE_Framework.GameObjects.BaseObject a)
        {
            // An object that is both a Club and a Nation is rejected here, so it falls to some
            // other rule.
            return a is FMRTE_Framework.GameObjects.Club && !(a is FMRTE_Framework.GameObjects.Nation);
        }

        /// <summary>
        /// Adds at most one finances entry to the given control. The detailed check is tried first
        /// and gives a nested control of four sub-tabs. Failing that, the basic check gives a
        /// single page, and if both fail nothing is added.
        /// </summary>
        protected static void AddFinancesTab(System.Windows.Controls.TabControl a, Fmrte.Mvvm.ViewModels.Clubs.ClubPageViewModel b)
        {
            bool flag = ClubDetailedFinancesCheck.p(b.Club);

            if (flag)
            {
                var financesControl = new System.Windows.Controls.TabControl();

                var financesTab = new System.Windows.Controls.TabItem();
                financesTab.Header = PromptService.p(StringTable.Get(48835), StringTable.Get(48825), true);
                financesTab.Content = typeof(FinancesPage);
                CompetitionLabelUpdater.p(financesTab, ClubFinancesSource.p(b.Club));
                financesControl.Items.Add(financesTab);

                var settingsTab = new System.Windows.Controls.TabItem();
                settingsTab.Header = PromptService.p(StringTable.Get(48802), StringTable.Get(48794), true);
                settingsTab.Content = typeof(SettingsPage10);
                CompetitionLabelUpdater.p(settingsTab, ClubSettingsSource.p(b.Club));
                financesControl.Items.Add(settingsTab);

                var reportTab = new System.Windows.Controls.TabItem();
                reportTab.Header = PromptService.p(StringTable.Get(48409), StringTable.Get(48390), true);
                reportTab.Content = typeof(ReportPage5);
                CompetitionLabelUpdater.p(reportTab, ClubReportSource.p(b.Club));
                financesControl.Items.Add(reportTab);

                var detailsTab = new System.Windows.Controls.TabItem();
                detailsTab.Header = PromptService.p(StringTable.Get(48885), StringTable.Get(48850), true);
                detailsTab.Content = typeof(DetailsPage2);
                CompetitionLabelUpdater.p(detailsTab, ClubDetailsSource.p(b.Club));
                financesControl.Items.Add(detailsTab);

                // Both the nested entry and the single-page entry use header string 48479, so the
                // user sees the same label whichever path is taken.
                a.Items.Add(new System.Windows.Controls.TabItem
                {
                    Header = CategoryNameResolver.p(StringTable.Get(48479)),
                    Content = financesControl
                });
                // Returning here keeps the single-page finances tab from being added as well.
                return;
            }

            if (!ClubFinancesCheck.p(b.Club))
            {
                return;
            }

            var tab = new System.Windows.Controls.TabItem();
            tab.Header = CategoryNameResolver.p(StringTable.Get(48479));
            tab.Content = typeof(FinancesPage);
            CompetitionLabelUpdater.p(tab, ClubBasicFinancesSource.p(b.Club));
            a.Items.Add(tab);
        }
    }
}
