/*
 * Edits a nation's transfer preferences by building one row control per preference. LoadPage reads
 * the nation and continent preference lists from the loaded Nation and fills stackNations and
 * stackContinent with a row for each entry. SavePageChanges then asks every row in both stacks to
 * save itself. The two methods share the stacks' children, so saving relies on LoadPage having put
 * only those row types there.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Norvatec.Framework;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for TransferPreferencesPage.xaml
    /// </summary>
    internal partial class TransferPreferencesPage : AttributeEditor2, IPageHost, ISavablePage
    {
        private Nation _nation;
        private List<NationTransferPreference>? _nations;
        private List<ContinentTransferPreference>? _continents;

        public TransferPreferencesPage()
        {
            InitializeComponent();
        }

        public void LoadPage(BaseObject file, params object?[] args)
        {
            // If the object is not a Nation, both lists become null and neither stack is touched
            // below.
            _nation = file as Nation;
            _nations = _nation?.NationTransferPreferences;
            _continents = _nation?.ContinentTransferPreferences;

            if (_nations != null)
            {
                // Clearing first means a second LoadPage call replaces the rows instead of adding
                // a duplicate set.
                stackNations.Children.Clear();
                foreach (var pref in _nations)
                {
                    var newActionRow = new NationTransferView();
                    newActionRow.Load(pref);
                    stackNations.Children.Add(newActionRow);
                }
            }

            if (_continents != null)
            {
                stackContinent.Children.Clear();
                foreach (var pref in _continents)
                {
                    var newContinentRow = new ContinentTransferEditor();
                    newContinentRow.LoadAttributes(pref);
                    stackContinent.Children.Add(newContinentRow);
                }
            }
        }

        public string SavePageChanges()
        {
            // The typed foreach casts each child, so any child that is not a NationTransferView
            // throws InvalidCastException.
            foreach (NationTransferView control in stackNations.Children)
            {
                control.Save();
            }
            foreach (ContinentTransferEditor control in stackContinent.Children)
            {
                control.save();
            }
            // An empty string is returned after all rows have been told to save.
            return string.Empty;
        }
    }
}
