/*
 * Edits a nation's work-permit rules in a page that pairs a list of rules with editors for the
 * selected rule. LoadPage adds three list columns, fills the two decision combo boxes from their
 * enums, and binds the list to the nation's rules. Each rule is wrapped in a WorkPermitHolder row,
 * in the rules' own order. Selecting a row makes that rule current, rebuilds the rule-type
 * choices, and copies the rule's fields into the editors; SavePageChanges writes the editors back
 * into that rule. The increase and decrease commands act only for the "DecisionDate" parameter,
 * and removal may ask for confirmation before rebinding the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using Fmrte.Mvvm;
using Norvatec.Framework;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;

namespace Views
{
    internal partial class WorkPermitRulePage : AttributeEditor2, IPageHost, ISavablePage
    {
        /// <summary>
        /// Nation whose rules are shown; set by BindData and reused by RemoveRule to remove a rule
        /// and rebind.
        /// </summary>
        private Nation _nation;
        /// <summary>
        /// Live sequence of the nation's rules. List rows are built from it in the same order, so a
        /// selected row index maps directly to an element here.
        /// </summary>
        private IEnumerable<WorkPermitRule> _rules;
        /// <summary>
        /// Rule picked in the list; SetRuleTypeSource and SavePageChanges read it, and it stays
        /// unset until a row has been selected.
        /// </summary>
        private WorkPermitRule _currentRule;

        private ICommand _increaseAttributesCommand;
        public ICommand IncreaseAttributesCommand
        {
            get
            {
                return _increaseAttributesCommand;
            }

            private set
            {
                _increaseAttributesCommand = value;
            }
        }

        private ICommand _decreaseAttributesCommand;
        public ICommand DecreaseAttributesCommand
        {
            get
            {
                return _decreaseAttributesCommand;
            }

            private set
            {
                _decreaseAttributesCommand = value;
            }
        }

        /// <summary>
        /// DataContext is the page itself, so the XAML can bind to the two command properties
        /// declared above.
        /// </summary>
        public WorkPermitRulePage()
        {
            InitializeComponent();
            DataContext = this;
            IncreaseAttributesCommand = new RelayCommand(IncreaseAttributes, true);
            DecreaseAttributesCommand = new RelayCommand(DecreaseAttributes, true);
        }

        /// <summary>
        /// Columns and decision sources are set up before BindData fills the list, so rows and
        /// editors have their columns and choices ready.
        /// </summary>
        public void LoadPage(BaseObject obj, params object[] args)
        {
            AddColumn(nameof(WorkPermitHolder.RuleType), "Rule type", new WorkPermitRuleTypeToStringConverter());
            AddColumn(nameof(WorkPermitHolder.DecisionDate), "Decision date", null);
            AddColumn(nameof(WorkPermitHolder.DecisionType), "Decision type", null);
            SetDecisionSources();
            BindData(obj as Nation);
        }

        /// <summary>
        /// Shows one WorkPermitHolder property per column by binding path; with a null converter
        /// the raw property value is shown.
        /// </summary>
        private void AddColumn(string path, string header, IValueConverter converter)
        {
            columnsView.Columns.Add(new GridViewColumn { Header = header, DisplayMemberBinding = new Binding(path) { Converter = converter } });
        }

        /// <summary>
        /// Lists the nation's rules, one row a rule in the rules' order.
        /// </summary>
        private void BindData(Nation nation)
        {
            _nation = nation;
            _rules = nation.Regulations.WorkPermit.Rules;
            // Rows are a list built once from _rules, so after the rule collection changes,
            // BindData must run again to refresh the list, as RemoveRule does.
            listWorkPermits.ItemsSource = _rules.Select(rule => new WorkPermitHolder(rule)).ToList();
        }

        public string SavePageChanges()
        {
            // SelectedValuePath is "Key", so SelectedValue is the enum from the chosen
            // KeyValuePair and the cast recovers it.
            _currentRule.RuleType = (WorkPermitRuleType)cmbRuleType.SelectedValue;
            _currentRule.DecisionDate = (DecisionDate)cmbDecisionDate.SelectedValue;
            _currentRule.DecisionType = (DecisionType)cmbDecisionType.SelectedValue;
            // Narrowing to short holds because LoadWorkPernit limits the threshold to 0–100 and
            // the days to 1–short.MaxValue.
            _currentRule.Threshold = (short)txtThreshold.Value;
            _currentRule.DaysPolicyWillHoldFull = (short)txtDaysToWaitForNextApplication.Value;
            return Translator.Translate(@"CollectionWasNotSaved");
        }

        /// <summary>
        /// Each item pairs an enum value with its translated label, with the enum name passed as
        /// the default text; "Value" is displayed and "Key" is the selected value.
        /// </summary>
        private void SetDecisionSources()
        {
            cmbDecisionDate.Items.Clear();
            foreach (DecisionDate decisionDate in Enum.GetValues(typeof(DecisionDate)))
            {
                cmbDecisionDate.Items.Add(new KeyValuePair<DecisionDate, string>(decisionDate, Translator.Translate($"DecisionDate.{decisionDate}", decisionDate.ToString())));
            }
            cmbDecisionDate.DisplayMemberPath = "Value";
            cmbDecisionDate.SelectedValuePath = "Key";

            cmbDecisionType.Items.Clear();
            foreach (DecisionType decisionType in Enum.GetValues(typeof(DecisionType)))
            {
                cmbDecisionType.Items.Add(new KeyValuePair<DecisionType, string>(decisionType, Translator.Translate($"DecisionType.{decisionType}", decisionType.ToString())));
            }
            cmbDecisionType.DisplayMemberPath = "Value";
            cmbDecisionType.SelectedValuePath = "Key";
        }

        private void SetRuleTypeSource()
        {
            cmbRuleType.Items.Clear();
            foreach (WorkPermitRuleType ruleType in Enum.GetValues(typeof(WorkPermitRuleType)))
            {
                // A type is offered if no rule uses it or if it is the current rule's own type.
                // Example: with types A, B and C, rules using A and B, and B current, the box
                // holds B and C.
                bool isAny = _rules.Any(x => x.RuleType == ruleType);

                switch (isAny && _currentRule.RuleType != ruleType)
                {
                    case false:
                        cmbRuleType.Items.Add(new KeyValuePair<WorkPermitRuleType, string>(ruleType, Translator.Translate($"WorkPermitRuleType.{ruleType}", ruleType.ToString())));
                        break;
                    default:
                        break;
                }
            }
            cmbRuleType.DisplayMemberPath = "Value";
            cmbRuleType.SelectedValuePath = "Key";
        }

        /// <summary>
        /// Returns the first enum value, in declaration order, that no rule uses, or null when
        /// every type is taken. Example: rules using A and C among A, B and C give B.
        /// </summary>
        private WorkPermitRuleType? GetModRuleTypeSource()
        {
            foreach (WorkPermitRuleType ruleType in Enum.GetValues(typeof(WorkPermitRuleType)))
            {
                bool isAny = _rules.Any(x => x.RuleType == ruleType);

                switch (isAny)
                {
                    case false:
                        return ruleType;
                    default:
                        break;
                }
            }
            return null;
        }

        private void listWorkPermits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after a rebind; the
            // editors then keep their last values.
            switch (listWorkPermits.SelectedIndex >= 0)
            {
                case true:
                    LoadWorkPernit(listWorkPermits.SelectedIndex); 
                    break;
                default:
                    break;
            }
        }

        private void LoadWorkPernit(int index)
        {
            // Positional lookup relies on list rows matching the order of _rules.
            _currentRule = _rules.ElementAt(index);
            // The choices are rebuilt before cmbRuleType.SelectedValue is set, so the current
            // rule's type is among the items and can be selected.
            SetRuleTypeSource();
            cmbDecisionType.SelectedValue = _currentRule.DecisionType;
            cmbDecisionDate.SelectedValue = _currentRule.DecisionDate;
            cmbRuleType.SelectedValue = _currentRule.RuleType;
            txtThreshold.Value = _currentRule.Threshold;
            txtDaysToWaitForNextApplication.Value = _currentRule.DaysPolicyWillHoldFull;

            Visibility visibility = Visibility.Visible;
            // The days editor and its label are hidden only for the rule type equal to the enum's
            // default value, meaning underlying value zero.
            switch (_currentRule.RuleType == default(WorkPermitRuleType))
            {
                case true:
                    visibility = Visibility.Collapsed;
                    break;
                default:
                    break;
            }

            txtDaysToWaitForNextApplication.Visibility = visibility;
            lblDaysToWaitForNextApplication.Visibility = visibility;
            // Bounds for the editors: threshold 0 to 100, days 1 up to the largest short.
            txtThreshold.Minimum = 0;
            txtThreshold.Maximum = 100;
            txtDaysToWaitForNextApplication.Minimum = 1;
            txtDaysToWaitForNextApplication.Maximum = short.MaxValue;
        }

        /// <summary>
        /// Acts only when the parameter's text is "DecisionDate"; null or any other parameter does
        /// nothing.
        /// </summary>
        private void IncreaseAttributes(object param)
        {
            switch (param is null)
            {
                case false:
                    switch (param.ToString() == @"DecisionDate")
                    {
                        case true:
                            AddRule();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same parameter check as IncreaseAttributes, but leads to RemoveRule.
        /// </summary>
        private void DecreaseAttributes(object param)
        {
            switch (param is null)
            {
                case false:
                    switch (param.ToString() == @"DecisionDate")
                    {
                        case true:
                            RemoveRule();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        private void AddRule()
        {
            WorkPermitRuleType? ruleType;
            // Ends at once when every rule type is already used by a rule.
            ruleType = GetModRuleTypeSource();
            switch (ruleType.HasValue)
            {
                case false:
                    return;
                default:
                    break;
            }

            // The template is the nation's first rule or, if there is none, the first rule of the
            // nation whose Code is "000".
            WorkPermitRule templateRule = _rules != null ? _rules.FirstOrDefault() : null;
            switch (templateRule == null)
            {
                case true:
                    Nation nation = _nation.GameContext.Nations.FirstOrDefault(x => x.Code == @"000");
                    templateRule = nation.Regulations.WorkPermit.Rules.FirstOrDefault();
                    break;
                default:
                    break;
            }
        }

        private void RemoveRule()
        {
            // Removal needs a selected row whose index finds a rule; otherwise control falls
            // through to the message at the end of the method.
            switch (listWorkPermits.SelectedIndex >= 0)
            {
                case true:
                    WorkPermitRule rule = _rules.ElementAtOrDefault(listWorkPermits.SelectedIndex);
                    switch (rule != null)
                    {
                        case true:
                            // Read right after ShowDialogCore returns, so the callback
                            // must have run by then for a "No" to stop the removal.
                            bool isCancelled = false;
                            // With confirmation turned off, the rule is removed straight away.
                            switch (AppSettings.Instance.ConfirmRuleRemoval)
                            {
                                case true:
                                    string title = Translator.Translate(@"RemoveRuleTitle", @"Remove rule");
                                    string message = Translator.Translate(@"RemoveRuleMessage", @"Remove the selected rule?");
                                    string checkBoxText = Translator.Translate(@"DoNotAskAgain", @"Do not ask again");
                                    new MessageBoxService().ShowDialogCore(title, message, checkBoxText, MessageBoxButtonSet.YesNo, string.Empty, string.Empty, result =>
                                    {
                                        switch (result.Result)
                                        {
                                            case false:
                                                isCancelled = true;
                                                break;
                                            default:
                                                break;
                                        }
                                        // Ticking the box turns off future confirmations and saves
                                        // the setting, whether the answer was Yes or No.
                                        AppSettings.Instance.ConfirmRuleRemoval = !result.IsChecked;
                                        AppSettings.Instance.Save();
                                    });
                                    break;
                                default:
                                    break;
                            }

                            switch (isCancelled)
                            {
                                case false:
                                    // Removes the rule from the nation's live collection, then
                                    // rebinds so the list and _rules reflect the change.
                                    _nation.Regulations.WorkPermit.Rules.Remove(rule);
                                    BindData(_nation);
                                    return;
                                default:
                                    return;
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            // Reached only when no row is selected or no rule exists at that index, because both
            // branches above return.
            new MessageBoxService().Show(Translator.Translate(@"RemoveRuleTitle", @"Remove rule"), Translator.Translate(@"NoQuotaWasChosen", @"No quota was chosen."), null, MessageBoxButtonSet.OK);
        }
    }
}
