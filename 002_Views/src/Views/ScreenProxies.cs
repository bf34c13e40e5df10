using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Fmrte.Mvvm;
using Fmrte.Mvvm.ViewModels.Search;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Norvatec.Windows.Enums;
using Norvatec.Windows.Wpf.Windows;

namespace Views;

// The short helper names the editor's windows and pages of this part call: each does the one
// thing its callers and their comments say.

internal static class ErrorLogger2
{
    internal static void p(string message) => Trace.WriteLine(message);

    internal static void Write(string message) => p(message);
}

// The test window: its size and its two commands, each writing a log line.
internal static class CommandFactory { internal static ICommand p(Action execute, bool canExecute) => new RelayCommand(execute, canExecute); }
internal static class ei { internal static Size p(double width, double height) => new Size(width, height); }
internal static class ek { internal static object p(Size size, ICommand first, ICommand second) => new { Size = size, FirstCommand = first, SecondCommand = second }; }

// The schedule view: its markup, and its two flags as its context.
internal static class ScheduleViewInitializer { internal static void p(ScheduleView view) => view.InitializeComponent(); }
internal static class cil { internal static object p(bool firstOption, bool secondOption) => Tuple.Create(firstOption, secondOption); }

// The award page: the award's fields, its nation, continent and competition, and the search for
// another competition.
internal static class SelfHolder075 { internal static Address p(int value) => new Address(value); }
internal static class MainWindowFactory { internal static MainWindow p() => MainWindow.GetInstance(); }
internal static class SelfHolder078 { internal static string p(Award award) => award.Name; }
internal static class SelfHolder079 { internal static string p(Award award) => award.ShortName; }
internal static class SelfHolder080 { internal static int p(Award award) => award.ID; }
internal static class SelfHolder085 { internal static Nation p(Award award) => award.Nation; }
internal static class SelfHolder088 { internal static Continent p(Award award) => award.Continent; }
internal static class SelfHolder089 { internal static League p(Award award) => award.Competition; }
internal static class SelfHolder091 { internal static void p(Award award, Nation nation) => award.Nation = nation; }
internal static class SelfHolder092 { internal static void p(Award award, Continent continent) => award.Continent = continent; }
internal static class SelfHolder094 { internal static bool p(Address picked, Address none) => picked != none; }
internal static class SelfHolder095 { internal static League p(Address address, GameContext context) => new League((uint)address.Value); }
internal static class SelfHolder096 { internal static void p(Award award, League competition) => award.Competition = competition; }
internal static class GameContextNationQuery { internal static IEnumerable<Nation> p(GameContext context) => context.GetNations(); }
internal static class SelfHolder097 { internal static IEnumerable<Continent> p(GameContext context) => ObjectManager.Continents; }
internal static class SelfHolder101 { internal static string p(Nation nation) => nation.Name; }
internal static class SelfHolder102 { internal static string p(Continent continent) => continent.Name; }
internal static class SelfHolder098 { internal static void p(MainWindow window, BaseObject gameObject, bool refreshFilters) => window.ShowObjectDetails(gameObject, refreshFilters); }
internal static class SelfHolder103 { internal static SearchItemsViewModel p(GameContext context, SearchItemType type) => SearchItemsViewModel.Create(context, type); }
internal static class SelfHolder104 { internal static void p(SearchItemsViewModel viewModel, string title) => viewModel.Title = title; }
internal static class SelfHolder105 { internal static void p(SearchItemsViewModel viewModel, string description) => viewModel.Description = description; }
internal static class SelfHolder106 { internal static void p(MainView3 dialogs, SearchItemsViewModel viewModel, Action<SearchItemResultViewModel> done, string message) => dialogs.ShowSearchItems(viewModel, done, message); }
internal static class SelfHolder099 { internal static object p(SearchItemResultViewModel result) => result.ToSearchResult(); }
internal static class LeagueAddressFactory { internal static Address p(League competition) => new Address(competition.MemoryAddress); }

// The official's page: its texts, its input rules and the sources its explicit bindings write to.
internal static class Translations
{
    internal static string Get(string key, string fallback = null) => TextLocalizationManager.GetValue(key, fallback, fallback != null).ToString();
}

internal static class Utils
{
    /// <summary>
    /// Names take letters, spaces, hyphens, apostrophes and dots.
    /// </summary>
    internal static bool IsTextInputAllowed(string text, string current) => text.All(c => char.IsLetter(c) || c == ' ' || c == '-' || c == '\'' || c == '.');

    internal static bool IsNumericTextInput(string text) => text.All(char.IsDigit);
}

/// <summary>
/// Writes the text of every text box under the page to its binding's source.
/// </summary>
internal static class BindingUpdater
{
    internal static void UpdateSources(int argument, FrameworkElement page) => SelfHolder119.p(page, (element, _) => (element as System.Windows.Controls.TextBox)?.GetBindingExpression(System.Windows.Controls.TextBox.TextProperty)?.UpdateSource(), argument, null);
}
