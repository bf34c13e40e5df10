/*
 * Shows the editor's modal prompts and error dialogs and supplies small predicates that filter
 * game objects by ID or name. The dialog methods take and return object, which matches the
 * DispatcherOperationCallback shape. Each one builds a PromptWindow or MessageBox and blocks until
 * the user closes it. ShowDonationPrompt stores the user's choice in AppPaths.bgz and saves it,
 * while ShowStatusDialog stops background work and sets GameData.akm to Stopped before it shows
 * anything. Each nested class keeps one captured ID, text, object or exception in a public field,
 * and that field must be set before its single method is passed on as a predicate or callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using FMRTE_Framework.Exceptions;
using System.Windows.Input;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Windows.Threading;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using FMRTE_Component;

namespace Dialogs
{
    sealed partial class MainWindow2012 : Window, IShell
    {
        public delegate void BasicDelegate();

        //----------------------------

        #region Search window related methods


        delegate string DelegateGetSearchString();
        /// <summary>
        /// Generic over the result element type, so a single delegate shape can report a finished
        /// search of any game object list.
        /// </summary>
        delegate void DelegateSearchComplete<T>(List<T> result);

        #endregion

        public delegate void addSearchItemDelegate(ArrayList result, char type);

        #pragma warning disable 0169, 0649

        /// <summary>
        /// Closed by CloseOnOutsideClick; FilterPanel is the element whose captured click decides
        /// whether this popup closes.
        /// </summary>
        internal System.Windows.Controls.Primitives.Popup DonationPopup;
        internal System.Windows.Controls.StackPanel FilterPanel;

        /// <summary>
        /// The state argument is ignored and null is always returned, as a dispatcher callback
        /// needs. The page is opened only on an affirmative close, but the preference is saved on
        /// every showing.
        /// </summary>
        private static object ShowDonationPrompt(object state)
        {
            PromptWindow prompt = new PromptWindow();
            // The message is built from five StringLookup.yo parts with single or double
            // Environment.NewLine breaks between them, and the whole text is passed to euz in one
            // call.
            string message = string.Concat(new string[]
            {
                StringLookup.yo(-2054458842),
                Environment.NewLine,
                StringLookup.yo(-2054459978),
                Environment.NewLine,
                Environment.NewLine,
                StringLookup.yo(-2054460017),
                Environment.NewLine,
                StringLookup.yo(-2054460066),
                Environment.NewLine,
                Environment.NewLine,
                StringLookup.yo(-2054460098)
            });
            prompt.euz(message);
            prompt.evc(StringLookup.yo(-2054460297));
            prompt.Height = 400d;
            prompt.eva(StringLookup.yo(-2054460309));
            prompt.evb(StringLookup.yo(-2054455062));

            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null (window closed without a choice) as a refusal.
            bool? result = prompt.ShowDialog();
            if (result == true)
            {
                // Process.Start on this value hands it to the system's default handler, so no
                // browser is named here.
                System.Diagnostics.Process.Start(StringLookup.yo(-2054454530));
            }

            // The setting is the inverse of prompt.evd(): when evd returns true,
            // ShowDonationMessage becomes false, and the other way round.
            AppPaths.bgz.ShowDonationMessage = !prompt.evd();
            // Save runs right after the assignment so the choice persists even if the application
            // exits before any later save.
            AppPaths.bgz.Save();
            return null;
        }

        /// <summary>
        /// Background work is stopped and the execution mode is set to Stopped before the modal
        /// dialog opens, so both are already in effect while the dialog blocks this thread.
        /// </summary>
        private static object ShowStatusDialog(object state)
        {
            GetInstance().StopBackgroundWork();
            GameData.akm = ExecutionMode.Stopped;

            // evg and evh both receive false here, as in every PromptWindow built in this class
            // apart from the donation prompt.
            PromptWindow prompt = new PromptWindow();
            prompt.euy(StringLookup.yo(-2054461042));
            prompt.euz(StringLookup.yo(-2054461077));
            prompt.Height = 200d;
            prompt.eva(StringLookup.yo(-2054427549));
            prompt.evg(false);
            prompt.evh(false);
            prompt.ShowDialog();
            return null;
        }

        /// <summary>
        /// Builds the same prompt as ShowStatusDialog, with the same strings and height, but leaves
        /// background work and GameData.akm untouched.
        /// </summary>
        private static object ShowNoticeDialog(object state)
        {
            PromptWindow prompt = new PromptWindow();
            prompt.euy(StringLookup.yo(-2054461042));
            prompt.euz(StringLookup.yo(-2054461077));
            prompt.Height = 200d;
            prompt.eva(StringLookup.yo(-2054427549));
            prompt.evg(false);
            prompt.evh(false);
            prompt.ShowDialog();
            return null;
        }

        /// <summary>
        /// Each of these stadium predicates tests one exact ID with equality, so it matches at most
        /// the stadiums that carry that single ID.
        /// </summary>
        private static bool IsStadium23159017(Stadium stadium)
        {
            return stadium.ID == 23159017;
        }

        private static bool IsStadium42019775(Stadium stadium)
        {
            return stadium.ID == 42019775;
        }

        private static bool IsStadium45033838(Stadium stadium)
        {
            return stadium.ID == 45033838;
        }

        private static bool IsStadium758(Stadium stadium)
        {
            return stadium.ID == 758;
        }

        private static bool IsStadium759(Stadium stadium)
        {
            return stadium.ID == 759;
        }

        private static bool IsStadium927(Stadium stadium)
        {
            return stadium.ID == 927;
        }

        private static bool IsStadium600(Stadium stadium)
        {
            return stadium.ID == 600;
        }

        private static bool IsStadium601(Stadium stadium)
        {
            return stadium.ID == 601;
        }

        private static bool IsStadium602(Stadium stadium)
        {
            return stadium.ID == 602;
        }

        /// <summary>
        /// A name that is null is not equal to string.Empty, so a player whose names are null
        /// rather than empty returns false here.
        /// </summary>
        private static bool IsEmptyPlayer(Player player)
        {
            return player.FirstName == string.Empty && player.LastName == string.Empty && player.Nickname == string.Empty;
        }

        /// <summary>
        /// Shows a fixed error box built only from StringLookup.yo values, with the OK button and
        /// the error icon; ShowErrorAlert, ShowErrorWarning and ShowErrorPrompt show the same box.
        /// </summary>
        private static object ShowErrorMessage(object state)
        {
            MessageBox.Show(StringLookup.yo(-2054437741), StringLookup.yo(-2054437868), MessageBoxButton.OK, MessageBoxImage.Error);
            return null;
        }

        private static object ShowErrorAlert(object state)
        {
            MessageBox.Show(StringLookup.yo(-2054437741), StringLookup.yo(-2054437868), MessageBoxButton.OK, MessageBoxImage.Error);
            return null;
        }

        private static object ShowErrorWarning(object state)
        {
            MessageBox.Show(StringLookup.yo(-2054437741), StringLookup.yo(-2054437868), MessageBoxButton.OK, MessageBoxImage.Error);
            return null;
        }

        /// <summary>
        /// Both conditions must hold. While an element holds mouse capture, WPF routes a click
        /// outside it to that element with the element itself as OriginalSource, whereas a click on
        /// one of its children reports the child, so only the outside click closes the popup.
        /// </summary>
        private void CloseOnOutsideClick(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.Captured == FilterPanel && e.OriginalSource == FilterPanel)
            {
                DonationPopup.IsOpen = false;
            }
        }

        private static void OnKeyboardFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// True only when both the kit type is Text and the kit number is HomeKit; away or other
        /// kits, and other types, fail.
        /// </summary>
        private static bool IsHomeTextKit(KitAndColours kit)
        {
            return kit.KitType == KitTypes.Text && kit.KitNumber == KitNumber.HomeKit;
        }

        /// <summary>
        /// Like IsHomeTextKit, but requires the Shirt kit type with the HomeKit number.
        /// </summary>
        private static bool IsHomeShirtKit(KitAndColours kit)
        {
            return kit.KitType == KitTypes.Shirt && kit.KitNumber == KitNumber.HomeKit;
        }

        private static bool IsHomeTextKitOther(KitAndColours kit)
        {
            return kit.KitType == KitTypes.Text && kit.KitNumber == KitNumber.HomeKit;
        }

        private static bool IsHomeTextKitThird(KitAndColours kit)
        {
            return kit.KitType == KitTypes.Text && kit.KitNumber == KitNumber.HomeKit;
        }

        private static bool IsHomeShirtKitOther(KitAndColours kit)
        {
            return kit.KitType == KitTypes.Shirt && kit.KitNumber == KitNumber.HomeKit;
        }

        private static object ShowErrorPrompt(object state)
        {
            MessageBox.Show(StringLookup.yo(-2054437741), StringLookup.yo(-2054437868), MessageBoxButton.OK, MessageBoxImage.Error);
            return null;
        }

        /// <summary>
        /// Error must be assigned before ShowExceptionMessage runs, because its Message becomes the
        /// dialog body.
        /// </summary>
        private sealed class ErrorMessageHandler
        {
            public Exception Error;

            public object ShowExceptionMessage(object state)
            {
                MessageBox.Show(Error.Message, StringLookup.yo(-2054436006), MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        /// <summary>
        /// Holds one player so that MatchesTransferPlayer can serve as a
        /// Predicate&lt;TransferInfo&gt; over transfer entries.
        /// </summary>
        private sealed class PlayerState
        {
            public Player player;

            /// <summary>
            /// Compares IDs rather than references, so a TransferInfo holding a different Player
            /// object with the same ID still matches.
            /// </summary>
            public bool MatchesTransferPlayer(TransferInfo p)
            {
                return p.Player.ID == player.ID;
            }
        }

        private sealed class ClubSearchContext
        {
            public Club club;

            public bool MatchesStaffClub(Staff m)
            {
                // The Contract null check comes first, so staff without a contract never match and
                // their Club is not read.
                return m.Contract != null && m.Contract.Club.ID == club.ID;
            }
        }

        private sealed class ErrorDisplay
        {
            public string errorTitle;
            public string errorMsg;

            /// <summary>
            /// errorMsg is the body and errorTitle the caption; both must be set on the instance
            /// first.
            /// </summary>
            public object ShowError(object state)
            {
                MessageBox.Show(errorMsg, errorTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
        }

        /// <summary>
        /// Carries the exception across to HandleException, which picks one of four prompt layouts
        /// according to its type.
        /// </summary>
        private sealed class ExceptionDisplay
        {
            public Exception exp;

            public object HandleException(object state)
            {
                PromptWindow prompt;

                // The branches are checked in order, so an exception that is both an
                // FMRTE_Exception and a ReportableException takes this first branch. The two is
                // tests also match subclasses.
                if (exp is FMRTE_Exception)
                {
                    FMRTE_Exception fmrteException = (FMRTE_Exception)exp;

                    prompt = new PromptWindow();
                    // For this type the title comes from the exception's own ExceptionType value
                    // and the body from its Message, and the prompt is taller (420) than in the
                    // other branches (320).
                    prompt.euy(fmrteException.ExceptionType.ToString());
                    prompt.euz(fmrteException.Message);
                    prompt.Height = 420d;
                    prompt.eva(StringLookup.yo(-2054427549));
                    prompt.evg(false);
                    prompt.evh(false);
                    prompt.ShowDialog();
                }
                else if (exp is ReportableException)
                {
                    // The ReportableException branch builds its body from the value of bgv()
                    // wrapped between two lookup strings, followed by three more paragraphs
                    // separated by blank lines.
                    prompt = new PromptWindow();
                    prompt.euy(StringLookup.yo(-2054446493));
                    prompt.euz(StringLookup.yo(-2054446526) + ((ReportableException)exp).bgv() + StringLookup.yo(-2054446556)
                        + Environment.NewLine + Environment.NewLine + StringLookup.yo(-2054446585)
                        + Environment.NewLine + Environment.NewLine + StringLookup.yo(-2054447715)
                        + Environment.NewLine + Environment.NewLine + StringLookup.yo(-2054447886));
                    prompt.Height = 320d;
                    prompt.eva(StringLookup.yo(-2054427549));
                    prompt.evg(false);
                    prompt.evh(false);
                    prompt.ShowDialog();
                }
                else if (exp.GetType() == typeof(UnauthorizedAccessException))
                {
                    // This branch uses an exact GetType comparison, so a subclass of
                    // UnauthorizedAccessException falls through to the general branch below.
                    prompt = new PromptWindow();
                    prompt.euy(StringLookup.yo(-2054436006));
                    prompt.euz(StringLookup.yo(-2054442360));
                    prompt.Height = 320d;
                    prompt.eva(StringLookup.yo(-2054427549));
                    prompt.evg(false);
                    prompt.evh(false);
                    prompt.ShowDialog();
                }
                else
                {
                    prompt = new PromptWindow();
                    prompt.euy(StringLookup.yo(-2054436006));
                    // Any other exception shows a fixed lookup prefix followed by its Message.
                    prompt.euz(StringLookup.yo(-2054448055) + exp.Message);
                    prompt.Height = 320d;
                    prompt.eva(StringLookup.yo(-2054427549));
                    prompt.evg(false);
                    prompt.evh(false);
                    prompt.ShowDialog();
                }

                return null;
            }
        }

        /// <summary>
        /// Each ID filter keeps the value in id and matches by plain equality, so its method fits
        /// Predicate&lt;T&gt; for use with List.Find or FindAll.
        /// </summary>
        private sealed class PlayerIdFilter
        {
            public int id;

            public bool MatchesPlayerId(Player p)
            {
                return p.ID == id;
            }
        }

        private sealed class PlayerNameFilter
        {
            public string txt;

            public bool MatchesPlayerName(Player p)
            {
                // The player's AllNames string is tested as a whole, so the text can match any
                // part IsPatternMatch accepts within it.
                return MainWindow2012.IsPatternMatch(p.AllNames, txt);
            }
        }

        private sealed class ClubIdFilter
        {
            public int id;

            public bool MatchesClubId(Club p)
            {
                return p.ID == id;
            }
        }

        private sealed class ClubNameFilter
        {
            public string txt;

            public bool MatchesClubName(Club p)
            {
                // Name and ShortName are joined with the separator from
                // StringLookup.yo(-2054424410), so one IsPatternMatch call tests both names.
                return MainWindow2012.IsPatternMatch(p.Name + StringLookup.yo(-2054424410) + p.ShortName, txt);
            }
        }

        private sealed class CompetitionIdFilter
        {
            public int id;

            public bool MatchesLeagueId(League p)
            {
                return p.ID == id;
            }
        }

        private sealed class CompetitionTextFilter
        {
            public string txt;

            public bool MatchesLeagueName(League c)
            {
                return MainWindow2012.IsPatternMatch(c.Name, txt);
            }
        }

        private sealed class InjuryIdFilter
        {
            public int id;

            public bool MatchesInjuryId(Injury p)
            {
                return p.ID == id;
            }
        }

        private sealed class InjuryNameFilter
        {
            public string txt;

            public bool MatchesInjuryName(Injury c)
            {
                return MainWindow2012.IsPatternMatch(c.Name, txt);
            }
        }

        private sealed class StadiumIdFilter
        {
            public int id;

            public bool MatchesStadiumId(Stadium p)
            {
                return p.ID == id;
            }
        }

        private sealed class StadiumNameFilter
        {
            public string txt;

            public bool MatchesStadiumName(Stadium c)
            {
                return MainWindow2012.IsPatternMatch(c.Name, txt);
            }
        }

        private sealed class AgentIdFilter
        {
            public int id;

            public bool MatchesAgentId(Agent p)
            {
                return p.ID == id;
            }
        }

        private sealed class AgentNameFilter
        {
            public string txt;

            public bool MatchesAgentName(Agent c)
            {
                return MainWindow2012.IsPatternMatch(c.AllNames, txt);
            }
        }

        private sealed class OfficialIdFilter
        {
            public int id;

            public bool MatchesOfficialId(Official p)
            {
                return p.ID == id;
            }
        }

        private sealed class OfficialNameFilter
        {
            public string txt;

            public bool MatchesOfficialName(Official c)
            {
                // Officials are matched on DisplayedName, unlike the agent and player filters,
                // which use AllNames.
                return MainWindow2012.IsPatternMatch(c.DisplayedName, txt);
            }
        }

        private sealed class WeatherIdFilter
        {
            public int id;

            public bool MatchesWeatherId(Weather p)
            {
                return p.ID == id;
            }
        }

        private sealed class WeatherNameFilter
        {
            public string txt;

            public bool MatchesWeatherName(Weather c)
            {
                return MainWindow2012.IsPatternMatch(c.Name, txt);
            }
        }

        private sealed class NationIdFilter
        {
            public int id;

            public bool MatchesNationId(Nation p)
            {
                return p.ID == id;
            }
        }

        private sealed class NationNameFilter
        {
            public string txt;

            public bool MatchesNationName(Nation c)
            {
                return MainWindow2012.IsPatternMatch(c.Name, txt);
            }
        }

        private sealed class CityIdFilter
        {
            public int id;

            public bool MatchesCityId(City p)
            {
                return p.ID == id;
            }
        }

        private sealed class CityNameFilter
        {
            public string txt;

            public bool MatchesCityName(City c)
            {
                return MainWindow2012.IsPatternMatch(c.Name, txt);
            }
        }

        private sealed class StaffIdFilter
        {
            public int id;

            public bool MatchesStaffId(Staff p)
            {
                return p.ID == id;
            }
        }

        private sealed class StaffNameFilter
        {
            public string txt;

            public bool MatchesStaffName(Staff p)
            {
                // First name, last name and nickname are joined with the same separator the club
                // and award filters use; a null part is treated as empty by string.Concat.
                string allNames = string.Concat(new string[]
                {
                    p.FirstName,
                    StringLookup.yo(-2054424410),
                    p.LastName,
                    StringLookup.yo(-2054424410),
                    p.Nickname
                });
                return MainWindow2012.IsPatternMatch(allNames, txt);
            }
        }

        private sealed class AwardIdFilter
        {
            public int id;

            public bool MatchesAwardId(Award p)
            {
                return p.ID == id;
            }
        }

        private sealed class AwardNameFilter
        {
            public string txt;

            public bool MatchesAwardName(Award p)
            {
                // Like the club filter, Name and ShortName are joined so the text is tested
                // against both in one call.
                return MainWindow2012.IsPatternMatch(p.Name + StringLookup.yo(-2054424410) + p.ShortName, txt);
            }
        }

        private sealed class MediaSourceIdFilter
        {
            public int id;

            public bool MatchesMediaSourceId(MediaSource p)
            {
                return p.ID == id;
            }
        }

        private sealed class MediaSourceNameFilter
        {
            public string txt;

            public bool MatchesMediaSourceName(MediaSource p)
            {
                // The URL is appended after the name, so the text can match a media source's URL
                // as well as its name.
                return MainWindow2012.IsPatternMatch(p.Name + StringLookup.yo(-2054424410) + p.URL, txt);
            }
        }
    }
}
