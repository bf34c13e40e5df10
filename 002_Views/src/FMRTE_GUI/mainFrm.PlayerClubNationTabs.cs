/*
 * Builds the editor tabs that open in the main window's tab control for a player, a staff member,
 * the user's own manager, a club, a nation, a stadium or an injury. Each method casts the passed
 * object to its game type and usually builds an inner TabControl of sub-tabs, most of them tagged
 * with the memory address the sub-page works on. Each method then appends one closable tab to
 * mainTabControl. Person tabs name their sub-pages with strings in Content, while club and nation
 * tabs create page instances directly and fill each team's player list at once. Sub-tabs that
 * depend on data, such as contract, relations, languages, knowledge, retirement and finances, are
 * added only when that data is present. The club tab alone can return early after a permission
 * check.
 */
using FMRTE_Framework.DataManagment;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls.CloseableTabItem;
using FMRTE_GUI.Pages;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI
{
    internal partial class mainFrm : Window
    {
        /// <summary>
        /// Builds a closable tab for a player, with sub-pages for profile, national-team swap, club
        /// swap, contract, staff attributes, staff rating, relations, languages and a ratings group. Throws
        /// InvalidCastException if item is not a PlayerStaff.
        /// </summary>
        private void addPlayerStaffTab(object item)
        {
            // A null item casts to a null reference without error, so the failure then comes from
            // reading MemoryAddress on the next line as a NullReferenceException.
            PlayerStaff ps = (PlayerStaff)item;
            // Read once and copied into the Tag of almost every sub-tab, so each sub-page is keyed
            // to this player's address. The languages tab is the exception and uses
            // PersonMemoryAddress.
            int memoryAddress = ps.MemoryAddress;

            TabControl playerTabControl = new TabControl();
            // FromScRgb takes alpha first, and an alpha of 0 makes the brush fully transparent.
            // The window behind shows through, and the three colour values have no visible effect.
            playerTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            playerTabControl.Padding = new Thickness(3);
            playerTabControl.TabStripPlacement = System.Windows.Controls.Dock.Top;

            // Content is a plain string naming the sub-page, not a control. No page instance is
            // created for person tabs in this file, unlike the club and nation tabs further down.
            playerTabControl.Items.Add(new TabItem
            {
                Header = getString("strProfile"),
                Content = "player_information",
                Tag = memoryAddress
            });
            playerTabControl.Items.Add(new TabItem
            {
                Header = getString("strNation"),
                Content = "player_nat_team_swap",
                Tag = memoryAddress
            });
            playerTabControl.Items.Add(new TabItem
            {
                Header = getString("strClub"),
                Content = "player_swap",
                Tag = memoryAddress
            });

            // Because this tab is optional, the position of every later sub-tab depends on
            // HasContract. A player without a contract has Advanced Info third instead of fourth.
            if (ps.HasContract)
            {
                // Players use the player contract page.
                playerTabControl.Items.Add(new TabItem
                {
                    Header = getString("strContract"),
                    Content = "player_contract",
                    Tag = memoryAddress
                });
            }

            // The header key and the page name differ here. strAdvancedInfo labels the
            // playerStaff_StaffAttributes page.
            playerTabControl.Items.Add(new TabItem
            {
                Header = getString("strAdvancedInfo"),
                Content = "playerStaff_StaffAttributes",
                Tag = memoryAddress
            });
            playerTabControl.Items.Add(new TabItem
            {
                Header = getString("strStaffRating"),
                Content = "staff_rating",
                Tag = memoryAddress
            });

            // Only a positive count adds the tab. Zero or a negative value leaves it out.
            if (ps.RelationsTotal > 0)
            {
                playerTabControl.Items.Add(new TabItem
                {
                    Header = getString("strRelations"),
                    Content = "relations_screen",
                    Tag = memoryAddress
                });
            }

            // The only player sub-tab tagged with PersonMemoryAddress instead of MemoryAddress.
            // The languages page is therefore handed a different address from its siblings.
            if (ps.NumberOfLanguagesSpoken > 0)
            {
                playerTabControl.Items.Add(new TabItem
                {
                    Header = getString("strLanguages"),
                    Content = "languages_spoken",
                    Tag = ps.PersonMemoryAddress
                });
            }

            // Second TabControl, built only to be nested as the Content of the Information sub-tab
            // below.
            TabControl infoTabControl = new TabControl();
            infoTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            infoTabControl.Padding = new Thickness(3);
            // The general and positional ratings sit in a nested control with its tabs on the
            // left, shown together as one Information sub-page.
            infoTabControl.TabStripPlacement = System.Windows.Controls.Dock.Left;
            infoTabControl.Items.Add(new TabItem
            {
                Header = getString("strGeneralRating"),
                Content = "scout_generalPositions",
                Tag = memoryAddress
            });
            infoTabControl.Items.Add(new TabItem
            {
                Header = getString("strPositionalRating"),
                Content = "scout_positionalRating",
                Tag = memoryAddress
            });
            // This wrapper tab has no Tag. The addresses live on the two inner rating tabs, so
            // anything reading this tab's Tag gets null.
            playerTabControl.Items.Add(new TabItem
            {
                Header = getString("strInformation"),
                Content = infoTabControl
            });

            // The outer tab's Tag holds the whole PlayerStaff object rather than its address,
            // while its sub-tabs hold integer addresses.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = ps.DisplayedName,
                Content = playerTabControl,
                TabImage = CloseableTabItem.TabIcon.Player,
                Tag = ps
            });
        }

        /// <summary>
        /// Builds the tab for a non-player staff member from the same string-named sub-pages. It
        /// adds tactics, knowledge and retirement pages that the player tab lacks, and it has no
        /// national-team swap or rating group. A non-Staff item throws InvalidCastException at the
        /// cast.
        /// </summary>
        private void addStaffTab(object item)
        {
            // The local keeps the name ps even though it holds a Staff here.
            Staff ps = (Staff)item;
            int memoryAddress = ps.MemoryAddress;

            TabControl staffTabControl = new TabControl();
            staffTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            staffTabControl.Padding = new Thickness(3);
            staffTabControl.TabStripPlacement = System.Windows.Controls.Dock.Top;

            staffTabControl.Items.Add(new TabItem
            {
                Header = getString("strProfile"),
                Content = "staff_information",
                Tag = memoryAddress
            });

            // Unlike the player tab, the contract tab comes before the club tab here, so Profile
            // is followed by Contract when one exists.
            if (ps.HasContract)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strContract"),
                    Content = "staff_contract",
                    Tag = memoryAddress
                });
            }
            // The club and national-team posts, with their swap.
            staffTabControl.Items.Add(new TabItem
            {
                Header = getString("strClub"),
                Content = "staff_swap",
                Tag = memoryAddress
            });
            // The remaining sub-tabs are fixed. Tactics and staff rating are always added,
            // whatever the staff member's data.
            staffTabControl.Items.Add(new TabItem
            {
                Header = getString("strTactics"),
                Content = "staff_Tactics_Tendencies",
                Tag = memoryAddress
            });
            staffTabControl.Items.Add(new TabItem
            {
                Header = getString("strStaffRating"),
                Content = "staff_rating",
                Tag = memoryAddress
            });
            
            if (ps.RelationsTotal > 0)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strRelations"),
                    Content = "relations_screen",
                    Tag = memoryAddress
                });
            }

            // Knowledge is a staff-only page. It appears only when KnowledgeTotal is above zero.
            if (ps.KnowledgeTotal > 0)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strKnowledge"),
                    Content = "knowledge_screen",
                    Tag = memoryAddress
                });
            }

            // The retirement tab is added only when RetireDate is set. Like the languages tab, it
            // is tagged with the person address rather than the staff address.
            if (ps.RetireDate != null)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strStaffRetirement"),
                    Content = "person_retire",
                    Tag = ps.PersonMemoryAddress
                });
            }

            if (ps.NumberOfLanguagesSpoken > 0)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strLanguages"),
                    Content = "languages_spoken",
                    Tag = ps.PersonMemoryAddress
                });
            }

            // Header is the displayed name and Tag is the Staff object itself, matching the player
            // tab's convention.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = ps.DisplayedName,
                Content = staffTabControl,
                TabImage = CloseableTabItem.TabIcon.Staff,
                Tag = ps
            });
        }

        /// <summary>
        /// Builds the tab for the user's own manager. It is like a staff tab but has no posts, tactics,
        /// rating or retirement pages.
        /// </summary>
        private void addGamerTab(object item)
        {
            // The manager is read as a plain Staff, so any object that casts to Staff is accepted.
            // A null item fails at the next line.
            Staff ps = (Staff)item;
            int memoryAddress = ps.MemoryAddress;

            TabControl staffTabControl = new TabControl();
            staffTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            staffTabControl.Padding = new Thickness(3);
            staffTabControl.TabStripPlacement = System.Windows.Controls.Dock.Top;

            staffTabControl.Items.Add(new TabItem
            {
                Header = getString("strProfile"),
                Content = "staff_information",
                Tag = memoryAddress
            });

            // The contract and optional tabs follow the same conditions as in addStaffTab. For a
            // manager with nothing optional, only the Profile tab is present.
            if (ps.HasContract)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strContract"),
                    Content = "staff_contract",
                    Tag = memoryAddress
                });
            }

            if (ps.RelationsTotal > 0)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strRelations"),
                    Content = "relations_screen",
                    Tag = memoryAddress
                });
            }

            if (ps.KnowledgeTotal > 0)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strKnowledge"),
                    Content = "knowledge_screen",
                    Tag = memoryAddress
                });
            }

            if (ps.NumberOfLanguagesSpoken > 0)
            {
                staffTabControl.Items.Add(new TabItem
                {
                    Header = getString("strLanguages"),
                    Content = "languages_spoken",
                    Tag = ps.PersonMemoryAddress
                });
            }

            // Uses the same Staff icon as addStaffTab, so a manager's tab looks like any staff tab
            // in the strip.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = ps.DisplayedName,
                Content = staffTabControl,
                TabImage = CloseableTabItem.TabIcon.Staff,
                Tag = ps
            });
        }

        /// <summary>
        /// Builds a club tab out of live page instances. The tab opens if the user has permission,
        /// or if a human manager (a gamer) is under contract at the club. Otherwise the activation wizard runs, and
        /// if it returns false, no tab is added.
        /// </summary>
        private void addClubTab(object item)
        {
            // Cast before the permission check, so a non-Club item throws even when permission is
            // missing.
            Club cItem = (Club)item;
            // When this check passes, the gamer search and the wizard are skipped entirely. The
            // tab is built straight away.
            if (!CheckIfHasPermission(false, false))
            {
                // Find returns null when no gamer is under contract at this club, and only
                // then is the wizard shown.
                if (ObjectManager.Gamers.Find(p => p.HasContract && p.Contract.Club.MemoryAddress == cItem.MemoryAddress) == null)
                    if (!ShowActivationWizzard()) return;
            }
            int memoryAddress = cItem.MemoryAddress;

            TabControl clubTabControl = new TabControl();
            clubTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            clubTabControl.Padding = new Thickness(3);
            clubTabControl.TabStripPlacement = System.Windows.Controls.Dock.Top;

            // Club sub-pages are real page instances. Each page and its TabItem both get the club
            // address as Tag.
            club_information clubInfoPage = new club_information();
            clubInfoPage.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strProfile"),
                Content = clubInfoPage,
                Tag = memoryAddress
            });

            // Holds one vertical tab per team of the club, shown as the Squad sub-tab.
            TabControl squadTabControl = new TabControl();
            squadTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            squadTabControl.Padding = new Thickness(3);
            squadTabControl.TabStripPlacement = System.Windows.Controls.Dock.Left;

            // A club with no teams still gets a Squad tab, holding an empty TabControl.
            foreach (Team t in cItem.Teams)
            {
                TabItem teamTab = new TabItem();

                sbyte ty = t.Type;
                string tyStr = string.Empty;
                // The check relies on getString returning the key itself when no text exists. For
                // a team whose Type is 2, the key is strNationalTeamCategory2ShortName. If that
                // exact string comes back, the strUnknown text is used instead.
                if ((tyStr = getString("strNationalTeamCategory" + ty + "ShortName")) == "strNationalTeamCategory" + ty + "ShortName")
                {
                    tyStr = getString("strUnknown");
                }

                // tyStr is empty only if the looked-up text or the strUnknown text is empty. In
                // that case the header is just the club's short name, with no bracket.
                if (tyStr.Length > 0)
                    teamTab.Header = cItem.ShortName + " (" + tyStr;
                else
                    teamTab.Header = cItem.ShortName;

                club_playersList clubPlayers = new club_playersList();
                teamTab.Content = clubPlayers;
                // Each team sub-tab is tagged with the team's address, not the club's.
                teamTab.Tag = t.MemoryAddress;

                // The list is loaded here, while the tab is built, so the work for every team
                // happens before the tab is first shown.
                clubPlayers.load(t.MemoryAddress);

                squadTabControl.Items.Add(teamTab);
            }

            // Like the player Information tab, the Squad wrapper carries no Tag. The addresses sit
            // on the team tabs inside it.
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strSquad"),
                Content = squadTabControl
            });

            // The null test comes first, so IsValid is called only on an existing Finances object.
            // Otherwise the Finances tab is left out and the later tabs move up one place.
            if (cItem.Finances != null && cItem.Finances.IsValid()) {
                club_finances clubFinances = new club_finances();
                clubFinances.Tag = memoryAddress;
                clubTabControl.Items.Add(new TabItem
                {
                    Header = getString("strFinances"),
                    Content = clubFinances,
                    Tag = memoryAddress
                });
            }

            club_PossibleSignings clubPossibleSignings = new club_PossibleSignings();
            clubPossibleSignings.Tag = memoryAddress;
            // The header joins two looked-up texts with a slash. The first lookup is passed two
            // keys.
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strPossibleSignings1_30", "strPossibleSignings") + " / " + getString("strBids"),
                Content = clubPossibleSignings,
                Tag = memoryAddress
            });

            club_playersClauses clubPlayerClauses = new club_playersClauses();
            clubPlayerClauses.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strPlayersClauses"),
                Content = clubPlayerClauses,
                Tag = memoryAddress
            });

            transfer_centre clubTransferCentre = new transfer_centre();
            clubTransferCentre.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strTransferCentre"),
                Content = clubTransferCentre,
                Tag = memoryAddress
            });

            club_kitsAndColours clubKitsAndColours = new club_kitsAndColours();
            clubKitsAndColours.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strKitsAndColours"),
                Content = clubKitsAndColours,
                Tag = memoryAddress
            });

            club_TaticsRating clubMenuTactics = new club_TaticsRating();
            clubMenuTactics.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strTacticsRatings"),
                Content = clubMenuTactics,
                Tag = memoryAddress
            });

            team_StaffList clubStaff = new team_StaffList();
            // Extra is 0 for the club tab and 1 for the nation tab. The same staff list page is
            // shared by both.
            clubStaff.Extra = 0;
            clubStaff.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strStaff"),
                Content = clubStaff,
                Tag = memoryAddress
            });

            club_affiliations teamAffiliations = new club_affiliations();
            teamAffiliations.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strAffiliatedClubs"),
                Content = teamAffiliations,
                Tag = memoryAddress
            });

            // As on the person tabs, relations appear only when the club's RelationsTotal is
            // positive.
            if (cItem.RelationsTotal > 0)
            {
                relations_screen relationsScr = new relations_screen();
                relationsScr.Tag = memoryAddress;
                clubTabControl.Items.Add(new TabItem
                {
                    Header = getString("strRelations"),
                    Content = relationsScr,
                    Tag = memoryAddress
                });
            }

            // The match preparation, kits and tactical attribute pages are shared with the nation
            // tab, which passes a nation address instead.
            club_MatchPreparation matchPrepScr = new club_MatchPreparation();
            matchPrepScr.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strMatchPrep"),
                Content = matchPrepScr,
                Tag = memoryAddress
            });

            supporterProfile clubSuppProf = new supporterProfile();
            clubSuppProf.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strSupporterProfile1_30", "strSupporterProfile"),
                Content = clubSuppProf,
                Tag = memoryAddress
            });

            club_TacticalAttributes clubTacticalAtt = new club_TacticalAttributes();
            clubTacticalAtt.Tag = memoryAddress;
            clubTabControl.Items.Add(new TabItem
            {
                Header = getString("strTacticalAttributes1_34", "strTacticalAttributes"),
                Content = clubTacticalAtt,
                Tag = memoryAddress
            });

            // Header is the club's short name and Tag is the Club object itself.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = cItem.ShortName,
                Content = clubTabControl,
                TabImage = CloseableTabItem.TabIcon.Club,
                Tag = cItem
            });
        }

        /// <summary>
        /// Builds a nation's tab from page instances like addClubTab does, reusing several club
        /// pages with the nation's address. There is no permission check, and a non-Nation item
        /// throws InvalidCastException at the cast.
        /// </summary>
        private void addNationTab(object item)
        {
            Nation nationItem = (Nation)item;
            int memoryAddress = nationItem.MemoryAddress;

            TabControl natTabControl = new TabControl();
            natTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            natTabControl.Padding = new Thickness(3);
            natTabControl.TabStripPlacement = System.Windows.Controls.Dock.Top;

            nation_information natInfo = new nation_information();
            natInfo.Tag = memoryAddress;
            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strProfile"),
                Content = natInfo,
                Tag = memoryAddress
            });

            // A club page class fed a nation address, so it must cope with both kinds of object.
            club_kitsAndColours natKits = new club_kitsAndColours();
            natKits.Tag = memoryAddress;
            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strKitsAndColours"),
                Content = natKits,
                Tag = memoryAddress
            });

            TabControl squadTabControl = new TabControl();
            squadTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            squadTabControl.Padding = new Thickness(3);
            squadTabControl.TabStripPlacement = System.Windows.Controls.Dock.Left;

            // Team category lookup is identical to the club tab's. The header starts from the
            // nation's Name rather than a short name.
            foreach (Team t in nationItem.Teams)
            {
                TabItem teamTab = new TabItem();

                sbyte ty = t.Type;
                string tyStr = string.Empty;
                if ((tyStr = getString("strNationalTeamCategory" + ty + "ShortName")) == "strNationalTeamCategory" + ty + "ShortName")
                {
                    tyStr = getString("strUnknown");
                }

                if (tyStr.Length > 0)
                    teamTab.Header = nationItem.Name + " (" + tyStr;
                else
                    teamTab.Header = nationItem.Name;

                club_playersList clubPlayers = new club_playersList();
                teamTab.Content = clubPlayers;
                teamTab.Tag = t.MemoryAddress;

                // Each national team's player list is loaded immediately, the same way as club
                // squads.
                clubPlayers.load(t.MemoryAddress);

                squadTabControl.Items.Add(teamTab);
            }

            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strSquad"),
                Content = squadTabControl
            });

            team_StaffList teamStaff = new team_StaffList();
            // Extra is 1 here, the one setting that differs from the club's staff list.
            teamStaff.Extra = 1;
            teamStaff.Tag = memoryAddress;
            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strStaff"),
                Content = teamStaff,
                Tag = memoryAddress
            });

            club_MatchPreparation matchPrepScr = new club_MatchPreparation();
            matchPrepScr.Tag = memoryAddress;
            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strMatchPrep"),
                Content = matchPrepScr,
                Tag = memoryAddress
            });

            // The only page unique to nations. It sits between match preparation and tactical
            // attributes.
            nation_TransferPreferences natTranPref = new nation_TransferPreferences();
            natTranPref.Tag = memoryAddress;
            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strTransferPreferences1_30", "strTransferPreferences"),
                Content = natTranPref,
                Tag = memoryAddress
            });

            club_TacticalAttributes natTacticalAtt = new club_TacticalAttributes();
            natTacticalAtt.Tag = memoryAddress;
            natTabControl.Items.Add(new TabItem
            {
                Header = getString("strTacticalAttributes1_34", "strTacticalAttributes"),
                Content = natTacticalAtt,
                Tag = memoryAddress
            });

            // Tag is the Nation object and the icon is the nation one.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = nationItem.Name,
                Content = natTabControl,
                TabImage = CloseableTabItem.TabIcon.Nation,
                Tag = nationItem
            });
        }

        /// <summary>
        /// Opens a single stadium page directly as the closable tab's content, with no inner
        /// TabControl.
        /// </summary>
        private void addStadiumTab(object item)
        {
            Stadium stadItem = (Stadium)item;
            int memoryAddress = stadItem.MemoryAddress;

            // The page is created with no Tag and no address, and nothing else is set on it before
            // it is added.
            stadium_information stadInfo = new stadium_information();

            // The TabIcon.None setting is shared with the injury tab. Tag holds the Stadium
            // object.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = stadItem.Name,
                Content = stadInfo,
                TabImage = CloseableTabItem.TabIcon.None,
                Tag = stadItem
            });
        }

        /// <summary>
        /// Opens one injury page as a closable tab with no sub-tabs.
        /// </summary>
        private void addInjuryTab(object item)
        {
            Injury injItem = (Injury)item;
            int memoryAddress = injItem.MemoryAddress;

            injury_info injInfo = new injury_info();

            // Unlike the other closable tabs, Tag here holds the integer address rather than the
            // Injury object. Code reading it must expect an int.
            mainTabControl.Items.Add(new CloseableTabItem
            {
                Header = injItem.Name,
                Content = injInfo,
                TabImage = CloseableTabItem.TabIcon.None,
                Tag = memoryAddress
            });
        }

    }
}
