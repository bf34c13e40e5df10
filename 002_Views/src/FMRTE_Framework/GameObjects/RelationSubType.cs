namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Thirty-five subtypes are numbered 0 to 34 without gaps; shared names do not keep
    /// RelationType's numbers, as LikesPerson is 0 here but 1 there and RivalClub is 4 against 5.
    /// </summary>
    public enum RelationSubType
    {
        LikesPerson = 0,
        DeslikesPerson = 1,
        LikesClub = 2,
        DeslikesClub = 3,
        RivalClub = 4,
        FormedAtCountry_0_21 = 5,
        FormedAtCountry_15_21 = 6,
        OtherNationality = 7,
        FormedAtClub_0_21 = 8,
        FormedAtClub_15_21 = 9,
        LeagueRegistration = 10,
        UEFARegistration = 11,
        SquadRegistration = 12,
        /// <summary>
        /// Unknown sits at 13 in mid-list, not at zero or the end, so zero is LikesPerson, the
        /// default.
        /// </summary>
        Unknown = 13,
        GamesPlayed = 14,
        PlayedUEFAGame = 15,
        LibertadoresRegistration = 16,
        ClubWorldChampionshipRegistration = 17,
        InternationalWithdrawal = 18,
        RetiredFromInternationalFootball = 19,
        Nothing = 20,
        WonderKid = 21,
        BestePlayer = 22,
        /// <summary>
        /// Values 23 to 27 echo PlayerRegistrationType's FirstTeam to WaitingList, which are 17 to
        /// 21 there, so a cast between the two gives a different member.
        /// </summary>
        Currently_Registered_First_Team = 23,
        Currently_Registered_Reserve_Team = 24,
        Currently_Registered_Under_18 = 25,
        Currently_Registered_Loaned_Out = 26,
        Waiting_List = 27,
        First_Team = 28,
        Reserve_Team = 29,
        Under_18_Team = 30,
        National_Team = 31,
        National_U21_Team = 32,
        National_U_20_Team = 33,
        At = 34
    }
}
