/*
 * Lists the kinds of item a search can target, from names to places.
 */
namespace Norvatec.Windows.Enums
{
  /// <summary>
  /// Values are numbered implicitly from zero, in declaration order.
  /// </summary>
  public enum SearchItemType
  {
    ClubsNames,
    PlayerFirstName,
    PlayerSecondName,
    PlayerCommonName,
    Players,
    Persons,
    PlayersNames,
    Clubs,
    Teams,
    AllTeams,
    Cities,
    Nations,
    Continents,
    Competition,
    Injuries,
    Weather,
    LocalRegion,
    Language,
    Stadiums,
    Staff,
    StadiumsRoofs,
    AwardTournamentsOnly,
  }
}
