/*
 * Each method opens one closable tab in MainTabs for a single game object passed in as a plain
 * object: it casts the argument to the expected type, builds the detail pages, and adds the
 * finished tab to MainTabs as its very last step, so an exception raised earlier leaves MainTabs
 * unchanged. Pages learn what to show only through their Tag, which holds a memory address, and in
 * some cases an Extra number. Pages for optional data are added only when the object reports a
 * nonzero count or a usable record. The outer tab's Tag usually holds the game object itself; the
 * injury tab holds its address and the list tabs hold 0.
 */
using System;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NORVATEC_GUI.Pages;
using NORVATEC_GUI.CustomControls.CloseableTabItem;
using NORVATEC_Framework.GameObjects;

namespace Dialogs
{
    internal sealed partial class MainWindow : Window
    {
        /// <summary>
        /// The cast throws InvalidCastException if a is not a Staff, and a null a fails on the next
        /// line when MemoryAddress is read. The information page is always added first; the
        /// contract, relations, knowledge and language pages follow in that order, and only when
        /// the staff member has data for them.
        /// </summary>
        private void AddStaffTab(object a)
        {
            var s = ((Staff)a);
            var m = s.MemoryAddress;
            var tbc = new TabControl();
            // An alpha of 0 makes the brush fully transparent whatever the colour channels hold,
            // so the nested tab strip shows the background behind it. Every nested TabControl in
            // this file is set up the same way.
            tbc.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            tbc.Padding = new System.Windows.Thickness(3);
            tbc.TabStripPlacement = System.Windows.Controls.Dock.Top;

            var information = new TabItem();
            information.Header = getString("s__194");
            // Content here is a plain string, not a page object, and the address m travels in the
            // tab's Tag.
            information.Content = "ph_staff_information";
            information.Tag = m;
            tbc.Items.Add(information);


            if (s.HasContract)
            {
                var ict = new TabItem();
                ict.Header = getString("s__342");
                ict.Content = "ph_playerContract";
                ict.Tag = m;
                tbc.Items.Add(ict);
            }

            if (s.RelationsTotal > 0)
            {
                var relations = new TabItem();
                relations.Header = getString("s__1187");
                relations.Content = "ph_relations";
                relations.Tag = m;
                tbc.Items.Add(relations);
            }

            if (s.KnowledgeTotal > 0)
            {
                var knowledge = new TabItem();
                knowledge.Header = getString("s__469");
                knowledge.Content = "ph_Knowledge";
                knowledge.Tag = m;
                tbc.Items.Add(knowledge);
            }

            if (s.NumberOfLanguagesSpoken > 0)
            {
                var language = new TabItem();
                language.Header = getString("s__980");
                language.Content = "ph_language";
                // This page is tagged with PersonMemoryAddress instead of MemoryAddress, so it
                // receives a different address from the other pages of the same staff tab.
                language.Tag = s.PersonMemoryAddress;
                tbc.Items.Add(language);
            }

            var tt = new CloseableTabItem();
            tt.Header = s.DisplayedName;
            tt.Content = tbc;
            tt.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.Staff;
            var t = tt;

            // The outer tab keeps the Staff object, while the inner pages keep only addresses.
            t.Tag = s;
            this.MainTabs.Items.Add(t);
        }

        /// <summary>
        /// Builds a club tab with a fixed order of pages. Pages for finances and relations are
        /// optional, and the squad page nests one tab per team.
        /// </summary>
        private void AddClubTab(object a)
        {
            var c = new ClubSearchContext();
            c.club = ((Club)a);
            // The lookup only runs when fmu(false, false) returns false. The club is then searched
            // in GameData.ajs through c.MatchesStaffClub, and c.club is set first so that the
            // predicate bound to c has a club to compare.
            bool requirement_check = fmu(false, false);
            if (requirement_check == false)
            {
                var found = GameData.ajs.Find(c.MatchesStaffClub);
                if (found == null)
                {
                    if (!fmv())
                    {
                        // Returning here leaves without building or adding anything, so the club
                        // gets no tab at all.
                        return;
                    }
                }
            }
            var m = c.club.MemoryAddress;

            var tbc = new TabControl();
            tbc.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            tbc.Padding = new System.Windows.Thickness(3);
            tbc.TabStripPlacement = System.Windows.Controls.Dock.Top;

            // Both the page and its TabItem carry the address m, and the same pairing is used for
            // every club page below.
            var information = new club_information();
            information.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__947"),
                Content = information,
                Tag = m
            });

