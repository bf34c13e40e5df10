/*
 * Backs a data-bound hotkey editor. It exposes the hotkey list, the current selection and the
 * choices of keys, modifiers and presets as properties that raise PropertyChanged. Button handlers
 * add a default hotkey to the list or remove the selected one and unregister it. SavePageChanges
 * passes the whole list to HotKeyManager and turns any failure into a message.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Norvatec.Windows.Wpf.Pages;
using Norvatec.Windows.Wpf.Pages.Interfaces;

namespace Views
{
    /// <summary>
    ///     HotKeyPage.xaml 的交互逻辑
    /// </summary>
    internal partial class HotKeyPage : ConverterStub, INotifyPropertyChanged, IGenericPage, ISavablePage
    {
        /// <summary>
        /// Backing fields; assign through the properties so bindings receive change notification.
        /// </summary>
        private ObservableCollection<HotKey> _hotKeys;
        private HotKey _selectedHotKey;
        private IEnumerable<Key> _keys;
        private IEnumerable<KeyModifier> _keyModifiers;
        private IEnumerable<string> _availablePresets;

        public event PropertyChangedEventHandler PropertyChanged;

        public HotKeyPage()
        {
            InitializeComponent();
        }

        public void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised; each setter calls this
            // even when the new value equals the old one.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public ObservableCollection<HotKey> HotKeys
        {
            get => _hotKeys;
            set
            {
                _hotKeys = value;
                RaisePropertyChanged(nameof(HotKeys));
            }
        }

        public HotKey SelectedHotKey
        {
            get => _selectedHotKey;
            set
            {
                _selectedHotKey = value;
                RaisePropertyChanged(nameof(SelectedHotKey));
            }
        }

        public IEnumerable<Key> Keys
        {
            get => _keys;
            set
            {
                _keys = value;
                RaisePropertyChanged(nameof(Keys));
            }
        }

        public IEnumerable<KeyModifier> KeyModifiers
        {
            get => _keyModifiers;
            set
            {
                _keyModifiers = value;
                RaisePropertyChanged(nameof(KeyModifiers));
            }
        }

        public IEnumerable<string> AvailablePresets
        {
            get => _availablePresets;
            set
            {
                _availablePresets = value;
                RaisePropertyChanged(nameof(AvailablePresets));
            }
        }

        public string SavePageChanges()
        {
            var result = string.Empty;
            try
            {
                // ToList hands HotKeyManager a copy of the list; a null HotKeys makes ToList
                // throw, which the catch below also turns into the message.
                HotKeyManager.SaveHotKeys(HotKeys.ToList());
            }
            catch (System.Exception)
            {
                // Any exception from saving yields this same text; an empty result means success.
                result = "Error when parsing hotkeys xml";
            }

            return result;
        }

        private void AddHotKey_OnClick(object sender, RoutedEventArgs e)
        {
            if (HotKeys != null)
            {
                // A new entry starts with no key and the Alt modifier; clicks are ignored while
                // HotKeys is null.
                HotKeys.Add(new HotKey(Key.None, KeyModifier.Alt));
            }
        }

        private void RemoveHotKey_OnClick(object sender, RoutedEventArgs e)
        {
            // With an empty list or nothing selected, the click does nothing.
            if (HotKeys.Any() && SelectedHotKey != null)
            {
                var hotKey = SelectedHotKey;
                HotKeys.Remove(hotKey);
                // After the Remove call the selection binding may have cleared SelectedHotKey, so
                // the removed item is kept in a local for this call.
                HotKeyManager.UnregisterHotKey(hotKey);
            }
        }
    }
}
