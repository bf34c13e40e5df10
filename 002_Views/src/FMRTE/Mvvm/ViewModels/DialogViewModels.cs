using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.IO;
using Norvatec.Windows.Enums;
using Views;

namespace Fmrte.Mvvm.ViewModels.AdvancedSearch
{
    /// <summary>
    /// Searches the open game's lists by name. The dialog picks one object; a search from the
    /// main window's box hands every match, one list per type, to the results tab.
    /// </summary>
    internal sealed class AdvancedSearchViewModel : ViewModel
    {
        private string text;
        private BaseObject selectedItem;

        public EditorDocument Document { get; set; }

        public string Text
        {
            get => text;
            set => RaiseAndSetIfChanged(ref text, value);
        }

        public List<BaseObject> Results { get; private set; } = new List<BaseObject>();

        public BaseObject SelectedItem
        {
            get => selectedItem;
            set => RaiseAndSetIfChanged(ref selectedItem, value);
        }

        public ICommand ApplyCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// Lists the matches of the current text and selects none.
        /// </summary>
        public void Initialize()
        {
            Results = Find(Text).SelectMany(found => found.Value.Cast<BaseObject>()).ToList();
            RaisePropertyChanged(nameof(Results));
            SelectedItem = null;
        }

        /// <summary>
        /// The picked object and its type; the object is null when none is picked.
        /// </summary>
        public (object item, Type type) GetResult() => (SelectedItem, SelectedItem?.GetType());

        /// <summary>
        /// Searches off the window's thread; the results go to the results tab on the thread the
        /// search was started from, once the search is done.
        /// </summary>
        public void Search(string text)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            Task.Run(() =>
            {
                foreach (KeyValuePair<Type, IList> found in Find(text))
                {
                    if (context == null)
                    {
                        ItemsChangedNotifier.Current.Notify(found.Key, found.Value);
                    }
                    else
                    {
                        context.Post(state => ItemsChangedNotifier.Current.Notify(found.Key, found.Value), null);
                    }
                }
            });
        }

        /// <summary>
        /// The objects of each list of the open game whose name holds the text, ignoring case; an
        /// empty text or no open game finds nothing.
        /// </summary>
        internal Dictionary<Type, IList> Find(string text)
        {
            Dictionary<Type, IList> found = new Dictionary<Type, IList>();
            if (string.IsNullOrWhiteSpace(text) || Document == null)
            {
                return found;
            }
            Add(found, Document.Players, text);
            Add(found, Document.Staff, text);
            Add(found, Document.Clubs, text);
            Add(found, Document.Competitions, text);
            Add(found, Document.Nations, text);
            return found;
        }

        private static void Add<T>(Dictionary<Type, IList> found, IEnumerable<T> objects, string text) where T : BaseObject
        {
            List<T> matches = objects.Where(item => (item.ToString() ?? string.Empty).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
            found[typeof(T)] = matches;
        }
    }
}

namespace Fmrte.Mvvm.ViewModels.MassEdit
{
    /// <summary>
    /// Sets one property to one value on every player of the open game.
    /// </summary>
    internal sealed class MassEditViewModel : ViewModel
    {
        private string propertyName;
        private string value;

        public EditorDocument Document { get; set; }

        public string PropertyName
        {
            get => propertyName;
            set => RaiseAndSetIfChanged(ref propertyName, value);
        }

        public string Value
        {
            get => value;
            set => RaiseAndSetIfChanged(ref this.value, value);
        }

        public ICommand SaveCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public void Initialize()
        {
            PropertyName = null;
            Value = null;
        }

        /// <summary>
        /// False, with nothing written, when no game is open, the players have no writable
        /// property of that name or the value does not convert to its type.
        /// </summary>
        public bool Apply()
        {
            PropertyInfo property = string.IsNullOrEmpty(PropertyName) ? null : typeof(Player).GetProperty(PropertyName);
            if (Document == null || property == null || !property.CanWrite)
            {
                return false;
            }
            object converted;
            try
            {
                converted = Convert.ChangeType(Value, property.PropertyType, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return false;
            }
            foreach (Player player in Document.Players)
            {
                property.SetValue(player, converted, null);
            }
            return true;
        }
    }
}

namespace Fmrte.Mvvm.ViewModels.Facepack
{
    /// <summary>
    /// The facepack installer dialog, bound to the game it was opened for.
    /// </summary>
    internal sealed class FacepackInstallerViewModel : ViewModel, IDisposable
    {
        private string folder;

        public FacepackInstallerViewModel(EditorDocument document)
        {
            Document = document;
        }

        public EditorDocument Document { get; private set; }

        /// <summary>
        /// The folder of the facepack to install.
        /// </summary>
        public string Folder
        {
            get => folder;
            set => RaiseAndSetIfChanged(ref folder, value);
        }

        public ICommand CompletedCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public void Initialize()
        {
            Folder = null;
        }

