using System;
using System.Collections.Generic;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing;
using Fmrte.Mvvm.ViewModels.Competitions;
using Fmrte.Mvvm.ViewModels.Gamers;
using Fmrte.Mvvm.ViewModels.Players;
using Fmrte.Mvvm.ViewModels.Stadiums;
using Fmrte.Mvvm.ViewModels.StaffMembers;

namespace Views;

// The short helper names the tab builders call: each does the one thing its callers and their
// comments say. The tab's title is the object's own name; an inner page's context is the part of
// the page view model that page edits.

internal static class TabBuilderSource01 { internal static ITabBuilder p() => new PlayerStaffTabProvider(); }
internal static class TabBuilderSource02 { internal static ITabBuilder p() => new PlayerTabBuilder(); }
internal static class TabBuilderSource03 { internal static ITabBuilder p() => new GamerTabHandler(); }
internal static class TabBuilderSource04 { internal static ITabBuilder p() => new StaffTabBuilder(); }
internal static class TabBuilderSource05 { internal static ITabBuilder p() => new AgentTabRule(); }
internal static class TabBuilderSource06 { internal static ITabBuilder p() => new OfficialTabProvider(); }
internal static class TabBuilderSource07 { internal static ITabBuilder p() => new NationTabProvider(); }
internal static class TabBuilderSource08 { internal static ITabBuilder p() => new ClubTabRule(); }
internal static class TabBuilderSource09 { internal static ITabBuilder p() => new LeagueTabHandler(); }
internal static class TabBuilderSource10 { internal static ITabBuilder p() => new StadiumTabBuilder(); }
internal static class TabBuilderSource11 { internal static ITabBuilder p() => new CityTabRule(); }
internal static class TabBuilderSource12 { internal static ITabBuilder p() => new LocalRegionTabHandler(); }
internal static class TabBuilderSource13 { internal static ITabBuilder p() => new MediaSourceTabHandler(); }
internal static class TabBuilderSource14 { internal static ITabBuilder p() => new InjuryTabHandler(); }
internal static class TabBuilderSource15 { internal static ITabBuilder p() => new WeatherTabBuilder(); }

internal static class TabControlFactory { internal static TabControl p() => new TabControl(); }
internal static class TabItemFactory { internal static TabItem p() => new TabItem(); }
internal static class ItemsAccessor { internal static ItemCollection p(ItemsControl control) => control.Items; }
internal static class ItemAdder { internal static void p(ItemCollection items, object item) => items.Add(item); }
internal static class TypeHandleResolver { internal static Type p(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle); }

internal static class TabControlDockSetter
{
    internal static void p(TabControl tabControl, Dock dock) => tabControl.TabStripPlacement = dock;

    internal static void Invoke(TabControl tabControl, Dock dock) => p(tabControl, dock);
}

internal static class HeaderTextResolver { internal static string Invoke(string key, string fallback, bool useFallback) => PromptService.p(key, fallback, useFallback); }
internal static class HeaderTextFormatter { internal static string Invoke(string key, string fallback, bool useFallback) => PromptService.p(key, fallback, useFallback); }

internal static class SelfHolder558
{
    internal static string p(string key, string fallback) => PromptService.p(key, fallback, true);

    internal static string Invoke(string key, string fallback) => p(key, fallback);
}

internal static class SelfHolder531 { internal static string p(string prefix, string name, string suffix) => prefix + name + suffix; }

internal static class TabTitleResolver
{
    internal static string p(Person person) => person?.DisplayedName;

    internal static string Invoke(Person person) => p(person);
}

internal static class LicenseProvider { internal static LicenseManager Invoke() => LicenseManager.Current; }
internal static class LicenseStateProvider { internal static LicenseManager Invoke() => LicenseManager.Current; }
internal static class FeatureChecker { internal static bool Invoke(LicenseManager licence, LicenseFeature feature) => licence.IsLicensed(feature); }
internal static class LicenseFeatureCheck { internal static bool Invoke(LicenseManager licence, LicenseFeature feature) => licence.IsLicensed(feature); }

