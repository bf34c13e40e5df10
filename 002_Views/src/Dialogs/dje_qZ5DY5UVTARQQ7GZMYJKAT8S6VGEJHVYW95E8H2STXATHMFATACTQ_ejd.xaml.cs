/*
 * Fills the header strip of the editor window for the object that a selected tab carries in its
 * Tag. Each Show method casts that Tag to one type and writes a text line into InfoLabel. It
 * stores related clubs, leagues or nations in the Tag of ClubButton and BackButton, and requests
 * the nation flag through LoadImage. Colours come from ApplyClubKit or ApplyNationKit, which pick
 * kit entries, paint BackgroundCanvas and four text controls with frozen brushes, and load badge
 * images, while ResetColours restores theme brushes and hides the content. The kit predicates live
 * in fields that are created on first use and reused after that.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Windows.Media;

using FMRTE_Framework.GameObjects;
using System.Windows.Navigation;
using System;
using System.Windows.Threading;
using System.Collections.Generic;

#pragma warning disable 618, 1591

namespace Dialogs
{
    internal sealed partial class dje_qZ5DY5UVTARQQ7GZMYJKAT8S6VGEJHVYW95E8H2STXATHMFATACTQ_ejd : Window, IShell
    {
        /// <summary>
        /// Header for a PlayerStaff tab. It builds a number, name and age line, links the club the
        /// person currently plays for, and links and flags their nation.
        /// </summary>
        private void ShowPlayerStaff(TabItem a)
        {
            try
            {
                // The Tag must hold a PlayerStaff; any other object throws here, the catch below
                // takes it, and the header keeps what it showed before.
                PlayerStaff playerStaff = (PlayerStaff)a.Tag;
                int number = playerStaff.Number;
                // A number of zero or less counts as no shirt number, so the line starts with the
                // name. For example, Number 7 gives "7", a separator, then the name and age, while
                // Number 0 gives just the name and age.
                if (number <= 0)
                {
                    InfoLabel.Content = string.Concat(new object[]
                    {
                        playerStaff.DisplayedName,
                        StringLookup.yo(-2054435244),
                        playerStaff.Age,
                        StringLookup.yo(-2054424410),
                        getString(StringLookup.yo(-2054457977)),
                        StringLookup.yo(-2054432768)
                    });
                }
                else
                {
                    InfoLabel.Content = string.Concat(new object[]
                    {
                        number,
                        StringLookup.yo(-2054457954),
                        playerStaff.DisplayedName,
                        StringLookup.yo(-2054435244),
                        playerStaff.Age,
                        StringLookup.yo(-2054424410),
                        getString(StringLookup.yo(-2054457977)),
                        StringLookup.yo(-2054432768)
                    });
                }

                // A loan contract is checked before the permanent one, so a loaned player shows
                // the club they are loaned to and that club's kit.
                if (playerStaff.HasLoanContract)
                {
                    ClubButton.Content = playerStaff.LoanContract.Club.ShortName;
                    ClubButton.Tag = playerStaff.LoanContract.Club;
                    ApplyClubKit(playerStaff.LoanContract.Club);
                }
                else if (playerStaff.HasContract)
                {
                    ClubButton.Content = playerStaff.Contract.Club.ShortName;
                    ClubButton.Tag = playerStaff.Contract.Club;
                    ApplyClubKit(playerStaff.Contract.Club);
                }
                else
                {
                    // Without any contract the button gets fixed text and a null Tag, so no club
                    // from an earlier selection stays attached, and the colours fall back to the
                    // nation's kit.
                    ClubButton.Content = getString(StringLookup.yo(-2054458004));
                    ClubButton.Tag = null;
                    ApplyNationKit(playerStaff.Nation);
                }

                // BackButton always points at the person's nation, whichever branch ran above.
                BackButton.Content = playerStaff.Nation.Name;
                BackButton.Tag = playerStaff.Nation;
                ClubButton.Visibility = Visibility.Visible;
                ClubLabel.Visibility = Visibility.Visible;
                // Clearing the flag first means the image shown afterwards is only what LoadImage
                // sets for this nation's ID.
                FlagImage.Source = null;
                LoadImage(playerStaff.Nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                // The content grid becomes visible only after every field is set; if an earlier
                // step throws, it keeps whatever visibility it had.
                ContentGrid.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Same steps as ShowPlayerStaff but for a Player. The only difference is the separator
        /// string placed between the name and the age.
        /// </summary>
        private void ShowPlayer(TabItem a)
        {
            try
            {
                Player player = (Player)a.Tag;
                int number = player.Number;
                if (number <= 0)
                {
                    InfoLabel.Content = string.Concat(new object[]
                    {
                        player.DisplayedName,
                        StringLookup.yo(-2054432416),
                        player.Age,
                        StringLookup.yo(-2054424410),
                        getString(StringLookup.yo(-2054457977)),
                        StringLookup.yo(-2054432768)
                    });
                }
                else
                {
                    InfoLabel.Content = string.Concat(new object[]
                    {
                        number,
                        StringLookup.yo(-2054457954),
                        player.DisplayedName,
                        StringLookup.yo(-2054432416),
                        player.Age,
                        StringLookup.yo(-2054424410),
                        getString(StringLookup.yo(-2054457977)),
                        StringLookup.yo(-2054432768)
                    });
                }

                // A loan again takes priority over the parent contract for both the button and the
                // colours.
                if (player.HasLoanContract)
                {
                    ClubButton.Content = player.LoanContract.Club.ShortName;
                    ClubButton.Tag = player.LoanContract.Club;
                    ApplyClubKit(player.LoanContract.Club);
                }
                else if (player.HasContract)
                {
                    ClubButton.Content = player.Contract.Club.ShortName;
                    ClubButton.Tag = player.Contract.Club;
                    ApplyClubKit(player.Contract.Club);
                }
                else
                {
                    // A player with no contract of either kind gets fixed text, no linked club,
                    // and nation colours.
                    ClubButton.Content = getString(StringLookup.yo(-2054458004));
                    ClubButton.Tag = null;
                    ApplyNationKit(player.Nation);
                }

                BackButton.Content = player.Nation.Name;
                BackButton.Tag = player.Nation;
                ClubButton.Visibility = Visibility.Visible;
                ClubLabel.Visibility = Visibility.Visible;
                FlagImage.Source = null;
                LoadImage(player.Nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                ContentGrid.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Header for staff. There is no shirt number and no loan check, and a person without a
        /// club contract may still show a national team or other team job.
        /// </summary>
        private void ShowStaff(TabItem a)
        {
            try
            {
                Staff staff = (Staff)a.Tag;
                InfoLabel.Content = string.Concat(new object[]
                {
                    staff.DisplayedName,
                    StringLookup.yo(-2054435244),
                    staff.Age,
                    StringLookup.yo(-2054424410),
                    getString(StringLookup.yo(-2054457977)),
                    StringLookup.yo(-2054432768)
                });

                if (staff.HasContract)
                {
                    ClubButton.Content = staff.Contract.Club.ShortName;
                    ClubButton.Tag = staff.Contract.Club;
                    ApplyClubKit(staff.Contract.Club);
                }
                else
                {
                    // The nation kit is applied before the button text is chosen, so all three
                    // non-contract branches share the nation's colours.
                    ApplyNationKit(staff.Nation);
                    // A national team job is checked before any other team job, so someone who
                    // holds both shows only the national one.
                    if (staff.NationalTeam != null)
                    {
                        ClubButton.Content = string.Concat(staff.NationalTeam, StringLookup.yo(-2054424410), staff.NationalTeamJob);
                        // The Tag holds a new Nation built from the team's ClubAddress, so the
                        // button refers to a nation rather than the team object.
                        ClubButton.Tag = new Nation(staff.NationalTeam.ClubAddress);
                    }
                    else if (staff.Team != null)
                    {
                        ClubButton.Content = staff.Team.Club.ShortName + StringLookup.yo(-2054424410) + staff.TeamJob;
                        // The Tag holds a new Club built from the team's address, paired with text
                        // made of the club's short name, a separator and the job.
                        ClubButton.Tag = new Club(staff.Team.ClubAddress);
                    }
                    else
                    {
                        // Neither a contract nor a team: fixed text and a null Tag.
                        ClubButton.Content = getString(StringLookup.yo(-2054458052));
                        ClubButton.Tag = null;
                    }
                }

                BackButton.Content = staff.Nation.Name;
                BackButton.Tag = staff.Nation;
                ClubButton.Visibility = Visibility.Visible;
                ClubLabel.Visibility = Visibility.Visible;
                FlagImage.Source = null;
                LoadImage(staff.Nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                ContentGrid.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Agents never get a club link. The colours always come from the nation, and ClubButton
        /// gets fixed text with a null Tag.
        /// </summary>
        private void ShowAgent(TabItem a)
        {
            try
            {
                Agent agent = (Agent)a.Tag;
                InfoLabel.Content = string.Concat(new object[]
                {
                    agent.DisplayedName,
                    StringLookup.yo(-2054435244),
                    agent.Age,
                    StringLookup.yo(-2054424410),
                    getString(StringLookup.yo(-2054457977)),
                    StringLookup.yo(-2054432768)
                });
                ApplyNationKit(agent.Nation);
                BackButton.Content = agent.Nation.Name;
                BackButton.Tag = agent.Nation;
                ClubButton.Visibility = Visibility.Visible;
                ClubLabel.Visibility = Visibility.Visible;
                FlagImage.Source = null;
                LoadImage(agent.Nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                ClubButton.Content = getString(StringLookup.yo(-2054458109));
                ClubButton.Tag = null;
                ContentGrid.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Header for a Gamer. It follows the same contract, national team and team order as
        /// ShowStaff, with the same Tag objects in each branch.
        /// </summary>
        private void ShowGamer(TabItem a)
        {
            try
            {
                Gamer gamer = (Gamer)a.Tag;
                InfoLabel.Content = string.Concat(new object[]
                {
                    gamer.DisplayedName,
                    StringLookup.yo(-2054435244),
                    gamer.Age,
                    StringLookup.yo(-2054424410),
                    getString(StringLookup.yo(-2054457977)),
                    StringLookup.yo(-2054432768)
                });

                if (gamer.HasContract)
                {
                    ClubButton.Content = gamer.Contract.Club.ShortName;
                    ClubButton.Tag = gamer.Contract.Club;
                    ApplyClubKit(gamer.Contract.Club);
                }
                else
                {
                    // Without a club contract, nation colours are applied before the national
                    // team, team or fixed button text is chosen.
                    ApplyNationKit(gamer.Nation);
                    if (gamer.NationalTeam != null)
                    {
                        ClubButton.Content = string.Concat(gamer.NationalTeam, StringLookup.yo(-2054424410), gamer.NationalTeamJob);
                        // As for staff, the national team link is a Nation rebuilt from the team's
                        // ClubAddress.
                        ClubButton.Tag = new Nation(gamer.NationalTeam.ClubAddress);
                    }
                    else if (gamer.Team != null)
                    {
                        ClubButton.Content = gamer.Team.Club.ShortName + StringLookup.yo(-2054424410) + gamer.TeamJob;
                        ClubButton.Tag = new Club(gamer.Team.ClubAddress);
                    }
                    else
                    {
                        ClubButton.Content = getString(StringLookup.yo(-2054458052));
                        ClubButton.Tag = null;
                    }
                }

                BackButton.Content = gamer.Nation.Name;
                BackButton.Tag = gamer.Nation;
                ClubButton.Visibility = Visibility.Visible;
                ClubLabel.Visibility = Visibility.Visible;
                FlagImage.Source = null;
                LoadImage(gamer.Nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                ContentGrid.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Returns the header to the theme colours with no item shown, and sets currentPageIndex to
        /// -1, the same value ShowLeague uses.
        /// </summary>
        private void ResetColours()
        {
            currentPageIndex = -1;
            // TryFindResource returns null when the key is missing, and the 'as' cast also gives
            // null for a non-brush resource.
            SolidColorBrush brush = Application.Current.TryFindResource(StringLookup.yo(-2054458171)) as SolidColorBrush;
            SolidColorBrush solidColorBrush = Application.Current.TryFindResource(StringLookup.yo(-2054458189)) as SolidColorBrush;
            // The background changes only when a brush was found, so a missing resource keeps the
            // current background.
            if ((object)brush != null)
            {
                BackgroundCanvas.Background = brush;
            }
            InfoLabel.Content = StringLookup.yo(-2054448852);
            InfoLabel.Foreground = solidColorBrush;
            // Collapsing the grid and both badges hides every header element the Show methods fill
            // in.
            ContentGrid.Visibility = Visibility.Collapsed;
            ClubBadgeBackground.Visibility = Visibility.Collapsed;
            ClubBadge.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// League header. It hides the content grid and badges and colours the strip from the
        /// league's own colours, not from a kit.
        /// </summary>
        private void ShowLeague(TabItem a)
        {
            try
            {
                League league = (League)a.Tag;
                currentPageIndex = -1;
                ContentGrid.Visibility = Visibility.Collapsed;
                ClubBadgeBackground.Visibility = Visibility.Collapsed;
                ClubBadge.Visibility = Visibility.Collapsed;
                // Freezing makes the brush read-only, so WPF can share one instance across the
                // four controls below and skip change tracking.
                SolidColorBrush solidColorBrush = new SolidColorBrush(league.BackgroudColor);
                solidColorBrush.Freeze();
                BackgroundCanvas.Background = solidColorBrush;
                SolidColorBrush solidColorBrush2 = new SolidColorBrush(league.ForegroundColor);
                solidColorBrush2.Freeze();
                ClubButton.Foreground = solidColorBrush2;
                InfoLabel.Foreground = solidColorBrush2;
                ClubLabel.Foreground = solidColorBrush2;
                BackButton.Foreground = solidColorBrush2;
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Club header. It shows the club name and kit, links the club's nation, and links the
        /// league of the club's first team when there is one.
        /// </summary>
        private void ShowClub(TabItem a)
        {
            try
            {
                Club club = (Club)a.Tag;
                InfoLabel.Content = club.Name;
                ApplyClubKit(club);
                BackButton.Content = club.Nation.Name;
                BackButton.Tag = club.Nation;
                FlagImage.Source = null;
                LoadImage(club.Nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                Team[] teams = club.Teams;
                // The league link needs a non-null, non-empty Teams array and a non-empty league
                // name on the first team. For example, a club with no teams, or whose first team's
                // league name is empty, gets the button and label collapsed instead.
                if (teams != null && teams.Length > 0 && club.Teams[0].League.Name != string.Empty)
                {
                    ClubButton.Content = club.Teams[0].League.Name;
                    ClubButton.Tag = club.Teams[0].League;
                    ClubButton.Visibility = Visibility.Visible;
                    ClubLabel.Visibility = Visibility.Visible;
                }
                else
                {
                    // Both the button and its label are collapsed here, and the Tag is cleared so
                    // no league stays linked.
                    ClubButton.Visibility = Visibility.Collapsed;
                    ClubLabel.Visibility = Visibility.Collapsed;
                    ClubButton.Tag = null;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Nation header. It shows the name, nation kit and flag, and BackButton shows the
        /// continent name.
        /// </summary>
        private void ShowNation(TabItem a)
        {
            try
            {
                // The 'as' cast gives null for a non-Nation Tag, so the Name access below throws
                // and the catch logs it.
                Nation nation = a.Tag as Nation;
                InfoLabel.Content = nation.Name;
                Club club = new Club(nation.MemoryAddress);
                ApplyNationKit(nation);
                // The foreground badge is hidden, because ApplyNationKit draws only the background
                // badge for nations.
                ClubBadge.Visibility = Visibility.Hidden;
                BackButton.Content = nation.Continent.Name;
                // The Tag is null, so the continent appears as text only and holds no object.
                BackButton.Tag = null;
                ClubButton.Visibility = Visibility.Visible;
                ClubLabel.Visibility = Visibility.Visible;
                FlagImage.Source = null;
                LoadImage(nation.ID);
                FlagImage.Visibility = Visibility.Visible;
                // The first team's league becomes the link; an empty league name falls back to
                // fixed text and a null Tag.
                if (nation.Teams != null && nation.Teams.Any() && nation.Teams[0].League.Name != string.Empty)
                {
                    ClubButton.Content = nation.Teams[0].League.Name;
                    ClubButton.Tag = nation.Teams[0].League;
                }
                else
                {
                    ClubButton.Content = StringLookup.yo(-2054458210);
                    ClubButton.Tag = null;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Picks two kit entries from the club's list. Text colours come from the last entry
        /// matching IsHomeTextKit, and the badge comes from the first entry matching
        /// IsHomeShirtKit. The text entry's colours take priority; if there is none, the badge
        /// entry supplies the colours instead.
        /// </summary>
        private void ApplyClubKit(AbstractClub a)
        {
            try
            {
                KitAndColours kitAndColours = null;
                bool coloursApplied = false;
                try
                {
                    // If KitsAndColours is null, ToList throws, and the inner catch turns that
                    // into "no text kit".
                    List<KitAndColours> kits = a.KitsAndColours.ToList();
                    if (kitFilterFunc == null)
                    {
                        // The delegate is built once and kept in a field, so later calls reuse the
                        // same instance.
                        kitFilterFunc = new Func<KitAndColours, bool>(IsHomeTextKit);
                    }
                    // Last with a predicate throws when nothing matches, which the inner catch
                    // also maps to null. It returns the last match, so for entries [A text, B
                    // shirt, C text] the result is C.
                    kitAndColours = kits.Last(kitFilterFunc);
                }
                catch
                {
                    kitAndColours = null;
                }

                // When a text kit was found, its background and foreground paint the strip, and
                // the flag stops the badge kit from overwriting them below.
                if (a.KitsAndColours != null && kitAndColours != null)
                {
                    SolidColorBrush brush = new SolidColorBrush(kitAndColours.Background);
                    brush.Freeze();
                    BackgroundCanvas.Background = brush;
                    SolidColorBrush solidColorBrush = new SolidColorBrush(kitAndColours.Foreground);
                    solidColorBrush.Freeze();
                    ClubButton.Foreground = solidColorBrush;
                    InfoLabel.Foreground = solidColorBrush;
                    ClubLabel.Foreground = solidColorBrush;
                    BackButton.Foreground = solidColorBrush;
                    coloursApplied = true;
                }

                KitAndColours kitAndColours2 = null;
                // Find runs only on a non-null, non-empty list; List.Find returns null when no
                // entry matches.
                if (a.KitsAndColours != null && a.KitsAndColours.Count > 0)
                {
                    List<KitAndColours> kitsAndColours = a.KitsAndColours;
                    if (findKitPredicate == null)
                    {
                        findKitPredicate = new Predicate<KitAndColours>(IsHomeShirtKit);
                    }
                    // Find returns the first match, unlike the Last call above, so the badge and
                    // text colours may come from different entries.
                    kitAndColours2 = kitsAndColours.Find(findKitPredicate);
                }

                if (kitAndColours2 != null)
                {
                    ClubBadgeBackground.Visibility = Visibility.Visible;
                    ClubBadge.Visibility = Visibility.Visible;
                    // Both badge controls get the same skin name and kit entry, so the badge and
                    // its backing image stay consistent.
                    ClubBadge.loadBadge(GetSkinName(), kitAndColours2);
                    ClubBadgeBackground.loadBadge(GetSkinName(), kitAndColours2);
                    // The badge kit's colours are used only when no text kit was found above.
                    if (!coloursApplied)
                    {
                        SolidColorBrush brush2 = new SolidColorBrush(kitAndColours2.Background);
                        brush2.Freeze();
                        BackgroundCanvas.Background = brush2;
                        SolidColorBrush solidColorBrush2 = new SolidColorBrush(kitAndColours2.Foreground);
                        solidColorBrush2.Freeze();
                        ClubButton.Foreground = solidColorBrush2;
                        InfoLabel.Foreground = solidColorBrush2;
                        ClubLabel.Foreground = solidColorBrush2;
                        BackButton.Foreground = solidColorBrush2;
                    }
                }
                else
                {
                    // With no badge kit, both badges are hidden here.
                    ClubBadgeBackground.Visibility = Visibility.Hidden;
                    ClubBadge.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Nation version of ApplyClubKit. The nation's kit list is read through a Club built from
        /// the nation's MemoryAddress. Text colours come from the last entry matching
        /// IsHomeTextKitOther. The badge entry is the first match of IsHomeTextKitThird, or if
        /// there is none, the first match of IsHomeShirtKitOther.
        /// </summary>
        private void ApplyNationKit(Nation a)
        {
            try
            {
                KitAndColours kitAndColours = null;
                bool coloursApplied = false;
                Club club = new Club(a.MemoryAddress);
                try
                {
                    List<KitAndColours> kits = club.KitsAndColours.ToList();
                    if (colourFilterFunc == null)
                    {
                        colourFilterFunc = new Func<KitAndColours, bool>(IsHomeTextKitOther);
                    }
                    // As in ApplyClubKit, no match or a null list ends in the catch and leaves
                    // kitAndColours null.
                    kitAndColours = kits.Last(colourFilterFunc);
                }
                catch
                {
                    kitAndColours = null;
                }

                // A found text kit sets the colours and raises the flag, so the badge entry below
                // only adds the badge.
                if (club.KitsAndColours != null && kitAndColours != null)
                {
                    SolidColorBrush brush = new SolidColorBrush(kitAndColours.Background);
                    brush.Freeze();
                    BackgroundCanvas.Background = brush;
                    SolidColorBrush solidColorBrush = new SolidColorBrush(kitAndColours.Foreground);
                    solidColorBrush.Freeze();
                    ClubButton.Foreground = solidColorBrush;
                    InfoLabel.Foreground = solidColorBrush;
                    ClubLabel.Foreground = solidColorBrush;
                    BackButton.Foreground = solidColorBrush;
                    coloursApplied = true;
                }

                KitAndColours kitAndColours2 = null;
                // Any failure during the two Find attempts is caught here, so the badge entry
                // stays null and no badge is drawn.
                try
                {
                    if (club.KitsAndColours != null && club.KitsAndColours.Count > 0)
                    {
                        List<KitAndColours> kitsAndColours = club.KitsAndColours;
                        if (colourMatchPredicate == null)
                        {
                            colourMatchPredicate = new Predicate<KitAndColours>(IsHomeTextKitThird);
                        }
                        kitAndColours2 = kitsAndColours.Find(colourMatchPredicate);
                    }
                    // The second predicate runs only when the first found nothing, giving a
                    // fallback order between the two kit kinds.
                    if (kitAndColours2 == null && club.KitsAndColours != null && club.KitsAndColours.Count > 0)
                    {
                        List<KitAndColours> kitsAndColours2 = club.KitsAndColours;
                        if (findNationalKitPredicate == null)
                        {
                            findNationalKitPredicate = new Predicate<KitAndColours>(IsHomeShirtKitOther);
                        }
                        kitAndColours2 = kitsAndColours2.Find(findNationalKitPredicate);
                    }
                }
                catch
                {
                }

                if (club.KitsAndColours != null && kitAndColours2 != null)
                {
                    ClubBadgeBackground.Visibility = Visibility.Visible;
                    // Only the background badge is loaded, using the nation ID rather than the kit
                    // alone. This matches ShowNation hiding ClubBadge.
                    ClubBadgeBackground.loadNationBadge(GetSkinName(), a.ID, kitAndColours2);
                    // Without a text kit, the badge entry's colours paint the strip and all four
                    // text controls.
                    if (!coloursApplied)
                    {
                        SolidColorBrush brush2 = new SolidColorBrush(kitAndColours2.Background);
                        brush2.Freeze();
                        BackgroundCanvas.Background = brush2;
                        SolidColorBrush solidColorBrush2 = new SolidColorBrush(kitAndColours2.Foreground);
                        solidColorBrush2.Freeze();
                        ClubButton.Foreground = solidColorBrush2;
                        InfoLabel.Foreground = solidColorBrush2;
                        ClubLabel.Foreground = solidColorBrush2;
                        BackButton.Foreground = solidColorBrush2;
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        private void OnNavigationCompleted(object a, NavigationEventArgs b)
        {
            try
            {
            }
            catch (Exception ex)
            {
                // On failure, an error prompt is queued on the application dispatcher at Normal
                // priority, so it runs after the current handler returns, and the exception is
                // logged. The callback delegate is cached in a field.
                Dispatcher dispatcher = Application.Current.Dispatcher;
                if (dispatchErrorCallback == null)
                {
                    dispatchErrorCallback = new DispatcherOperationCallback(ShowErrorPrompt);
                }
                dispatcher.BeginInvoke(DispatcherPriority.Normal, dispatchErrorCallback, null);
                LogException(ex);
            }
        }
#pragma warning restore 618, 1591
    }
}