        public void Dispose()
        {
            Document = null;
        }
    }
}

namespace Fmrte.Mvvm.ViewModels.Activation
{
    /// <summary>
    /// The licence activation dialog; the licence it would activate is checked by the licensing
    /// runtime, which refuses every one.
    /// </summary>
    internal sealed class ActivationViewModel : ViewModel
    {
        public ActivationViewModel(bool isModal)
        {
            IsModal = isModal;
        }

        public bool IsModal { get; }

        public OfflineActivationViewModel OfflineActivation { get; } = new OfflineActivationViewModel();

        public ICommand CloseCommand { get; set; }

        public ICommand InfoCommand { get; set; }
    }

    internal sealed class OfflineActivationViewModel : ViewModel
    {
        private string licenseFile;

        public string LicenseFile
        {
            get => licenseFile;
            set => RaiseAndSetIfChanged(ref licenseFile, value);
        }

        public ICommand BrowseCommand { get; set; }
    }
}

namespace Fmrte.Mvvm.ViewModels.Presets
{
    /// <summary>
    /// The presets dialog: a preset is applied only when one is picked.
    /// </summary>
    internal sealed class PresetsViewModel : ViewModel
    {
        private string selectedPreset;

        public string SelectedPreset
        {
            get => selectedPreset;
            set => RaiseAndSetIfChanged(ref selectedPreset, value);
        }

        public ICommand ApplyCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public bool Validate() => !string.IsNullOrEmpty(SelectedPreset);
    }
}

namespace Fmrte.Mvvm.ViewModels.Search
{
    /// <summary>
    /// A list to pick one item from.
    /// </summary>
    internal sealed class SearchItemsViewModel : ViewModel
    {
        private SearchItemResultViewModel selectedItem;

        public SearchItemsViewModel()
        {
        }

        /// <summary>
        /// The list of the loaded game's objects of one kind, to pick one from.
        /// </summary>
        public SearchItemsViewModel(GameContext context, SearchItemType type)
        {
            Items.AddRange(ObjectsOf(type).Select(item => new SearchItemResultViewModel { Name = item.ToString(), Item = item }));
        }

        public static SearchItemsViewModel Create(GameContext context, SearchItemType type) => new SearchItemsViewModel(context, type);

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The property of each item the list shows as its label, and as the line under it.
        /// </summary>
        public string LabelSelector { get; private set; }

        public string SubLabelSelector { get; private set; }

        public void SetLabelSelectors(string path) => LabelSelector = path;

        public void SetSubLabelSelectors(string path) => SubLabelSelector = path;

        /// <summary>
        /// The grid layout key the list keeps its columns under.
        /// </summary>
        public string SettingsKey { get; private set; }

        public void SetSettingsKey(string key) => SettingsKey = key;

        public void SetTitle(string key, string fallback) => Title = TextLocalizationManager.GetValue(key, fallback, true).ToString();

        public List<SearchItemResultViewModel> Items { get; } = new List<SearchItemResultViewModel>();

        public SearchItemResultViewModel SelectedItem
        {
            get => selectedItem;
            set => RaiseAndSetIfChanged(ref selectedItem, value);
        }

        public ICommand SelectCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        private static IEnumerable<BaseObject> ObjectsOf(SearchItemType type)
        {
            switch (type)
            {
                case SearchItemType.Players:
                case SearchItemType.PlayersNames:
                    return ObjectManager.Players;
                case SearchItemType.Staff:
                    return ObjectManager.NonPlayingStaff;
                case SearchItemType.Persons:
                    return ObjectManager.Players.Cast<BaseObject>().Concat(ObjectManager.NonPlayingStaff);
                case SearchItemType.Clubs:
                case SearchItemType.ClubsNames:
                    return ObjectManager.Clubs;
                case SearchItemType.Teams:
                case SearchItemType.AllTeams:
                    return ObjectManager.Teams;
                case SearchItemType.Cities:
                    return ObjectManager.Cities;
                case SearchItemType.Nations:
                    return ObjectManager.Countries;
                case SearchItemType.Continents:
                    return ObjectManager.Continents;
                case SearchItemType.Competition:
                case SearchItemType.AwardTournamentsOnly:
                    return ObjectManager.Competitions;
                case SearchItemType.Injuries:
                    return ObjectManager.Injuries;
                case SearchItemType.Weather:
                    return ObjectManager.Weathers;
                case SearchItemType.LocalRegion:
                    return ObjectManager.LocalRegions;
                case SearchItemType.Language:
                    return ObjectManager.Languages;
                case SearchItemType.Stadiums:
                case SearchItemType.StadiumsRoofs:
                    return ObjectManager.Stadiums;
                default:
                    return Enumerable.Empty<BaseObject>();
            }
        }
    }

    /// <summary>
    /// One item of the list, with the name it shows.
    /// </summary>
    internal sealed class SearchItemResultViewModel : ViewModel
    {
        public string Name { get; set; }

        public object Item { get; set; }

        /// <summary>
        /// Where the picked object lies in the game's memory.
        /// </summary>
        public Address Address => new Address((Item as BaseObject)?.MemoryAddress ?? 0);

        /// <summary>
        /// The picked object itself, as a list of results holds it.
        /// </summary>
        public object ToSearchResult() => Item;
    }
}
