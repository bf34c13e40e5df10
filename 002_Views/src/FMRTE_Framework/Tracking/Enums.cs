/*
 * Declares two enumerations for tracking. ActionTypes separates saving from loading, and
 * TrackingActionsEnum gives each editor tab, window or tool a fixed integer identifier, grouped by
 * region.
 */
namespace FMRTE_Framework.Tracking
{
    /// <summary>
    /// Only two members, with implicit values: Save is 0 and Load is 1. Inserting a member before
    /// Load would shift its number.
    /// </summary>
    public enum ActionTypes
    {
        Save,
        Load
    }

    /// <summary>
    /// Every member has an explicit value, so reordering members or moving them between regions
    /// keeps their numbers. No member has 10 or 33, and wnd_FreezerSettings (50) is declared after
    /// wndSettings (53).
    /// </summary>
    internal enum TrackingActionsEnum
    {
        #region Tabs
        award_information = 1,
        city_information = 2,
        club_affiliations = 3,
        club_finances = 4,
        club_information = 5,
        club_kitsAndColours = 6,
        club_MatchPreparation = 7,
        club_playersClauses = 8,
        club_PossibleSignings = 9,
        club_TacticalAttributes = 11,
        club_TaticsRating = 12,
        stadium_information = 13,
        supporterProfile = 14,
        relations_screen = 15,
        league_information = 16,
        localRegion_information = 17,
        media_source_information = 18,
        nation_information = 19,
        nation_TaxRules = 20,
        nation_TransferPreferences = 21,
        notifications = 22,
        subscribed_events = 23,
        #endregion
        #region Wnd
        agent_Information = 24,
        official_information = 25,
        clone_center = 26,
        future_transfer = 27,
        languages_spoken = 28,
        person_retire = 29,
        player_contract = 30,
        player_information = 31,
        player_injury_info = 32,
        player_nat_team_swap = 34,
        player_positions = 35,
        player_preferedMoves = 36,
        player_progress = 37,
        player_swap = 38,
        playerStaff_StaffAttributes = 39,
        transfer_proposals = 40,
        knowledge_screen = 41,
        #endregion
        #region scouting & staff
        staff_contract = 42,
        staff_information = 43,
        staff_rating = 44,
        staff_swap = 45,
        staff_Tactics_Tendencies = 46,
        #endregion
        #region Scouting
        scout_generalPositions = 47,
        scout_positionalRating = 48,
        #endregion
        #region options
        rating_settings = 49,
        wndClubSettings = 51,
        wndFilterOptions = 52,
        wndSettings = 53,
        wnd_FreezerSettings = 50,
        #endregion
        #region BI Boost
        wonderKidAttributesSettings = 54,
        wonderKidProbabilitiesSettings = 55,
        #endregion
        #region transfer tools
        club_playersList = 56,
        team_StaffList = 57,
        transfer_centre = 58,
        weather_info = 59,
        wnd_currencyManager = 60,
        wnd_massChanges = 61,
        wndActionsManager = 62,
        wndFreezer = 63,
        wnd_search = 64,
        #endregion
        #region New tabs
        /// <summary>
        /// Later additions continue from 65 rather than filling the gaps, so the numbers already in
        /// use stay unchanged.
        /// </summary>
        future_transfer_list = 65,
        currentScreen = 66,
        retire_list = 67,
        #endregion
    }
}
