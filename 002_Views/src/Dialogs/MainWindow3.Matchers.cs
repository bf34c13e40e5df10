/*
 * Holds small helper classes nested in the main window that each capture one value (an ID, a
 * search text or a game object) and expose a predicate or a callback over it. The ID filters
 * compare a game object's ID with the captured number. The name filters pass the object's
 * SearchableNames and the captured text to MatchesPattern, and the handler classes show a modal
 * message or dialog. Every predicate and callback reads its captured field at call time, so the
 * field must be set before the method runs. The callbacks take an object and return null, the
 * shape of a dispatcher operation callback.
 */
using FMRTE_Framework.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace Dialogs
{
    internal sealed partial class MainWindow3 : Window, IBadgeHost, ILocalizable, IComponentConnector
    {
        private sealed partial class ExceptionDisplayHandler
        {
            /// <summary>
            /// Picks one of four dialogs by the runtime type of CapturedError, tested in order: the
            /// framework exception type or any subclass of it, then DetailedException, then exactly
            /// UnauthorizedAccessException, then anything else. An error passing more than one test
            /// takes the first branch it passes. If CapturedError is null, the two is tests fail
            /// and the GetType call in the third test throws. Each dialog is modal, so the method
            /// returns only after the user closes it, and the result is always null.
            /// </summary>
            public object ShowError(object obj)
            {
                bool exceptionImportant;
                if (CapturedError is FMRTE_Exception) exceptionImportant = true;
                else exceptionImportant = false;

                if (exceptionImportant)
                {
                    // The cast cannot fail because the is test above passed; the dialog uses the
                    // exception's type as its heading and its Message as body text.
                    FMRTE_Exception ex = (FMRTE_Exception)CapturedError;
                    OptionDialog ddlg = new OptionDialog();

                    ddlg.SetMessage(ex.ExceptionType.ToString());
                    ddlg.SetInputText(ex.Message);
                    // This branch uses a height of 420, while the other three branches use 320.
                    ddlg.Height = 420;
                    ddlg.SetConfirmText(ResourceStrings.dod(251882119));
                    // Hiding the dismiss and option controls leaves the confirm button as the only
                    // action; every branch repeats these same steps before ShowDialog.
                    ddlg.SetDismissVisible(false);
                    ddlg.SetOptionVisible(false);
                    ddlg.ShowDialog();
                    ddlg = null;
                }
                else if (CapturedError is DetailedException)
                {
                    OptionDialog ddlg = new OptionDialog();

                    ddlg.SetMessage(ResourceStrings.dod(251857724));
                    // The body is resource text, then the value czk returns, then more resource
                    // text, followed by fixed further-information lines separated by blank lines.
                    ddlg.SetInputText(ResourceStrings.dod(251857691) +
                                      ((DetailedException)CapturedError).czk() + ResourceStrings.dod(251857909) + Environment.NewLine + Environment.NewLine +
                                      "More Infos:" + Environment.NewLine + Environment.NewLine +
                                      "http://www.private-site.example/Warum_das_Cygwin_1_2_erforderlich_11_02_2008_2.htm" + Environment.NewLine + Environment.NewLine +
                                      "http://www.private-site.example/Warum_das_Cygwin_1.htm");
                    ddlg.Height = 320;
                    ddlg.SetConfirmText(ResourceStrings.dod(251882119));
                    ddlg.SetDismissVisible(false);
                    ddlg.SetOptionVisible(false);
                    ddlg.ShowDialog();
                    ddlg = null;
                }
                else if (CapturedError.GetType() == typeof(UnauthorizedAccessException))
                {
                    // This branch is reached through an exact type comparison, so a subclass of
                    // UnauthorizedAccessException skips it and lands in the generic branch.
                    OptionDialog ddlg = new OptionDialog();

                    ddlg.SetMessage(ResourceStrings.dod(251875211));
                    ddlg.SetInputText(ResourceStrings.dod(251863363));
                    ddlg.Height = 320;
                    ddlg.SetConfirmText(ResourceStrings.dod(251882119));
                    ddlg.SetDismissVisible(false);
                    ddlg.SetOptionVisible(false);
                    ddlg.ShowDialog();
                    ddlg = null;
                }
                else
                {
                    OptionDialog ddlg = new OptionDialog();

                    ddlg.SetMessage(ResourceStrings.dod(251875211));
                    // The generic branch appends the exception's own Message to a resource prefix,
                    // so any other exception still shows its text.
                    ddlg.SetInputText(ResourceStrings.dod(251857378) +
                                      CapturedError.Message);
                    ddlg.Height = 320;
                    ddlg.SetConfirmText(ResourceStrings.dod(251882119));
                    ddlg.SetDismissVisible(false);
                    ddlg.SetOptionVisible(false);
                    ddlg.ShowDialog();
                    ddlg = null;
                }

                return null;
            }
        }

        private sealed class WeatherNameFilter
        {
            public string SearchText;

            /// <summary>
            /// Hands matching to MatchesPattern with the weather's SearchableNames and the captured
            /// text; a null SearchText is passed on unchanged.
            /// </summary>
            public bool MatchesWeatherName(FMRTE_Framework.GameObjects.Weather e)
            {
                return MatchesPattern(e.SearchableNames, SearchText);
            }
        }

        private sealed class StaffIdFilter
        {
            public int StaffId;

            /// <summary>
            /// True only for staff whose ID equals StaffId; a StaffId that was never set stays 0
            /// and matches only an ID of 0.
            /// </summary>
            public bool IsStaffMatch(FMRTE_Framework.GameObjects.Staff e)
            {
                return e.ID == StaffId;
            }
        }

        private sealed class NationFavoriteClick
        {
            public int NationId;

            /// <summary>
            /// Matches a nation by ID equality, the same test NationIdFilter makes with its own
            /// field.
            /// </summary>
            public bool IsNationMatch(FMRTE_Framework.GameObjects.Nation e)
            {
                return e.ID == NationId;
            }
        }

        private sealed class ClubIdFilter
        {
            public int ClubId;

            public bool IsClubMatch(FMRTE_Framework.GameObjects.Club e)
            {
                return e.ID == ClubId;
            }
        }

        private sealed class LeagueIdFilter
        {
            public int LeagueId;

            public bool IsLeagueMatch(FMRTE_Framework.GameObjects.League e)
            {
                return e.ID == LeagueId;
            }
        }

        private sealed class ErrorMessageHandler
        {
            public Exception ErrorToShow;

            public object ShowMessage(object obj)
            {
                // Shows ErrorToShow.Message in a modal OK box with the hand icon and a
                // resource-string title, then returns null; ErrorToShow is dereferenced here, so
                // it must be set first.
                MessageBox.Show(ErrorToShow.Message, ResourceStrings.dod(251875211), MessageBoxButton.OK, MessageBoxImage.Hand);
                return null;
            }
        }

        private sealed class StaffFavoriteClick
        {
            public int StaffIdToFind;

            public bool IsStaffWithId(FMRTE_Framework.GameObjects.Staff e)
            {
                return e.ID == StaffIdToFind;
            }

            /// <summary>
            /// Returns the same result as IsStaffWithId for every staff member, so either method
            /// works as the predicate.
            /// </summary>
            public bool IsStaffWithIdCopy(FMRTE_Framework.GameObjects.Staff e)
            {
                return e.ID == StaffIdToFind;
            }
        }

        private sealed class InjuryNameFilter
        {
            public string InjurySearchText;

            public bool MatchesInjuryName(FMRTE_Framework.GameObjects.Injury e)
            {
                return MatchesPattern(e.SearchableNames, InjurySearchText);
            }
        }

        private sealed class WeatherIdFilter
        {
            public int WeatherId;

            public bool IsWeatherMatch(FMRTE_Framework.GameObjects.Weather e)
            {
                return e.ID == WeatherId;
            }
        }

        private sealed class CityIdFilter
        {
            public int CityId;

            public bool IsCityMatch(FMRTE_Framework.GameObjects.City e)
            {
                return e.ID == CityId;
            }
        }

        private sealed class StaffNameFilter
        {
            public string StaffSearchText;

            public bool MatchesStaffName(FMRTE_Framework.GameObjects.Staff e)
            {
                return MatchesPattern(e.SearchableNames, StaffSearchText);
            }
        }

        private sealed class ClubFavoriteClick
        {
            public int ClubLookupId;

            public bool IsClubLookupMatch(FMRTE_Framework.GameObjects.Club e)
            {
                return e.ID == ClubLookupId;
            }
        }

        private sealed class MediaSourceNameFilter
        {
            public string MediaSearchText;

            public bool MatchesMediaSource(FMRTE_Framework.GameObjects.MediaSource e)
            {
                // Joins SearchableNames and URL with a space, so MatchesPattern checks the
                // captured text against names and URL together in a single call.
                return MatchesPattern(e.SearchableNames + " " + e.URL, MediaSearchText);
            }
        }

        private sealed class AgentNameFilter
        {
            public string AgentSearchText;

            public bool MatchesAgentName(FMRTE_Framework.GameObjects.Agent e)
            {
                return MatchesPattern(e.SearchableNames, AgentSearchText);
            }
        }

        private sealed class PlayerNameFilter
        {
            public string PlayerSearchText;

            public bool MatchesPlayerName(FMRTE_Framework.GameObjects.Player e)
            {
                return MatchesPattern(e.SearchableNames, PlayerSearchText);
            }
        }

        private sealed class LeagueNameFilter
        {
            public string LeagueSearchText;

            public bool MatchesLeagueName(FMRTE_Framework.GameObjects.League e)
            {
                return MatchesPattern(e.SearchableNames, LeagueSearchText);
            }
        }

        private sealed class PlayerIdFilter
        {
            public int PlayerId;

            public bool IsPlayerMatch(FMRTE_Framework.GameObjects.Player e)
            {
                return e.ID == PlayerId;
            }
        }

        private sealed class NationIdFilter
        {
            public int NationLookupId;

            public bool IsNationLookupMatch(FMRTE_Framework.GameObjects.Nation e)
            {
                return e.ID == NationLookupId;
            }
        }

        private sealed class ProfileState
        {
            public FMRTE_Framework.GameObjects.Player TransferPlayer;

            public bool MatchesTransferPlayer(FMRTE_Framework.GameObjects.TransferInfo e)
            {
                // Compares by ID rather than by reference, so a TransferInfo holding a different
                // Player object for the same player still matches; both e.Player and
                // TransferPlayer are dereferenced and must be non-null.
                return e.Player.ID == TransferPlayer.ID;
            }
        }

        private sealed class StadiumNameFilter
        {
            public string StadiumSearchText;

            public bool MatchesStadiumName(FMRTE_Framework.GameObjects.Stadium e)
            {
                return MatchesPattern(e.SearchableNames, StadiumSearchText);
            }
        }

        private sealed class AgentIdFilter
        {
            public int AgentId;

            public bool IsAgentMatch(FMRTE_Framework.GameObjects.Agent e)
            {
                return e.ID == AgentId;
            }
        }

        private sealed class ClubNameFilter
        {
            public string ClubSearchText;

            public bool MatchesClubName(FMRTE_Framework.GameObjects.Club e)
            {
                return MatchesPattern(e.SearchableNames, ClubSearchText);
            }
        }

        private sealed class MediaSourceIdFilter
        {
            public int MediaSourceId;

            public bool IsMediaSourceMatch(FMRTE_Framework.GameObjects.MediaSource e)
            {
                return e.ID == MediaSourceId;
            }
        }

        private sealed class CityNameFilter
        {
            public string CitySearchText;

            public bool MatchesCityName(FMRTE_Framework.GameObjects.City e)
            {
                return MatchesPattern(e.SearchableNames, CitySearchText);
            }
        }

        private sealed class StadiumIdFilter
        {
            public int StadiumId;

            public bool IsStadiumMatch(FMRTE_Framework.GameObjects.Stadium e)
            {
                return e.ID == StadiumId;
            }
        }

        private sealed class DialogMessageHandler
        {
            public string DialogTitle;
            public string DialogMessage;

            public object ShowDialogMessage(object obj)
            {
                // Shows the same modal hand-icon box as ErrorMessageHandler, but with a
                // caller-supplied title and message instead of an exception.
                System.Windows.MessageBox.Show(DialogMessage, DialogTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return null;
            }
        }

        private sealed class ClubContractFilter
        {
            public FMRTE_Framework.GameObjects.Club ContractClub;

            public bool HasClubContract(FMRTE_Framework.GameObjects.Staff e)
            {
                // The null check comes first and && short-circuits, so staff without a contract
                // return false instead of throwing; clubs are compared by ID, not by reference.
                return (e.Contract != null && e.Contract.Club.ID == ContractClub.ID);
            }
        }

        private sealed class OfficialIdFilter
        {
            public int OfficialId;

            public bool IsOfficialMatch(FMRTE_Framework.GameObjects.Official e)
            {
                return e.ID == OfficialId;
            }
        }

        private sealed class InjuryIdFilter
        {
            public int InjuryId;

            public bool IsInjuryMatch(FMRTE_Framework.GameObjects.Injury e)
            {
                return e.ID == InjuryId;
            }
        }

        private sealed class PlayerFavoriteClick
        {
            public int PlayerLookupId;

            public bool IsPlayerLookupMatch(FMRTE_Framework.GameObjects.Player e)
            {
                return e.ID == PlayerLookupId;
            }
        }

        private sealed class OfficialNameFilter
        {
            public string OfficialSearchText;

            public bool MatchesOfficialName(FMRTE_Framework.GameObjects.Official e)
            {
                return MatchesPattern(e.SearchableNames, OfficialSearchText);
            }
        }

        private sealed class NationNameFilter
        {
            public string NationSearchText;

            public bool MatchesNationName(FMRTE_Framework.GameObjects.Nation e)
            {
                return MatchesPattern(e.SearchableNames, NationSearchText);
            }
        }

        /// <summary>
        /// A callback that receives a whole typed list in one call.
        /// </summary>
        private delegate void ListCallback<T>(List<T> items);

        private delegate String TextProvider();

        public delegate void NotifyHandler();

        /// <summary>
        /// A handler that receives an untyped ArrayList together with a separator character.
        /// </summary>
        public delegate void CharListHandler(ArrayList items, char separator);
    }
}