// Player tabs.
internal static class PlayerPageModelFactory2 { internal static object Invoke(PlayerPageViewModel page) => page.Overview; }
internal static class PlayerStatsModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Statistics; }
internal static class PlayerLookup { internal static bool Invoke(PlayerPageViewModel page) => page.HasMedia; }
internal static class PlayerMediaModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Media; }
internal static class PlayerSummaryModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Summary; }
internal static class PlayerHasContractChecker { internal static bool Invoke(PlayerPageViewModel page) => page.HasContract; }
internal static class PlayerNotesModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Contract; }
internal static class PlayerInjuryModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Injuries; }
internal static class PlayerFlagChecker2 { internal static bool Invoke(PlayerPageViewModel page) => page.HasNotes; }
internal static class PlayerNotesTabModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Notes; }
internal static class PlayerFlagChecker3 { internal static bool Invoke(PlayerPageViewModel page) => page.HasLoan; }
internal static class PlayerThirdPageModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Loan; }
internal static class PlayerAwardsModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Awards; }
internal static class PlayerTransferModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Transfers; }
internal static class PlayerSkillModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Skills; }
internal static class PlayerFlagChecker { internal static bool Invoke(PlayerPageViewModel page) => page.HasForm; }
internal static class PlayerFormModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Form; }
internal static class PlayerTraitModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Traits; }
internal static class PlayerCareerModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Career; }
internal static class PlayerCareerModelFactory2 { internal static object Invoke(PlayerPageViewModel page) => page.History; }
internal static class PlayerRecordModelFactory { internal static object Invoke(PlayerPageViewModel page) => page.Records; }
internal static class ChartPageFactory { internal static ChartPage Invoke() => new ChartPage(); }

// Staff tabs.
internal static class StaffPageViewModelFactory { internal static StaffPageViewModel p(Staff staff) => new StaffPageViewModel(staff); }
internal static class StaffPageModelFactory2 { internal static object p(StaffPageViewModel page) => page.Details; }
internal static class StaffInfoModelFactory { internal static object p(StaffPageViewModel page) => page.Info; }
internal static class cfx { internal static bool p(StaffPageViewModel page) => page.HasContract; }
internal static class cfy { internal static object p(StaffPageViewModel page) => page.Contract; }
internal static class cid { internal static object p(StaffPageViewModel page) => page.Staff; }
internal static class cfz { internal static object p(StaffPageViewModel page) => page.Staff; }
internal static class cie { internal static object p(StaffPageViewModel page) => page.Staff; }
internal static class cga { internal static object p(StaffPageViewModel page) => page.Staff; }
internal static class cgb { internal static object p(StaffPageViewModel page) => page.Staff; }
internal static class cif { internal static bool p(StaffPageViewModel page) => page.HasContract; }
internal static class cig { internal static object p(StaffPageViewModel page) => page.Contract; }
internal static class cgc { internal static object p(StaffPageViewModel page) => page.Staff; }

// Gamer tabs.
internal static class GamerViewModelFactory { internal static GamerPageViewModel Invoke(Gamer gamer) => new GamerPageViewModel(gamer); }
internal static class GamerConfirmContext { internal static object Invoke(GamerPageViewModel page) => page.Gamer; }
internal static class GamerHotKeyCheck { internal static bool Invoke(GamerPageViewModel page) => page.HasContract; }
internal static class GamerHotKeyContext { internal static object Invoke(GamerPageViewModel page) => page.Gamer?.Contract; }
internal static class GamerLicensedContext { internal static object Invoke(GamerPageViewModel page) => page.Gamer; }
internal static class GamerProfileContext { internal static object Invoke(GamerPageViewModel page) => page.Gamer; }
internal static class GamerDetailContext { internal static object Invoke(GamerPageViewModel page) => page.Gamer; }
internal static class GamerPageThreeContext { internal static object Invoke(GamerPageViewModel page) => page.Gamer; }

