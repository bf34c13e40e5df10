/*
 * Shows a nation's tax rules in a grid and saves nothing back. LoadPage treats the object it
 * receives as a Nation, binds taxGrid to that nation's TaxRules list, and keeps the same list in
 * _tax; SavePageChanges returns an empty string.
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
    /// Interaction logic for TaxRulesPage.xaml
    /// </summary>
    internal partial class TaxRulesPage : AttributeEditor2, IPageHost, ISavablePage
    {
        /// <summary>
        /// Set by LoadPage from the loaded object; it stays null if that object is not a Nation.
        /// </summary>
        private Nation _nation;
        private List<TaxRule>? _tax;

        public TaxRulesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grid and _tax each read TaxRules on their own.
        /// </summary>
        public void LoadPage(BaseObject file, params object?[] args)
        {
            _nation = file as Nation;

            taxGrid.ItemsSource = _nation.TaxRules;
            _tax = _nation.TaxRules;
        }

        public string SavePageChanges()
        {
            return string.Empty;
        }
    }
}
