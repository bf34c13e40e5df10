/*
 * Runs entity searches over the game data on background workers and feeds the hits to the results
 * page. It also keeps the search filter flags, the filter popup, the back and forward buttons and
 * the logo image. Each Run...Search handler reads its worker argument: an int selects records by
 * exact id, and a string is used as a case-insensitive regular expression against the display
 * name. Hits cross to the UI thread through SearchPage.Dispatcher.Invoke and reach
 * ShowSearchResults, which hands them to the page. The shared AppPaths.bgz flags gate every
 * search; they are written from the checkboxes and read back into them. Once SearchPage lands on a
 * searchPage, new hits turn the results tab red while another tab is selected.
 */
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace Dialogs
{
    internal sealed partial class MainWindow : Window, IShell
    {
        /// <summary>
        /// DoWork handler for clubs, running on the worker thread. If SearchForTeams is false, or
        /// the argument is neither int nor string, nothing is posted, not even an empty list. An id
        /// that matches no club still posts an empty list.
        /// </summary>
        private void RunTeamSearch(object sender, DoWorkEventArgs e)
        {
            List<Club> clubs = null;
            if (AppPaths.bgz.SearchForTeams)
            {
                // The argument arrives boxed, so only a boxed int takes this branch. A long or
                // other numeric type falls through to the string test and is then ignored.
                if (e.Argument is int)
                {
                    // Unboxed into a local so the FindAll lambda captures a plain int.
                    int id = (int)e.Argument;
                    clubs = GameData.ajo.FindAll((Club club) => club.ClubId == id);
                    // Invoke is synchronous, so the worker waits until ShowSearchResults has
                    // returned on the UI thread before the handler ends.
                    SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Club>(this.ShowSearchResults), new object[]
                    {
                        clubs
                    });
                }
                else
                {
                    if (e.Argument is string)
                    {
                        string text = (string)e.Argument;
                        // The text is a regex, not a literal. For example, "^ars" matches
                        // "Arsenal" but not "Barsa", and "a.c" matches "Abc". A malformed pattern
                        // such as "(" throws out of this handler before anything is posted.
                        clubs = GameData.ajo.FindAll((Club club) => MainWindow.IsPatternMatch(club.DisplayName, text));
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Club>(this.ShowSearchResults), new object[]
                        {
                            clubs
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RunTeamSearch for agents, gated by SearchForAgents. Neither
        /// SaveFilterSettings nor OnSaveFilterClick writes that flag.
        /// </summary>
        private void RunAgentSearch(object sender, DoWorkEventArgs e)
        {
            List<Agent> agents = null;
            if (AppPaths.bgz.SearchForAgents)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    agents = GameData.ajz.FindAll((Agent agent) => agent.AgentId == id);
                    SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Agent>(this.ShowSearchResults), new object[]
                    {
                        agents
                    });
                }
                else
                {
                    if (e.Argument is string)
                    {
                        string text = (string)e.Argument;
                        agents = GameData.ajz.FindAll((Agent agent) => MainWindow.IsPatternMatch(agent.DisplayName, text));
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Agent>(this.ShowSearchResults), new object[]
                        {
                            agents
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RunTeamSearch for officials, gated by SearchForOfficials and matched on
        /// OfficialId for numeric input.
        /// </summary>
        private void RunOfficialSearch(object sender, DoWorkEventArgs e)
        {
            List<Official> officials = null;
            if (AppPaths.bgz.SearchForOfficials)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    officials = GameData.ajn.FindAll((Official official) => official.OfficialId == id);
                    SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Official>(this.ShowSearchResults), new object[]
                    {
                        officials
                    });
                }
                else
                {
                    if (e.Argument is string)
                    {
                        string text = (string)e.Argument;
                        officials = GameData.ajn.FindAll((Official official) => MainWindow.IsPatternMatch(official.DisplayName, text));
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Official>(this.ShowSearchResults), new object[]
                        {
                            officials
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RunTeamSearch for cities, gated by SearchForCities and matched on CityId
        /// for numeric input.
        /// </summary>
        private void RunCitySearch(object sender, DoWorkEventArgs e)
        {
            List<City> cities = null;
            if (AppPaths.bgz.SearchForCities)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    cities = GameData.ake.FindAll((City city) => city.CityId == id);
                    SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<City>(this.ShowSearchResults), new object[]
                    {
                        cities
                    });
                }
                else
                {
                    if (e.Argument is string)
                    {
                        string text = (string)e.Argument;
                        cities = GameData.ake.FindAll((City city) => MainWindow.IsPatternMatch(city.DisplayName, text));
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<City>(this.ShowSearchResults), new object[]
                        {
                            cities
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RunTeamSearch for staff, gated by SearchForStaff and matched on StaffId for
        /// numeric input.
        /// </summary>
        private void RunStaffSearch(object sender, DoWorkEventArgs e)
        {
            List<Staff> staff = null;
            if (AppPaths.bgz.SearchForStaff)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    staff = GameData.ajr.FindAll((Staff member) => member.StaffId == id);
                    SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Staff>(this.ShowSearchResults), new object[]
                    {
                        staff
                    });
                }
                else
                {
                    if (e.Argument is string)
                    {
                        string text = (string)e.Argument;
                        staff = GameData.ajr.FindAll((Staff member) => MainWindow.IsPatternMatch(member.DisplayName, text));
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Staff>(this.ShowSearchResults), new object[]
                        {
                            staff
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as RunTeamSearch for media sources. A numeric argument is compared with
        /// MediaContributorId. The gate, SearchForMediaSources, is not written by the save methods
        /// shown.
        /// </summary>
        private void RunMediaSourceSearch(object sender, DoWorkEventArgs e)
        {
            List<MediaSource> mediaSources = null;
            if (AppPaths.bgz.SearchForMediaSources)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    mediaSources = GameData.akh.FindAll((MediaSource source) => source.MediaContributorId == id);
                    SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<MediaSource>(this.ShowSearchResults), new object[]
                    {
                        mediaSources
                    });
                }
                else
                {
                    if (e.Argument is string)
                    {
                        string text = (string)e.Argument;
                        mediaSources = GameData.akh.FindAll((MediaSource source) => MainWindow.IsPatternMatch(source.DisplayName, text));
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<MediaSource>(this.ShowSearchResults), new object[]
                        {
                            mediaSources
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Regex.IsMatch throws ArgumentNullException on a null input. A record whose DisplayName
        /// is null therefore stops the whole FindAll scan.
        /// </summary>
        private static bool IsPatternMatch(string input, string pattern)
        {
            return Regex.IsMatch(input, pattern, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Runs on the UI thread via the Dispatcher.Invoke calls above; T is fixed by the
        /// DelegateSearchComplete&lt;T&gt; each search builds. Every search type passes through
        /// here, so the page receives one list per finished search.
        /// </summary>
        public void ShowSearchResults<T>(List<T> item)
        {
            try
            {
                // With no SearchPage the list is dropped without notice.
                if (this.SearchPage != null)
                {
                    this.SearchPage.addItem<T>(item);
                }
            }
            catch (Exception ex)
            {
                // Any exception from addItem is shown in a message box rather than travelling back
                // through Invoke into the worker.
                MessageBox.Show("FeedItem<T> Failed - " + ex.Message);
            }
        }

        /// <summary>
        /// Navigation handler for the SearchPage frame. It reacts only when the new content is a
        /// searchPage.
        /// </summary>
        private void OnContentNavigated(object sender, NavigationEventArgs e)
        {
            // clearEvents runs before HighlightResultsTab is attached, on every navigation that
            // lands on a searchPage.
            if (this.SearchPage.Content is searchPage)
            {
                ((searchPage)this.SearchPage.Content).clearEvents();
                ((searchPage)this.SearchPage.Content).EventOnItemAdded += new searchPage.NewItemAddedDelegate(this.HighlightResultsTab);
            }
        }

        /// <summary>
        /// Called through EventOnItemAdded whenever the search page adds an item. Index 1 of
        /// MainTabs is the tab it marks.
        /// </summary>
        private void HighlightResultsTab()
        {
            // If tab 1 is already selected, its colour is left unchanged.
            if (this.MainTabs.SelectedIndex != 1)
            {
                // The item at index 1 may not be a TabItem, so it is checked before the cast.
                if (this.MainTabs.Items[1] is TabItem)
                {
                    TabItem tabItem = this.MainTabs.Items[1] as TabItem;
                    // A new brush is built on every added item while tab 1 is not selected.
                    SolidColorBrush solidColorBrush = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    // Freezing makes the brush immutable, so WPF does not track it for changes.
                    solidColorBrush.Freeze();
                    tabItem.Foreground = solidColorBrush;
                }
            }
        }

        private void OnPanelMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Wires the filter panel and DonationPopup together. Opening the popup captures the mouse
        /// to FilterPanel's subtree, so clicks elsewhere still reach FilterPanel's MouseDown and
        /// CloseOnOutsideClick. Closing the popup gives the capture back.
        /// </summary>
        private void InitializeFilterPopup()
        {
            this.FilterPanel.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.CloseOnOutsideClick);
            // Moving the pointer out of the panel closes the popup at once.
            this.FilterPanel.MouseLeave += delegate(object sender, System.Windows.Input.MouseEventArgs e)
            {
                this.DonationPopup.IsOpen = false;
            };
            // The focus handler is created once and kept in the field, so the same delegate
            // instance is attached.
            if (focusChangedHandler == null)
            {
                focusChangedHandler = new System.Windows.Input.KeyboardFocusChangedEventHandler(OnKeyboardFocusChanged);
            }
            this.FilterPanel.LostKeyboardFocus += focusChangedHandler;
            this.DonationPopup.Opened += delegate(object sender, EventArgs e)
            {
                // SubTree capture keeps the panel's own child controls working while mouse input
                // outside still routes to FilterPanel.
                System.Windows.Input.Mouse.Capture(this.FilterPanel, System.Windows.Input.CaptureMode.SubTree);
            };
            this.DonationPopup.Closed += delegate(object sender, EventArgs e)
            {
                // Capture is released only while FilterPanel still holds it, so a capture taken by
                // another element in the meantime is left in place.
                if (System.Windows.Input.Mouse.Captured == this.FilterPanel)
                {
                    System.Windows.Input.Mouse.Capture(this.FilterPanel, System.Windows.Input.CaptureMode.None);
                }
            };
        }

        /// <summary>
        /// Copies ten checkbox states into AppPaths.bgz; RestoreFilterCheckboxes does the reverse.
        /// Only these ten flags are written here.
        /// </summary>
        private void SaveFilterSettings()
        {
            // IsChecked.Value throws InvalidOperationException if a checkbox is in the
            // indeterminate (null) state, so each box must hold true or false.
            AppPaths.bgz.SearchForCities = this.CitiesCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForCompetitions = this.CompetitionsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForInjuries = this.InjuriesCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForNations = this.NationsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForOfficials = this.OfficialsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForPlayers = this.PlayersCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForStadiums = this.StadiumsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForStaff = this.StaffCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForTeams = this.TeamsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForWeather = this.WeatherCheckBox.IsChecked.Value;
        }

        /// <summary>
        /// Loads the stored flags back into the same ten checkboxes, so the UI matches what the
        /// Run...Search handlers will read.
        /// </summary>
        private void RestoreFilterCheckboxes()
        {
            this.CitiesCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForCities);
            this.CompetitionsCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForCompetitions);
            this.InjuriesCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForInjuries);
            this.NationsCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForNations);
            this.OfficialsCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForOfficials);
            this.PlayersCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForPlayers);
            this.StadiumsCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForStadiums);
            this.StaffCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForStaff);
            this.TeamsCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForTeams);
            this.WeatherCheckBox.IsChecked = new bool?(AppPaths.bgz.SearchForWeather);
        }

        /// <summary>
        /// Click handler that writes the same ten flags as SaveFilterSettings, in the same order
        /// and under the same non-null rule for each IsChecked.
        /// </summary>
        private void OnSaveFilterClick(object sender, RoutedEventArgs e)
        {
            AppPaths.bgz.SearchForCities = this.CitiesCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForCompetitions = this.CompetitionsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForInjuries = this.InjuriesCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForNations = this.NationsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForOfficials = this.OfficialsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForPlayers = this.PlayersCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForStadiums = this.StadiumsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForStaff = this.StaffCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForTeams = this.TeamsCheckBox.IsChecked.Value;
            AppPaths.bgz.SearchForWeather = this.WeatherCheckBox.IsChecked.Value;
        }

        /// <summary>
        /// ClubButton.Tag holds the forward target; an empty Tag makes the click do nothing.
        /// </summary>
        private void OnForwardClick(object sender, RoutedEventArgs e)
        {
            if (this.ClubButton.Tag != null)
            {
                this.OpenTabFor(this.ClubButton.Tag, true);
            }
        }

        /// <summary>
        /// BackButton.Tag holds the back target and is opened the same way as the forward one.
        /// </summary>
        private void OnBackClick(object sender, RoutedEventArgs e)
        {
            if (this.BackButton.Tag != null)
            {
                this.OpenTabFor(this.BackButton.Tag, true);
            }
        }

        private void LoadImage(int id)
        {
            // Exceptions raised in this block are swallowed. If anything throws, the image is
            // cleared and hidden.
            try
            {
                if (id <= 0)
                {
                    this.FlagImage.Source = null;
                    this.FlagImage.Visibility = Visibility.Hidden;
                }
                else
                {
                    // BitmapImage requires UriSource to be set between BeginInit and EndInit;
                    // setting it after EndInit throws.
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.UriSource = new Uri(string.Concat(new object[]
                    {
                        "file://",
                        this.GetSkinName(),
                        "\\Graphics\\Logo\\350\\",
                        id,
                        ".png"
                    }), UriKind.Absolute);
                    bitmapImage.EndInit();
                    // Source is cleared before the new bitmap is assigned, so the old image is
                    // released from the control first.
                    this.FlagImage.Source = null;
                    this.FlagImage.Source = bitmapImage;
                    bitmapImage = null;
                    this.FlagImage.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {
                this.FlagImage.Source = null;
                this.FlagImage.Visibility = Visibility.Hidden;
            }
        }
    }
}
