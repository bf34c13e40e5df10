using System;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects;

/// <summary>
/// Stores data on what countries a player has lived in
/// </summary>
internal sealed class LivedInCountry : BaseObject
{
    /// <summary>
    /// Team resolved when the object is created
    /// </summary>
    private Team _cachedTeam = null;

    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="address">Address</param>
    public LivedInCountry(uint address) : base(address)
    {
        // The cache is still null here, so this resolves through TeamAddress once; later reads of
        // Team reuse it and do not see later memory changes.
        _cachedTeam = Team;
    }

    /// <summary>
    /// Address of the team which the player lived in
    /// </summary>
    public uint TeamAddress
    {
        get
        {
            uint teamId = Memory.ReadUInt32(new IntPtr(Address));
            Team team = new Team(teamId);

            // The stored value is either the team's address or an ID that has to be looked up.
            if (team.IsValid()) return teamId;

            // An ID that matches a standard team resolves to that team's address; otherwise the ID
            // is tried as a nation ID.
            team = ObjectManager.Teams.Find(_ => _.ID == teamId);
            if (team != null)
            {
                return team.Address;
            }
            Nation nation = ObjectManager.Countries.Find(_ => _.ID == teamId);
            // The length check keeps the slot index inside the nation's team array.
            if (nation != null && nation.Teams.Length > AvailableCountrySlotFromLists)
                return nation.Teams[AvailableCountrySlotFromLists].Address;
            return (uint)AvailableAddress;
        }
    }

    /// <summary>
    /// Team which the player lived in
    /// </summary>
    public Team Team
    {
        get
        {
            if (_cachedTeam != null) return _cachedTeam;
            return new Team(TeamAddress);
        }
    }

    /// <summary>
    /// Number of days the player has lived in the country
    /// </summary>
    public short DaysPassed
    {
        get => Memory.ReadInt16(new IntPtr(Address + (uint)AvailableCountryDayDiff));
        set => Memory.WriteInt16(value, new IntPtr(Address + (uint)AvailableCountryDayDiff));
    }

    /// <summary>
    /// Days lived in the country, under the name the player's days in country use.
    /// </summary>
    public short TimeLivedInPlayerCountry
    {
        get => DaysPassed;
        set => DaysPassed = value;
    }

    /// <summary>
    /// Where a lived-in entry keeps its days, which team of a nation stands for the nation, and
    /// the team address used when an entry names neither (README, "Tables without values").
    /// </summary>
    private const int AvailableCountryDayDiff = 0;
    private const int AvailableCountrySlotFromLists = 0;
    private const int AvailableAddress = 0;

    public override string ToString()
    {
        Team team = new Team(TeamAddress);
        string count = @"{0} days at ";
        uint teamAddress = TeamAddress;
        return string.Format(count + teamAddress.ToString(@"X8"), team.ToString() + @", " + DaysPassed);
    }
}