            var teams = new TabControl();
            teams.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            teams.Padding = new System.Windows.Thickness(3);
            teams.TabStripPlacement = System.Windows.Controls.Dock.Left;
            // Adds one left-docked sub-tab per team, in the order c.club.Teams yields them.
            foreach (Team tm in c.club.Teams)
            {
                var ti = new TabItem();
                var tiposition_id = tm.Type;
                var tiposition = string.Empty;
                // The lookup key is "s__1104" followed by the team's Type and "_1", so a Type of 2
                // gives "s__11042_1". If getString returns exactly "ARTDB_1593", the label from
                // "s__1159" is used instead.
                if ((tiposition = getString("s__1104" + tiposition_id + "_1")) == "ARTDB_1593")
                {
                    tiposition = getString("s__1159");
                }
                // With an empty label the header is just the club's short name; otherwise the
                // label is appended after an underscore.
                if (tiposition.Length > 0)
                {
                    ti.Header = c.club.ShortName + "_" + tiposition;
                }
                else
                {
                    ti.Header = c.club.ShortName;
                }
                var tl = new club_playersList();
                ti.Content = tl;
                ti.Tag = tm.MemoryAddress;
                // Unlike the other pages, which only receive a Tag, each player list is loaded
                // right away with its team's address, so every team is read while the tab is being
                // built.
                tl.load(tm.MemoryAddress);
                teams.Items.Add(ti);

            }
            // This squad tab has no Tag of its own; each team sub-tab inside it carries its team's
            // address.
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1205"),
                Content = teams
            });

            // The && short-circuits, so IsValid is never read when Finances is null, and the
            // finance page appears only for a non-null, valid record.
            if (c.club.Finances != null && c.club.Finances.IsValid)
            {
                var finance = new club_finances();
                finance.Tag = m;
                tbc.Items.Add(new TabItem
                {
                    Header = getString("s__1233"),
                    Content = finance,
                    Tag = m
                });
            }


            var possible = new club_PossibleSignings();
            possible.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = GetStringWithFallback("s__956", "s__1006"),
                Content = possible,
                Tag = m
            });

            var playersClauses = new club_playersClauses();
            playersClauses.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1001"),
                Content = playersClauses,
                Tag = m
            });

            var arena = new transfer_centre();
            arena.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1056"),
                Content = arena,
                Tag = m
            });

            var colour = new club_kitsAndColours();
            colour.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1128"),
                Content = colour,
                Tag = m
            });

            var skills = new club_TaticsRating();
            skills.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1157"),
                Content = skills,
                Tag = m
            });

            var staff = new team_StaffList();
            // The same staff-list page is given Extra 0 here and Extra 1 in the nation tab, which
            // is the only setting that tells a club list from a nation list.
            staff.Extra = 0;
            staff.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1180"),
                Content = staff,
                Tag = m
            });

            var affiliate = new club_affiliations();
            affiliate.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1204"),
                Content = affiliate,
                Tag = m
            });

            // The relations page is skipped when RelationsTotal is 0 or negative.
            if (c.club.RelationsTotal > 0)
            {
                var relations = new relations_screen();
                relations.Tag = m;
                tbc.Items.Add(new TabItem
                {
                    Header = getString("s__1187"),
                    Content = relations,
                    Tag = m
                });
            }
            
            var preparation = new club_MatchPreparation();
            preparation.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1208"),
                Content = preparation,
                Tag = m
            });

            var supporters = new supporterProfile();
            supporters.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = GetStringWithFallback("s__1203", "s__1206"),
                Content = supporters,
                Tag = m
            });


            var ratings = new club_TacticalAttributes();
            ratings.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = GetStringWithFallback("s__1251", "s__1225"),
                Content = ratings,
                Tag = m
            });

            var t = new CloseableTabItem();
            t.Header = c.club.ShortName;
            t.Content = tbc;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.Club;
            var tt = t;

            // The outer tab keeps the Club object, taken from the search context.
            tt.Tag = c.club;
            this.MainTabs.Items.Add(tt);


        }

        /// <summary>
        /// Follows the club layout without the early-exit gate, so a nation tab is always added.
        /// Several club page classes are reused here with the nation's address as their Tag, and
        /// nation-only tax and transfer pages are added.
        /// </summary>
        private void AddNationTab(object a)
        {
            var n = ((Nation)a);
            var m = n.MemoryAddress;
            var tbc = new TabControl();
            tbc.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            tbc.Padding = new System.Windows.Thickness(3);
            tbc.TabStripPlacement = System.Windows.Controls.Dock.Top;

            var information = new nation_information();
            information.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__947"),
                Content = information,
                Tag = m
            });
            var colours = new club_kitsAndColours();
            colours.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1128"),
                Content = colours,
                Tag = m
            });

            var teams = new TabControl();
            teams.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            teams.Padding = new System.Windows.Thickness(3);
            teams.TabStripPlacement = System.Windows.Controls.Dock.Left;
            // This is the same per-team loop as in the club tab, but headers are based on the
            // nation's Name instead of a short name.
            foreach (Team tm in n.Teams)
            {
                var ti = new TabItem();
                var tiposition_id = tm.Type;
                var tiposition = string.Empty;
                if ((tiposition = getString("s__1104" + tiposition_id + "_1")) == "ARTDB_1593")
                {
                    tiposition = getString("s__1159");
                }
                if (tiposition.Length > 0)
                {
                    ti.Header = n.Name + "_" + tiposition;
                }
                else
                {
                    ti.Header = n.Name;
                }
                var tl = new club_playersList();
                ti.Content = tl;
                ti.Tag = tm.MemoryAddress;
                tl.load(tm.MemoryAddress);
                teams.Items.Add(ti);

            }
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1205"),
                Content = teams
            });


            var staff = new team_StaffList();
            // Extra 1 marks this staff list as belonging to a nation, where the club tab uses 0.
            staff.Extra = 1;
            staff.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1180"),
                Content = staff,
                Tag = m
            });

            var preparation = new club_MatchPreparation();
            preparation.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__1208"),
                Content = preparation,
                Tag = m
            });

            // The tax rules and transfer preferences pages exist only in nation tabs.
            var taxrule = new nation_TaxRules();
            taxrule.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = GetStringWithFallback("s__1307", "s__1287"),
                Content = taxrule,
                Tag = m
            });

            var tpref = new nation_TransferPreferences();
            tpref.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = GetStringWithFallback("s__1306", "s__1282"),
                Content = tpref,
                Tag = m
            });

            var ratings = new club_TacticalAttributes();
            ratings.Tag = m;
            tbc.Items.Add(new TabItem
            {
                Header = GetStringWithFallback("s__1251", "s__1225"),
                Content = ratings,
                Tag = m
            });

            var t = new CloseableTabItem();
            t.Header = n.Name;
            t.Content = tbc;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.Nation;
            var tt = t;

            tt.Tag = n;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// A stadium tab has a single page placed directly in the closable tab, with no nested
        /// TabControl. The address m is read but not passed to the page.
        /// </summary>
        private void AddStadiumTab(object a)
        {
            var s = ((Stadium)a);
            var m = s.MemoryAddress;

            var information = new stadium_information();
            var t = new CloseableTabItem();
            t.Header = s.Name;
            t.Content = information;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;

            tt.Tag = s;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// The outer Tag here is the injury's memory address m, not the Injury object as in most
        /// other tabs.
        /// </summary>
        private void AddInjuryTab(object a)
        {
            var inj = ((Injury)a);
            var m = inj.MemoryAddress;
            var information = new injury_info();
            var t = new CloseableTabItem();
            t.Header = inj.Name;
            t.Tag = m;
            t.Content = information;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            this.MainTabs.Items.Add(tt);
        }

        private void AddLocalRegionTab(object a)
        {
            var l = ((LocalRegion)a);
            var m = l.MemoryAddress;
            var information = new localRegion_information();
            var t = new CloseableTabItem();
            // The header is the localized "zz_LocalRegion" text, an underscore and the region
            // name.
            t.Header = getString("zz_LocalRegion")+"_"+l.Name;
            t.Tag = l;
            t.Content = information;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// Builds one weather page per season, all tagged with the same address m, so each page's
        /// Extra, which is the season's Type, is what tells them apart.
        /// </summary>
        private void AddWeatherTab(object a)
        {
            var w = ((Weather)a);
            var m = w.MemoryAddress;

            var tbc = new TabControl();
            tbc.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            tbc.Padding = new System.Windows.Thickness(3);
            tbc.TabStripPlacement = System.Windows.Controls.Dock.Top;
            var ss = w.Seasons;
            foreach (Season s in ss)
            {
                var page = new weather_info();
                page.Extra = s.Type;
                tbc.Items.Add(new TabItem
                {
                    Header = getString("zz_Season_"+s.Type+"_1"),
                    Content = page,
                    Tag = m
                });
            }
            
            var t = new CloseableTabItem();
            // The header is the localized "zz_Weather" text joined to the weather's name with an
            // underscore.
            t.Header = getString("zz_Weather")+"_"+w.Name;
            t.Tag = w;
            t.Content = tbc;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// The argument a is never read. The tab shows the retirement list, and its Tag is the
        /// integer 0 because no single game object backs it.
        /// </summary>
        private void AddRetireListTab(object a)
        {
            var p = new retire_list();
            var t = new CloseableTabItem();
            t.Header = getString("s__1552");
            t.Content = p;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            tt.Tag = 0;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// As with the retirement list, a is ignored and the Tag is 0.
        /// </summary>
        private void AddFutureTransferTab(object a)
        {
            var c = new future_transfer_list();
            var t = new CloseableTabItem();
            t.Header = getString("s__392");
            t.Content = c;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            tt.Tag = 0;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// A single league page is placed directly in the tab, and the League object is kept in the
        /// Tag.
        /// </summary>
        private void AddLeagueTab(object a)
        {
            var l = ((League)a);
            var m = l.MemoryAddress;
            var information = new league_information();
            var t = new CloseableTabItem();
            t.Header = l.Name;
            t.Tag = l;
            t.Content = information;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            this.MainTabs.Items.Add(tt);
        }

        private void AddAwardTab(object a)
        {
            // A cast failure throws before any tab is created, so nothing is added.
            var aw = (Award)a;
            var page = new award_information();
            var t = new CloseableTabItem();
            t.Header = aw.Name;
            t.Content = page;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            tt.Tag = aw;
            this.MainTabs.Items.Add(tt);
        }

        private void AddMediaSourceTab(object a)
        {
            var page = new media_source_information();
            var t = new CloseableTabItem();
            // The page and closable tab are created before the cast, but a failed cast still
            // throws before Add, so MainTabs is unchanged.
            var ms = (MediaSource)a;
            t.Header = ms.Name;
            t.Content = page;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            tt.Tag = ms;
            this.MainTabs.Items.Add(tt);
        }

        private void AddCityTab(object a)
        {
            var c = ((City)a);
            var m = c.MemoryAddress;
            var information = new city_information();
            var t = new CloseableTabItem();
            t.Header = c.Name;
            // The outer Tag holds the City object, and the information page itself gets no Tag.
            t.Tag = c;
            t.Content = information;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;
            this.MainTabs.Items.Add(tt);
        }

        /// <summary>
        /// An agent tab always has an information page, plus a relations page when RelationsTotal
        /// is above 0, nested in a top-docked TabControl.
        /// </summary>
        private void AddAgentTab(object a)
        {
            var ag = ((Agent)a);
            var m = ag.MemoryAddress;

            var tbc = new TabControl();
            tbc.Background = new SolidColorBrush(Color.FromScRgb(0.0F, 255.0F, 255.0F, 255.0F));
            tbc.Padding = new System.Windows.Thickness(3);
            tbc.TabStripPlacement = System.Windows.Controls.Dock.Top;

            // Only the wrapping TabItem carries the address here, because the page's own Tag is
            // never set, unlike the relations page below.
            var information = new agent_Information();
            tbc.Items.Add(new TabItem
            {
                Header = getString("s__194"),
                Content = information,
                Tag = m
            });


            if (ag.RelationsTotal > 0)
            {
                var relations = new relations_screen();
                relations.Tag = m;
                tbc.Items.Add(new TabItem
                {
                    Header = getString("s__1187"),
                    Content = relations,
                    Tag = m
                });
            }

            var t = new CloseableTabItem();
            t.Header = ag.DisplayedName;
            t.Content = tbc;
            t.TabImage = NORVATEC_GUI.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.None;
            var tt = t;

            // The outer tab keeps the Agent object itself.
            tt.Tag = ag;
            this.MainTabs.Items.Add(tt);
        }
    }
}
