using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using FMRTE_Framework;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Enums;
using FMRTE_Framework.FactoryObjects;
using FMRTE_Framework.GameModification;
using FMRTE_Framework.GameObjects;
using WelnoRia.CustomControls.CloseableTabItem;
using WelnoRia.Pages;

namespace WelnoRia
{
    public partial class mainFrm : Window
    {
        #region Dynamic Tabs

        /// <summary>
        /// Builds the detail tab for someone who is both player and staff. Item must be a
        /// PlayerStaff, or the cast throws InvalidCastException. Pages appear in the order they are
        /// added, and the contract, relations and languages pages are optional, so a page's index
        /// is not the same for every person.
        /// </summary>
        private void addPlayerStaffTab(object item)
        {
            var player = (PlayerStaff)item;
            // Every inner page is tagged with this pointer, while the outer closeable tab is
            // tagged with the object itself.
            var playerPointer = player.MemoryAddress;

            // The alpha value is 0, so the brush is fully transparent and the tab strip shows
            // whatever lies behind it. The other colour components have no visible effect.
            var MoreInfoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };
            // Content is a page name given as a string, not a page instance. That string and the
            // Tag pointer are all that identify the page to show.
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/TreeView/Player/Information/@Name"),
                    Content = "player_information",
                    Tag = playerPointer
                });
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Staff/CoachAttributes/@Name"),
                Content = "playerStaff_StaffAttributes",
                Tag = playerPointer
            });
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/Attributes/StaffRating/@Name"),
                Content = "staff_rating",
                Tag = playerPointer
            });
            // The contract page is only added when a contract exists.
            if (player.HasContract)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/TreeView/Player/Contract/@Name"),
                    Content = "player_contract",
                    Tag = playerPointer
                });
            }
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/TreeView/Player/Positions/@Name"),
                    Content = "player_positions",
                    Tag = playerPointer
                });
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/Attributes/Player/PreferedMoves/@Name"),
                    Content = "player_preferedMoves",
                    Tag = playerPointer
                });
            // The relations page is skipped when the total is 0 or less.
            if (player.RelationsTotal > 0)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/Attributes/Relations/@Name"),
                    Content = "relations_screen",
                    Tag = playerPointer
                });
            }
            // A null from Find means no spoken-language entry has this player's pointer as its
            // owner, so the languages page is left out.
            if (ObjectManager.LanguagesSpoken.Find(c =>
                                               c.OwnerPointer == playerPointer) != null)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/Attributes/Languages/@Name"),
                    Content = "languages_spoken",
                    Tag = playerPointer
                });
            }

            // The scout pages are nested in their own control with the strip docked on the left,
            // so they sit inside the top-docked outer strip.
            var scoutTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Left
                };

            scoutTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Player/GeneralRating/@Name"),
                Content = "scout_generalPositions",
                Tag = playerPointer
            });

            scoutTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Player/PositionalRating/@Name"),
                Content = "scout_positionalRating",
                Tag = playerPointer
            });

            // This grouping tab has no Tag; only its two child tabs carry the pointer.
            MoreInfoTabControl.Items.Add(new TabItem
                                             {
                                                 Header = getString("/MainWindow/TreeView/Player/ScoutInfo/@Name"),
                                                 Content = scoutTabControl
                                             });

            var tabItem = new CloseableTabItem
                {
                    Header = player.DisplayedName,
                    Content = MoreInfoTabControl,
                    TabImage = CloseableTabItem.TabIcon.Player
                };
            // The outer tab is tagged with the PlayerStaff object, unlike the inner tabs, which
            // hold only its pointer.
            tabItem.Tag = player;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Builds the detail tab for staff. Item must be a Staff. Contract, relations and knowledge
        /// pages are optional, so the position of the rating and tactics pages varies.
        /// </summary>
        private void addStaffTab(object item)
        {
            var staff = (Staff)item;
            var staffPointer = staff.MemoryAddress;

            var MoreInfoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };

            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Staff/Information/@Name"),
                Content = "staff_information",
                Tag = staffPointer
            });
            if (staff.HasContract)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/TreeView/Staff/Contract/@Name"),
                        Content = "staff_contract",
                        Tag = staffPointer
                    });
            }
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/Attributes/StaffRating/@Name"),
                    Content = "staff_rating",
                    Tag = staffPointer
                });
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/Attributes/Staff/Formation_And_Tendencies/@Name"),
                    Content = "staff_Tactics_Tendencies",
                    Tag = staffPointer
                });
            if (staff.RelationsTotal > 0)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/Attributes/Relations/@Name"),
                        Content = "relations_screen",
                        Tag = staffPointer
                    });
            }
            // The knowledge page is shown only when the total is above 0.
            if (staff.KnowledgeTotal > 0)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/Attributes/Knowledge/@Name"),
                        Content = "knowledge_screen",
                        Tag = staffPointer
                    });
            }
            var tabItem = new CloseableTabItem
                {
                    Header = staff.DisplayedName,
                    Content = MoreInfoTabControl,
                    TabImage = CloseableTabItem.TabIcon.Staff
                };
            tabItem.Tag = staff;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Same layout as the staff tab, but without the rating and the formation and tendencies
        /// pages. Item must be a Staff.
        /// </summary>
        private void addGamerTab(object item)
        {
            var staff = (Staff)item;
            var staffPointer = staff.MemoryAddress;

            var MoreInfoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };

            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Staff/Information/@Name"),
                Content = "staff_information",
                Tag = staffPointer
            });
            if (staff.HasContract)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/TreeView/Staff/Contract/@Name"),
                        Content = "staff_contract",
                        Tag = staffPointer
                    });
            }
            if (staff.RelationsTotal > 0)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/Attributes/Relations/@Name"),
                        Content = "relations_screen",
                        Tag = staffPointer
                    });
            }
            if (staff.KnowledgeTotal > 0)
            {
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/Attributes/Knowledge/@Name"),
                        Content = "knowledge_screen",
                        Tag = staffPointer
                    });
            }
            var tabItem = new CloseableTabItem
            {
                Header = staff.DisplayedName,
                Content = MoreInfoTabControl,
                TabImage = CloseableTabItem.TabIcon.Staff
            };
            tabItem.Tag = staff;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Builds the club tab. Unlike the player and staff tabs, it creates page instances here,
        /// and each page gets the club pointer both on itself and on its TabItem.
        /// </summary>
        private void addClubTab(object item)
        {
            var club = (Club)item;
            var clubPointer = club.MemoryAddress;

            var MoreInfoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };
            var clubInfo = new club_information();
            clubInfo.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                                             {
                                                 Header = getString("/MainWindow/TreeView/Club/Information/@Name"),
                                                 Content = clubInfo,
                                                 Tag = clubPointer
                                             });

            var teamsTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Left
                };

            // One sub-tab per team, in the order club.Teams yields them.
            foreach (Team team in club.Teams)
            {
                var teamTabItem = new TabItem();
                // The type number becomes part of the language key. For example, type 3 gives
                // "/MainWindow/TreeView/Club/Team3/@Name", and a negative sbyte such as -1 gives
                // "Team-1".
                sbyte teamType = team.Type;
                string varName = "";

                // A key the language file lacks comes back as the "BAD LANG FILE" text. The
                // generic TeamUnknown label is used in that case, so the header never shows that
                // text.
                if ((varName = getString("/MainWindow/TreeView/Club/Team" + teamType + "/@Name")) == "BAD LANG FILE")
                {
                    varName = getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");
                }

                // An empty label would leave a dangling " - ", so only the club's short name is
                // used then.
                if (varName.Length > 0)
                    teamTabItem.Header = club.ShortName + " - " + varName;
                else
                    teamTabItem.Header = club.ShortName;

                var teamPlayersList = new club_playersList();
                teamTabItem.Content = teamPlayersList;
                teamTabItem.Tag = team.MemoryAddress;
                // Each team's player list is loaded while the tab is built, so opening a club with
                // many teams loads all of them at once.
                teamPlayersList.load(team.MemoryAddress);

                teamsTabControl.Items.Add(teamTabItem);
            }
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Club/Teams/@Name"),
                Content = teamsTabControl
            });
            // The left-hand test short-circuits, so IsValid is never read when Finances is null.
            // The finances page is omitted in both cases.
            if (club.Finances != null && club.Finances.IsValid)
            {
                var clubFinances = new club_finances();
                clubFinances.Tag = clubPointer;
                MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/TreeView/Club/Finances/@Name"),
                    Content = clubFinances,
                    Tag = clubPointer
                });
            }

            var clubPlayerClauses = new club_playersClauses();
            clubPlayerClauses.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/Attributes/ClubPlayerClauses/@Name"),
                Content = clubPlayerClauses,
                Tag = clubPointer
            });

            var transferCenter = new transfer_centre();
            transferCenter.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/TransferCenter/@Name"),
                    Content = transferCenter,
                    Tag = clubPointer
                });

            var kitscolours = new club_kitsAndColours();
            kitscolours.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/KitsAndColours/@Name"),
                    Content = kitscolours,
                    Tag = clubPointer
                });

            var tacticsRating = new club_TaticsRating();
            tacticsRating.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                                            {
                                                Header =
                                                    getString("/MainWindow/Tactics/@Name"),
                                                Content = tacticsRating,
                                                Tag = clubPointer
                                            });

            // The same staff list control is used for nations. Extra is 0 here and 1 in the nation
            // tab, and that is the only setting that differs between the two uses.
            var cStaff = new team_StaffList();
            cStaff.Extra = 0;
            cStaff.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Staff/@Name"),
                Content = cStaff,
                Tag = clubPointer
            });

            var Affiliations = new club_affiliations();
            Affiliations.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                                            {
                                                Header = getString("/MainWindow/Affiliations/@Name"),
                                                Content = Affiliations,
                                                Tag = clubPointer
                                            });

            // The relations page is added only when the club has at least one relation.
            if (club.RelationsTotal > 0)
            {
                var relations = new relations_screen();
                relations.Tag = clubPointer;
                MoreInfoTabControl.Items.Add(new TabItem
                    {
                        Header = getString("/MainWindow/Attributes/Relations/@Name"),
                        Content = relations,
                        Tag = clubPointer
                    });
            }

            var MatchPreperations = new club_MatchPreparation();
            MatchPreperations.Tag = clubPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                                            {
                                                Header = getString("/MainWindow/Attributes/MatchPreparation/@Name"),
                                                Content = MatchPreperations,
                                                Tag = clubPointer
                                            });

            var tabItem = new CloseableTabItem
                {
                    Header = club.ShortName,
                    Content = MoreInfoTabControl,
                    TabImage = CloseableTabItem.TabIcon.Club
                };
            // The closeable tab is tagged with the Club object, while its pages hold the pointer.
            tabItem.Tag = club;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Builds the nation tab. It reuses the club pages for kits and team player lists, and
        /// passes the nation pointer in place of a club pointer.
        /// </summary>
        private void addNationTab(object item)
        {
            var nation = (Nation)item;
            var nationPointer = nation.MemoryAddress;
            var MoreInfoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };
            var nationInfo = new nation_information();
            nationInfo.Tag = nationPointer;
            MoreInfoTabControl.Items.Add(new TabItem
                                             {
                                                 Header = getString("/MainWindow/TreeView/Club/Information/@Name"),
                                                 Content = nationInfo,
                                                 Tag = nationPointer
                                             });

            var kitscolours = new club_kitsAndColours();
            kitscolours.Tag = nationPointer;
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/KitsAndColours/@Name"),
                Content = kitscolours,
                Tag = nationPointer
            });

            var teamsTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Left
                };

            // The team sub-tabs follow the same labelling rules as in the club tab, with the
            // nation name in place of the club short name.
            foreach (Team team in nation.Teams)
            {
                var teamTabItem = new TabItem();
                var teamType = team.Type;
                string varName = "";
                // The missing-key text "BAD LANG FILE" falls back to the TeamUnknown label, as in
                // the club tab.
                if ((varName = getString("/MainWindow/TreeView/Club/Team" + teamType + "/@Name")) == "BAD LANG FILE")
                {
                    varName = getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");
                }
                if (varName.Length > 0)
                    teamTabItem.Header = nation.Name + " - " + varName;
                else
                    teamTabItem.Header = nation.Name;

                var teamPlayersList = new club_playersList();
                teamTabItem.Content = teamPlayersList;
                teamTabItem.Tag = team.MemoryAddress;
                teamPlayersList.load(team.MemoryAddress);

                teamsTabControl.Items.Add(teamTabItem);
            }
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Club/Teams/@Name"),
                Content = teamsTabControl
            });

            var cStaff = new team_StaffList();
            // 1 here against 0 in the club tab. This is the only setting that separates a nation's
            // staff list from a club's.
            cStaff.Extra = 1;
            cStaff.Tag = nationPointer;
            MoreInfoTabControl.Items.Add(new TabItem
            {
                Header = getString("/MainWindow/TreeView/Staff/@Name"),
                Content = cStaff,
                Tag = nationPointer
            });

            var tabItem = new CloseableTabItem
                {
                    Header = nation.Name,
                    Content = MoreInfoTabControl,
                    TabImage = CloseableTabItem.TabIcon.Nation
                };
            tabItem.Tag = nation;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Opens a single-page tab. The page is created without a Tag, and the tab itself carries
        /// the Stadium object.
        /// </summary>
        private void addStadiumTab(object item)
        {
            var stadium = (Stadium)item;
            var stadiumPointer = stadium.MemoryAddress;
            var MoreInfoTabControl = new stadium_information();

            var tabItem = new CloseableTabItem
            {
                Header = stadium.Name,
                Content = MoreInfoTabControl,
                TabImage = CloseableTabItem.TabIcon.None
            };
            tabItem.Tag = stadium;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Item must be an Injury.
        /// </summary>
        private void addInjuryTab(object item)
        {
            var injury = (Injury)item;
            var injuryPointer = injury.MemoryAddress;
            var MoreInfoTabControl = new injury_info();

            var tabItem = new CloseableTabItem
            {
                Header = injury.Name,
                Content = MoreInfoTabControl,
                TabImage = CloseableTabItem.TabIcon.None
            };
            // Unlike the other top-level tabs, this one is tagged with the pointer rather than the
            // object.
            tabItem.Tag = injuryPointer;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// The header joins a localised "local region" label and the region name with " - ".
        /// </summary>
        private void addLocalRegion(object item)
        {
            var localRegion = (LocalRegion)item;
            var localRegionPointer = localRegion.MemoryAddress;
            var MoreInfoTabControl = new localRegion_information();

            var tabItem = new CloseableTabItem
            {
                Header = getString("/MainWindow/Attributes/LocalRegion/@Name") + " - " + localRegion.Name,
                Content = MoreInfoTabControl,
                TabImage = CloseableTabItem.TabIcon.None
            };
            tabItem.Tag = localRegion;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Builds one page per season of this weather entry, in the order Seasons yields them. With
        /// no seasons, the inner tab control is empty.
        /// </summary>
        private void addWeatherTab(object item)
        {
            var weather = (Weather)item;
            var weatherPointer = weather.MemoryAddress;

            var MoreInfoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };
            foreach (var season in weather.Seasons)
            {
                var weatherInfo = new weather_info();
                // Each season page is told which season it shows through Extra. The shared weather
                // pointer is on the TabItem, not on the page.
                weatherInfo.Extra = season.Type;
                MoreInfoTabControl.Items.Add(new TabItem
                {
                    Header = getString("/MainWindow/Attributes/Weather/Seasons/" + season.Type + "/@Name"),
                    Content = weatherInfo,
                    Tag = weatherPointer
                });
            }

            var tabItem = new CloseableTabItem
            {
                Header = getString("/MainWindow/Attributes/Weather/@Name") + " - " + weather.Name,
                Content = MoreInfoTabControl,
                TabImage = CloseableTabItem.TabIcon.None
            };
            tabItem.Tag = weather;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// This list is not tied to a single game object, so the argument is not read.
        /// </summary>
        private void addRetireTab(object item)
        {
            var retireList = new retire_list();

            var tabItem = new CloseableTabItem
            {
                Header = getString("/MainWindow/Attributes/RetireDates/@Name"),
                Content = retireList,
                TabImage = CloseableTabItem.TabIcon.None
            };
            // Boxed as an int 0, because there is no game object to put in the Tag. The explicit
            // cast makes the boxed type Int32.
            tabItem.Tag = (Int32)0;
            mainTabControl.Items.Add(tabItem);
        }
        /// <summary>
        /// Like the retire list, this tab is tied to no single object and ignores its argument.
        /// </summary>
        private void addFutureTransfTab(object item)
        {
            var transfers = new future_transfer_list();

            var tabItem = new CloseableTabItem
            {
                Header = getString("/MainWindow/Attributes/FutureTransfer/@Name"),
                Content = transfers,
                TabImage = CloseableTabItem.TabIcon.None
            };
            // Tagged with a boxed Int32 0 for the same reason as the retire list tab.
            tabItem.Tag = (Int32)0;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Single-page tab for a league. The tab carries the League object, and the page gets no
        /// Tag here.
        /// </summary>
        private void addLeagueTab(object item)
        {
            var league = (League)item;
            var leaguePointer = league.MemoryAddress;
            var MoreInfoTabControl = new league_information();

            var tabItem = new CloseableTabItem
            {
                Header = league.Name,
                Content = MoreInfoTabControl,
                TabImage = CloseableTabItem.TabIcon.None
            };
            tabItem.Tag = league;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Single-page tab for a city. The tab carries the City object, and the page gets no Tag
        /// here.
        /// </summary>
        private void addCityTab(object item)
        {
            var city = (City)item;
            var cityPointer = city.MemoryAddress;
            var CityInformation = new city_information();

            var tabItem = new CloseableTabItem
            {
                Header = city.Name,
                Content = CityInformation,
                TabImage = CloseableTabItem.TabIcon.None
            };
            tabItem.Tag = city;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Builds the agent tab. Item must be an Agent.
        /// </summary>
        private void addAgentTab(object item)
        {
            Agent agent = (Agent)item;
            var agentPointer = agent.MemoryAddress;
            var tabc = new TabControl()
            {
                Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                Padding = new Thickness(3),
                TabStripPlacement = Dock.Top
            };

            // The information page itself gets no Tag; only its TabItem holds the agent pointer.
            var infoPage = new agent_Information();

            tabc.Items.Add(new TabItem()
            {
                Header = getString("/MainWindow/Attributes/AgentInformation/@Name"),
                Content = infoPage,
                Tag = agentPointer
            });
            // The relations page is added only when the agent has at least one relation. That page
            // is tagged on both itself and its TabItem.
            if (agent.RelationsTotal > 0)
            {
                var relations = new relations_screen();
                relations.Tag = agentPointer;
                tabc.Items.Add(new TabItem()
                {
                    Header = getString("/MainWindow/Attributes/Relations/@Name"),
                    Content = relations,
                    Tag = agentPointer
                });
            }

            var tabItem = new CloseableTabItem()
            {
                Header = agent.DisplayedName,
                Content = tabc,
                TabImage = CloseableTabItem.TabIcon.None
            };
            tabItem.Tag = agent;
            mainTabControl.Items.Add(tabItem);
        }

        /// <summary>
        /// Single-page tab for an official. It uses the staff icon, as the staff tabs do.
        /// </summary>
        private void addOfficialTab(object item)
        {
            var official = (Official)item;
            var officialPointer = official.MemoryAddress;
            var officialInfoPage = new official_information();

            var tabItem = new CloseableTabItem
            {
                Header = official.DisplayedName,
                Content = officialInfoPage,
                TabImage = CloseableTabItem.TabIcon.Staff
            };
            tabItem.Tag = official;
            mainTabControl.Items.Add(tabItem);
        }

        #endregion

        /// <summary>
        /// Builds the about tab. It holds no game data, so neither the tabs nor the pages are
        /// tagged, and the argument is not read.
        /// </summary>
        private void addAboutTab(object item)
        {
            var infoTabControl = new TabControl
                {
                    Background = new SolidColorBrush(
                        Color.FromScRgb(
                            0,
                            255,
                            255,
                            255)),
                    Padding = new Thickness(3),
                    TabStripPlacement = Dock.Top
                };

            var editorinfo = new editor_information();
            infoTabControl.Items.Add(new TabItem
                                         {
                                             Header = getString("/MainWindow/TreeView/Intro/Information/@Name"),
                                             Content = editorinfo
                                         });
            var editorhelpers = new editor_helpers();
            infoTabControl.Items.Add(new TabItem
                                         {
                                             Header = getString("/MainWindow/TreeView/Intro/Contributions/@Name"),
                                             Content = editorhelpers
                                         });

            var tabItem = new CloseableTabItem
                {
                    Header = getString("/MainWindow/TreeView/Intro/@Name"),
                    Content = infoTabControl,
                    TabImage = CloseableTabItem.TabIcon.None
                };
            mainTabControl.Items.Add(tabItem);
            // Of the tab builders here, only this one brings its new tab to the front. The others
            // add their tab and leave the current selection unchanged.
            mainTabControl.SelectedItem = tabItem;
        }
    }
}