// Competition tabs.
internal static class CompetitionViewModelFactory { internal static CompetitionPageViewModel Invoke(League league) => new CompetitionPageViewModel(league); }
internal static class CompetitionMainContext { internal static object Invoke(CompetitionPageViewModel page) => page.League; }
internal static class CompetitionSettingsCheck { internal static bool Invoke(CompetitionPageViewModel page) => page.League != null; }
internal static class CompetitionSettingsContext { internal static object Invoke(CompetitionPageViewModel page) => page.League; }
internal static class CompetitionDetailsCheck { internal static bool Invoke(CompetitionPageViewModel page) => page.League != null; }
internal static class CompetitionDetailsContext { internal static object Invoke(CompetitionPageViewModel page) => page.League; }
internal static class SelfHolder090 { internal static string Invoke(League league) => league?.Name; }

// Stadium tabs.
internal static class StadiumReportModelFactory { internal static object Invoke(StadiumPageViewModel page) => page.Stadium; }
internal static class StadiumFlagChecker { internal static bool Invoke(StadiumPageViewModel page) => page.Stadium != null; }
internal static class StadiumSearchModelFactory { internal static object Invoke(StadiumPageViewModel page) => page.Stadium; }
internal static class StadiumFlagChecker2 { internal static bool Invoke(StadiumPageViewModel page) => page.Stadium != null; }
internal static class StadiumEditorModelFactory { internal static object Invoke(StadiumPageViewModel page) => page.Stadium; }
internal static class StadiumTitleResolver { internal static string Invoke(Stadium stadium) => stadium?.Name; }

// Weather tabs: the seasons in the order the weather lists them.
internal static class SeasonProvider { internal static List<Season> p(Weather weather) => weather.Seasons; }
internal static class SeasonTypeProvider { internal static SeasonType p(Season season) => season.Type; }
internal static class cih { internal static List<Season>.Enumerator p(List<Season> seasons) => seasons.GetEnumerator(); }
internal static class cij { internal static bool p(ref List<Season>.Enumerator enumerator) => enumerator.MoveNext(); }
internal static class cii { internal static Season p(ref List<Season>.Enumerator enumerator) => enumerator.Current; }
internal static class SelfHolder135 { internal static string p(Weather weather) => weather?.Name; }

// Agent, city, region, media source, injury and club tabs.
internal static class AgentCountGetter { internal static int p(Agent agent) => agent.NumberOfClients; }
internal static class AgentProfileGetter { internal static object p(Agent agent) => agent.Clients; }
internal static class AgentHeaderGetter { internal static string p(Agent agent) => agent?.DisplayedName; }
internal static class SelfHolder412 { internal static string p(City city) => city?.Name; }
internal static class SelfHolder133 { internal static string Invoke(LocalRegion region) => region?.Name; }
internal static class SelfHolder266 { internal static string Invoke(MediaSource mediaSource) => mediaSource?.Name; }
internal static class SelfHolder230
{
    internal static string p(Injury injury) => injury?.Name;

    internal static string Invoke(Injury injury) => p(injury);
}

/// <summary>
/// A national side keeps only the basic finances page; any other club with finances gets the
/// detailed set.
/// </summary>
internal static class ClubDetailedFinancesCheck { internal static bool p(Club club) => club.Finances != null && !club.IsNationalTeam(); }
internal static class ClubFinancesCheck { internal static bool p(Club club) => club.Finances != null; }
internal static class ClubFinancesSource { internal static object p(Club club) => club.Finances; }
internal static class ClubSettingsSource { internal static object p(Club club) => club.Finances; }
internal static class ClubReportSource { internal static object p(Club club) => club.Finances; }
internal static class ClubDetailsSource { internal static object p(Club club) => club.Finances; }
internal static class ClubBasicFinancesSource { internal static object p(Club club) => club.Finances; }
