/*
 * Builds and opens the main window's detail tabs. Each Show method takes a game object typed as
 * object, casts it to its real type, builds WPF page controls for it and appends one closable tab
 * to MainTabs. Clubs and nations get a nested layout: an outer tab strip along the top, whose
 * Squads entry holds a second strip along the left with one player list per team. Inner pages and
 * tab items mostly carry the object's memory address in Tag, while the closable tab's Tag carries
 * the object itself, except for injuries, retire lists and future transfers. Only the club method
 * checks anything before building.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

using NORVATEC_Framework.GameObjects;
using Pages = NORVATEC_GUI.Pages;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for MainWindow3.xaml
    /// </summary>
    internal sealed partial class MainWindow3 : Window
    {
        /// <summary>
        /// Opens a tab for a club. The argument must be a Club, or the cast throws
        /// InvalidCastException. Nothing here looks for an existing tab for the same club, so each
        /// call adds another one.
        /// </summary>
        private void ShowClub(object integer)
        {
            int address;
            Pages.club_information qwa;
            TabControl sas;
            Pages.club_finances alfa;
            Pages.club_PossibleSignings boga;
            Pages.club_playersClauses alpaca;
            Pages.transfer_centre lama;
            Pages.club_kitsAndColours cloud;
            Pages.club_TaticsRating node;
            Pages.team_StaffList windows;
            Pages.club_MatchPreparation testino_cu_pe;
            Pages.supporterProfile sounds;
            TabControl warrior_profits;
            Pages.club_playersList siacat;
            // The filter holds the club so that its HasClubContract method can be passed to Find
            // as a Predicate<Staff> for that club.
            ClubContractFilter filter = new ClubContractFilter();
            filter.ContractClub = (Club)integer;
            Club club = filter.ContractClub;

            // The method stops only when all three checks fail: InvokeSecureCall returns false,
            // Find returns null, and IsSessionReady returns false. Because && short-circuits, the
            // player search runs only after the first check fails, and IsSessionReady runs only
            // after the search also finds nothing. For example, if InvokeSecureCall is false but
            // one player holds a contract with this club, the tab still opens and IsSessionReady
            // is never called.
            if (!InvokeSecureCall(false, false)
                && Database.Players.Find(new Predicate<Staff>(filter.HasClubContract)) == null
                && !IsSessionReady())
            {
                return;
            }

            // Most inner pages and their tab items get this club address as Tag. The outer
            // closable tab gets the Club object instead.
            address = club.MemoryAddress;
            // FromScRgb with an alpha of 0 gives a fully transparent brush, so the tab control's
            // background does not cover whatever lies behind it.
            sas = new TabControl() { Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)), Padding = new Thickness(3), TabStripPlacement = Dock.Top };

            qwa = new Pages.club_information() { Tag = address };
            sas.Items.Add(new TabItem { Header = this.getString("LANG.INFORMATION"), Content = (qwa), Tag = address });

            // This second tab control keeps its tabs on the left and holds one squad tab per team.
            // It becomes the content of the Squads tab below.
            warrior_profits = new TabControl() { Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)), Padding = new Thickness(3), TabStripPlacement = Dock.Left };

            foreach (Team team in club.Teams)
            {
                TabItem af_candy = new TabItem();

                // The resource key is built by concatenation. For a team whose Type is 2, the key
                // is "LANG.TEAM_TYPE_2LANG.COLUMN".
                var teamT = "LANG.TEAM_TYPE_" + team.Type + "LANG.COLUMN";

                string teamX = string.Empty;

                // The lookup result is assigned and tested in one step. When it comes back exactly
                // as "LANG.TEAM_TYPE_0", the text from "LANG.FIRST" replaces it.
                if ((teamX = this.getString(teamT)) == "LANG.TEAM_TYPE_0")
                {
                    teamX = this.getString("LANG.FIRST");
                }

                // An empty team label leaves the header as the bare short name. Otherwise the
                // header reads "short name: label".
                if (teamX.Length > 0)
                {
                    af_candy.Header = club.ShortName + ": " + teamX;
                }
                else
                {
                    af_candy.Header = club.ShortName;
                }

                // Each team gets its own player list, tagged with the team's address rather than
                // the club's.
                siacat = new Pages.club_playersList();
                af_candy.Content = siacat;
                af_candy.Tag = team.MemoryAddress;
                // Unlike the other pages, which only receive a Tag, each squad list is loaded here
                // straight away with its team address.
                siacat.load(team.MemoryAddress);

                warrior_profits.Items.Add(af_candy);
            }

            // The Squads tab item gets no Tag, unlike the other top-level tab items.
            sas.Items.Add(new TabItem { Header = this.getString("LANG.SQUADS"), Content = (warrior_profits) });

            // The finances page is added only when a Finances object exists and reports IsValid.
            // The null test comes first, so IsValid is never read on a null reference.
            if (club.Finances != null && club.Finances.IsValid)
            {
                alfa = new Pages.club_finances() { Tag = address };
                sas.Items.Add(new TabItem { Header = getString("LANG.FINANCES"), Content = (alfa), Tag = address });
            }

            boga = new Pages.club_PossibleSignings() { Tag = address };
            sas.Items.Add(new TabItem { Header = this.GetStringOrDefault("LANG.POTENTIAL", "LANG.SIGNINGS"), Content = (boga), Tag = address });

            alpaca = new Pages.club_playersClauses() { Tag = address };
            sas.Items.Add(new TabItem { Header = this.getString("LANG.CLAUSES"), Content = (alpaca), Tag = address });

            lama = new Pages.transfer_centre() { Tag = address };
            sas.Items.Add(new TabItem { Header = this.getString("LANG.TRANSFERS_INCOMING"), Content = (lama), Tag = address });

            cloud = new Pages.club_kitsAndColours() { Tag = address };
            sas.Items.Add(new TabItem { Header = this.getString("LANG.KITS_AND_COLOURS"), Content = (cloud), Tag = address });

            node = new Pages.club_TaticsRating() { Tag = address };
            sas.Items.Add(new TabItem { Header = this.getString("LANG.TEAM_RATINGS"), Content = (node), Tag = address });

            // Extra is 0 here and 1 in the nation view, so the same staff page is told which of
            // the two it is shown in.
            windows = new Pages.team_StaffList() { Extra = 0, Tag = address };
            sas.Items.Add(new TabItem { Header = getString("LANG.STAFF"), Content = (windows), Tag = address });

            Pages.club_affiliations windows_teams = new Pages.club_affiliations() { Tag = address };
            sas.Items.Add(new TabItem { Header = getString("LANG.AFFILIATIONS"), Content = (windows_teams), Tag = address });

            // The relations tab appears only for clubs with at least one relation, so a club with
            // RelationsTotal 0 shows no Relations tab.
            if (club.RelationsTotal > 0)
            {
                Pages.relations_screen rc = new Pages.relations_screen() { Tag = address };
                sas.Items.Add(new TabItem { Header = this.getString("LANG.RELATIONS"), Content = (rc), Tag = address });
            }

            testino_cu_pe = new Pages.club_MatchPreparation() { Tag = address };
            sas.Items.Add(new TabItem { Header = getString("LANG.MATCH_PREPARATION"), Content = (testino_cu_pe), Tag = address });

            sounds = new Pages.supporterProfile() { Tag = address };
            sas.Items.Add(new TabItem() { Header = this.GetStringOrDefault("LANG.SUPPORTER", "LANG.PROFILE"), Content = (sounds), Tag = address });

            Pages.club_TacticalAttributes newPost = new Pages.club_TacticalAttributes() { Tag = address };
            sas.Items.Add(new TabItem() { Header = this.GetStringOrDefault("LANG.TACTICAL", "LANG.ATTRIBUTES"), Content = (newPost), Tag = address });

            #region Starting Point

            // The outer closable tab wraps the whole inner tab control and is the only item added
            // to MainTabs.
            ClosableTabItem soundZ;

            soundZ = new ClosableTabItem();
            soundZ.Header = club.ShortName;
            soundZ.Content = sas;
            soundZ.SetImageState(ClosableTabItem.ImageState.Club);
            ClosableTabItem unicode = soundZ;

            // The Tag holds the Club object itself, unlike the integer addresses on the inner
            // items.
            unicode.Tag = club;

            #endregion

            // The tab is added only after every page has been built, so nothing partial appears if
            // construction throws.
            MainTabs.Items.Add(unicode);
        }

        /// <summary>
        /// Same layout as the club view but with no check before building. Headers use the nation's
        /// Name rather than a short name, and the argument must be a Nation.
        /// </summary>
        private void ShowNation(object integer)
        {
            Nation nation = (Nation)integer;
            int address = nation.MemoryAddress;
            TabControl darkeden_tactical = new TabControl() { Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)), Padding = new Thickness(3), TabStripPlacement = Dock.Top };
            darkeden_tactical.Items.Add(new TabItem() { Header = this.getString("LANG.INFORMATION"), Content = (new Pages.nation_information() { Tag = address }), Tag = address });
            darkeden_tactical.Items.Add(new TabItem() { Header = this.getString("LANG.KITS_AND_COLOURS"), Content = (new Pages.club_kitsAndColours() { Tag = address }), Tag = address });

            TabControl warrior_profits = new TabControl() { Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)), Padding = new Thickness(3), TabStripPlacement = Dock.Left };
            foreach (Team team in nation.Teams)
            {
                TabItem item = new TabItem();

                var teamT = "LANG.TEAM_TYPE_" + team.Type + "LANG.COLUMN";

                string teamX = string.Empty;

                // The team labels follow the same rule as for clubs: a lookup result equal to
                // "LANG.TEAM_TYPE_0" is replaced by the "LANG.FIRST" text, and an empty label
                // leaves the nation's name alone.
                if ((teamX = this.getString(teamT)) == "LANG.TEAM_TYPE_0")
                {
                    teamX = this.getString("LANG.FIRST");
                }

                if (teamX.Length > 0)
                {
                    item.Header = nation.Name + ": " + teamX;
                }
                else
                {
                    item.Header = nation.Name;
                }

                Pages.club_playersList club_playersList = new Pages.club_playersList();
                item.Content = (club_playersList);
                item.Tag = team.MemoryAddress;
                // As with clubs, each squad list is loaded immediately with its team's address.
                club_playersList.load(team.MemoryAddress);
                warrior_profits.Items.Add(item);
            }
            darkeden_tactical.Items.Add(new TabItem() { Header = this.getString("LANG.SQUADS"), Content = (warrior_profits) });

            // Extra = 1 sets the staff page apart from the club view, which passes 0.
            darkeden_tactical.Items.Add(new TabItem { Header = this.getString("LANG.STAFF"), Content = (new Pages.team_StaffList() { Extra = 1, Tag = address }), Tag = address });

            darkeden_tactical.Items.Add(new TabItem { Header = this.getString("LANG.MATCH_PREPARATION"), Content = (new Pages.club_MatchPreparation() { Tag = address }), Tag = address });

            darkeden_tactical.Items.Add(new TabItem { Header = GetStringOrDefault("LANG.TAX", "LANG.RULES"), Content = (new Pages.nation_TaxRules() { Tag = address }), Tag = address });
            darkeden_tactical.Items.Add(new TabItem { Header = GetStringOrDefault("LANG.TRANSFER", "LANG.PREFERENCES"), Content = (new Pages.nation_TransferPreferences() { Tag = address }), Tag = address });

            darkeden_tactical.Items.Add(new TabItem() { Header = this.GetStringOrDefault("LANG.TACTICAL", "LANG.ATTRIBUTES"), Content = (new Pages.club_TacticalAttributes() { Tag = address }), Tag = address });

            ClosableTabItem soundZ = new ClosableTabItem();
            soundZ.Header = nation.Name;
            soundZ.Content = darkeden_tactical;
            soundZ.SetImageState(ClosableTabItem.ImageState.Nation);
            soundZ.Tag = nation;
            MainTabs.Items.Add(soundZ);
        }

        /// <summary>
        /// Opens one stadium page. The page itself gets no Tag, and the closable tab's Tag holds
        /// the Stadium object.
        /// </summary>
        private void ShowStadium(object integer)
        {
            Stadium stadium = (Stadium)integer;
            int address = stadium.MemoryAddress;
            ClosableTabItem soundZ = new ClosableTabItem();
            soundZ.Header = stadium.Name;
            soundZ.Content = (new Pages.stadium_information());
            soundZ.SetImageState(ClosableTabItem.ImageState.Default);
            soundZ.Tag = stadium;
            MainTabs.Items.Add(soundZ);
        }

        /// <summary>
        /// Unlike the stadium, league and award tabs, this closable tab's Tag holds the injury's
        /// integer address rather than the Injury object.
        /// </summary>
        private void ShowInjury(object integer)
        {
            Injury injury = (Injury)integer;
            int address = injury.MemoryAddress;
            ClosableTabItem friedmob = new ClosableTabItem();
            friedmob.Header = injury.Name;
            friedmob.Content = (new Pages.injury_info());
            friedmob.SetImageState(ClosableTabItem.ImageState.Default);
            friedmob.Tag = address;
            MainTabs.Items.Add(friedmob);
        }

        private void ShowLocalRegion(object integer)
        {
            LocalRegion local_region = (LocalRegion)integer;
            int address = local_region.MemoryAddress;
            ClosableTabItem connect = new ClosableTabItem();
            // The header joins the localised "LANG.LOCAL_REGION" text and the region name, for
            // example "label: name".
            connect.Header = getString("LANG.LOCAL_REGION") + ": " + local_region.Name;
            connect.Content = (new Pages.localRegion_information());
            connect.SetImageState(ClosableTabItem.ImageState.Default);
            connect.Tag = local_region;
            MainTabs.Items.Add(connect);
        }

        /// <summary>
        /// Builds one inner tab per season of the weather object. A weather object with no seasons
        /// yields an empty inner tab control.
        /// </summary>
        private void ShowWeather(object integer)
        {
            int address;
            Weather weather = (Weather)integer;
            address = weather.MemoryAddress;
            TabControl free_for_all_1 = new TabControl() { Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)), Padding = new Thickness(3), TabStripPlacement = Dock.Top };

            foreach (Season season in weather.Seasons)
            {
                // The season key is built like the team keys; a season with Type 1 looks up
                // "LANG.SEASON1LANG.COLUMN". Each page gets the season Type as Extra, and its tab
                // item carries the weather address.
                free_for_all_1.Items.Add(new TabItem() { Header = this.getString(
                    "LANG.SEASON" + season.Type + "LANG.COLUMN"), Content = (new Pages.weather_info() { Extra = season.Type }), Tag = address });
            }

            ClosableTabItem free_for_all_2 = new ClosableTabItem();
            free_for_all_2.Header = this.getString(
                "LANG.WEATHER") + ": " + weather.Name;
            free_for_all_2.Content = (free_for_all_1);
            free_for_all_2.SetImageState(ClosableTabItem.ImageState.Default);
            free_for_all_2.Tag = weather;
            MainTabs.Items.Add(free_for_all_2);
        }

        /// <summary>
        /// The argument is ignored. Each call opens a fresh retire-list tab whose Tag is the
        /// integer 0.
        /// </summary>
        private void ShowRetireList(object integer)
        {
            ClosableTabItem lnation = new ClosableTabItem();
            lnation.Header = this.getString("LANG.RETIRE_LISTS");
            lnation.Content = (new Pages.retire_list());
            lnation.SetImageState(ClosableTabItem.ImageState.Default);
            lnation.Tag = 0;
            MainTabs.Items.Add(lnation);
        }

        /// <summary>
        /// The argument is ignored here too. The future-transfer tab also gets Tag 0, so its Tag
        /// cannot tell it apart from a retire-list tab.
        /// </summary>
        private void ShowFutureTransfers(object integer)
        {
            ClosableTabItem lnation = new ClosableTabItem();
            lnation.Header = this.getString("LANG.TRANSFER_LIST");
            lnation.Content = (new Pages.future_transfer_list());
            lnation.SetImageState(ClosableTabItem.ImageState.Default);
            lnation.Tag = 0;
            MainTabs.Items.Add(lnation);
        }

        /// <summary>
        /// Opens a single league page. The closable tab's Tag is the League object.
        /// </summary>
        private void ShowLeague(object integer)
        {
            League league = (League)integer;
            int address = league.MemoryAddress;
            ClosableTabItem connect = new ClosableTabItem();
            connect.Header = league.Name;
            connect.Content = (new Pages.league_information());
            connect.SetImageState(ClosableTabItem.ImageState.Default);
            connect.Tag = league;
            this.MainTabs.Items.Add(connect);
        }

        /// <summary>
        /// Opens a single award page, with the Award object as the closable tab's Tag and no
        /// address set anywhere.
        /// </summary>
        private void ShowAward(object integer)
        {
            Award award = (Award)integer;
            Pages.award_information wolf = new Pages.award_information();
            ClosableTabItem declare = new ClosableTabItem();
            declare.Header = award.Name;
            declare.Content = (wolf);
            declare.SetImageState(ClosableTabItem.ImageState.Default);
            declare.Tag = award;
            this.MainTabs.Items.Add(declare);
        }
    }
}
