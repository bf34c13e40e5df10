using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using FMRTE_Framework.ActionsCenter;
using Norvatec.Windows.Wpf.Pages;

namespace Views
{
    internal partial class HotKeyPage
    {
        /// <summary>
        /// The saved hot keys, the keys and modifiers to choose from, and the presets a key can run.
        /// </summary>
        public void LoadPage()
        {
            HotKeys = new ObservableCollection<HotKey>(HotKeyManager.LoadHotKeys());
            Keys = Enum.GetValues(typeof(Key)).Cast<Key>().Distinct().ToList();
            KeyModifiers = Enum.GetValues(typeof(KeyModifier)).Cast<KeyModifier>().ToList();
            AvailablePresets = ActionManager.Actions.Keys.ToList();
        }
    }
}
