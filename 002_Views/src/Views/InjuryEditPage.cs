using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Data;
using ComboBox = System.Windows.Controls.ComboBox;

namespace Views
{
    internal class InjuryEditPage : AttributeEditor2, IPageHost, ISavablePage, IComponentConnector
    {
        private Injury injury;
        internal GroupBox grpContract;
        internal TextBlock lblContractType;
        internal TextBlock lblContractLength;
        internal TextBlock lblContractEnd;
        internal TextBlock lblContractSalary;
        internal TextBlock lblContractBonus;
        internal TextBlock lblContractRelease;
        internal TextBlock lblContractStatus;
        internal TextBlock lblJoined;
        internal TextBlock lblSquadStatus;
        internal TextBlock lblSquadNumber;
        internal TextBlock lblPlayerAge;
        internal TextBlock lblInjuryDate;
        internal TextBlock lblRecoveryDate;
        internal TextBlock lblMedicalNote;
        internal TextBlock lblSeverityScore;
        internal TextBox txtExtraDays;
        internal TextBox txtDaysOut;
        internal TextBox txtRecoveryRate;
        internal TextBox txtInactiveRatio;
        internal TextBox txtRecoveryNote;
        internal TextBox txtReturnDays;
        internal TextBox txtFitnessRatio;
        internal CheckBox chkRecurring;
        internal CheckBox chkContagious;
        internal ComboBox cmbCause;
        internal ComboBox cmbSeriousness;
        internal ComboBox cmbAgeRule;
        internal ComboBox cmbSeason;
        internal TextBox txtInjuryId;
        internal TextBox txtName;
        internal GroupBox grpTransferDetails;
        internal TextBlock lblTransferFee;
        internal TextBlock lblTransferDate;
        internal TextBlock lblTransferStatus;
        internal TextBlock lblUnhappiness;
        internal CheckBox chkPhysio;
        internal CheckBox chkSpecialist;
        internal CheckBox chkInjection;
        internal CheckBox chkIsolation;
        private bool contentLoaded;

        public InjuryEditPage()
        {
            SelfHolder228.p(this);
        }

        public void LoadPage(BaseObject gameObject, params object[] args)
        {
            injury = gameObject as Injury;
            SelfHolder229.p(this);
            int id = SelfHolder086.p(injury);
            TextBoxHelper.p(txtInjuryId, SelfHolder081.p(ref id) ?? "");
            TextBoxHelper.p(txtName, SelfHolder230.p(injury));
            BindText(txtDaysOut, StringTable.Get(958));
            BindText(txtExtraDays, StringTable.Get(30497));
            BindText(txtInactiveRatio, StringTable.Get(28818));
            BindText(txtRecoveryRate, StringTable.Get(941));
            BindText(txtRecoveryNote, StringTable.Get(28926));
            BindText(txtReturnDays, StringTable.Get(10443));
            BindText(txtFitnessRatio, StringTable.Get(30535));
            SelfHolder232.p(chkContagious, SelfHolder231.p(injury));
            SelfHolder232.p(chkRecurring, SelfHolder233.p(injury));
            SelfHolder232.p(chkPhysio, SelfHolder234.p(injury));
            SelfHolder232.p(chkSpecialist, SelfHolder235.p(injury));
            SelfHolder232.p(chkInjection, SelfHolder236.p(injury));
            SelfHolder232.p(chkIsolation, SelfHolder237.p(injury));
            SelfHolder087.p(cmbAgeRule, SelfHolder238.p(injury));
            SelfHolder087.p(cmbCause, SelfHolder239.p(injury));
            SelfHolder087.p(cmbSeason, SelfHolder240.p(injury));
            SelfHolder087.p(cmbSeriousness, SelfHolder241.p(injury));
        }

        private void BindText(TextBox textBox, string path)
        {
            TextBoxBinder.p(textBox, injury);
            Binding binding = SelfHolder082.p(path);
            SelfHolder083.p(binding, (UpdateSourceTrigger)ArrayTable.GetInt(4));
            SelfHolder084.p(textBox, TextBox.TextProperty, binding);
        }

        public string SavePageChanges()
        {
            PageNavigator.p(ArrayTable.GetInt(0), this);

            bool? isChecked = SelfHolder242.p(chkContagious);
            if (NullableChecker.p(ref isChecked))
                SelfHolder243.p(injury, SelfHolder481.p(ref isChecked));
            isChecked = SelfHolder242.p(chkRecurring);
            if (NullableChecker.p(ref isChecked))
                SelfHolder244.p(injury, SelfHolder481.p(ref isChecked));
            isChecked = SelfHolder242.p(chkPhysio);
            if (NullableChecker.p(ref isChecked))
                SelfHolder245.p(injury, SelfHolder481.p(ref isChecked));
            isChecked = SelfHolder242.p(chkSpecialist);
            if (NullableChecker.p(ref isChecked))
                SelfHolder246.p(injury, SelfHolder481.p(ref isChecked));
            isChecked = SelfHolder242.p(chkInjection);
            if (NullableChecker.p(ref isChecked))
                SelfHolder247.p(injury, SelfHolder481.p(ref isChecked));
            isChecked = SelfHolder242.p(chkIsolation);
            if (NullableChecker.p(ref isChecked))
                SelfHolder248.p(injury, SelfHolder481.p(ref isChecked));

            if (ComboSelectionReader2.p(cmbAgeRule) != null)
                SelfHolder249.p(injury, (AgeRule)ComboSelectionReader2.p(cmbAgeRule));
            if (ComboSelectionReader2.p(cmbCause) != null)
                SelfHolder250.p(injury, (Cause)ComboSelectionReader2.p(cmbCause));
            if (ComboSelectionReader2.p(cmbSeason) != null)
                SelfHolder252.p(injury, (InjurySeason)ComboSelectionReader2.p(cmbSeason));
            if (ComboSelectionReader2.p(cmbSeriousness) != null)
                SelfHolder253.p(injury, (Seriousness)ComboSelectionReader2.p(cmbSeriousness));
            return CategoryNameResolver.p(StringTable.Get(29343));
        }

        internal void PopulateComboBoxes()
        {
            ComboBoxClearer.p(ItemsAccessor.p(cmbCause));
            string causePrefix = StringTable.Get(49073);
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(0));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(6));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(5));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(1));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(8));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(15));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(4));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(12));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(9));
            AddOption(cmbCause, causePrefix, (Cause)ArrayTable.GetInt(16));

            ComboBoxClearer.p(ItemsAccessor.p(cmbSeason));
            string seasonPrefix = StringTable.Get(19873);
            AddOption(cmbSeason, seasonPrefix, (InjurySeason)ArrayTable.GetInt(1));
            AddOption(cmbSeason, seasonPrefix, (InjurySeason)ArrayTable.GetInt(5));
            AddOption(cmbSeason, seasonPrefix, (InjurySeason)ArrayTable.GetInt(4));

            ComboBoxClearer.p(ItemsAccessor.p(cmbSeriousness));
            string seriousnessPrefix = StringTable.Get(19812);
            AddOption(cmbSeriousness, seriousnessPrefix, (Seriousness)ArrayTable.GetInt(0));
            AddOption(cmbSeriousness, seriousnessPrefix, (Seriousness)ArrayTable.GetInt(9));
            AddOption(cmbSeriousness, seriousnessPrefix, (Seriousness)ArrayTable.GetInt(12));
            AddOption(cmbSeriousness, seriousnessPrefix, (Seriousness)ArrayTable.GetInt(4));
            AddOption(cmbSeriousness, seriousnessPrefix, (Seriousness)ArrayTable.GetInt(5));
            AddOption(cmbSeriousness, seriousnessPrefix, (Seriousness)ArrayTable.GetInt(1));

            ComboBoxClearer.p(ItemsAccessor.p(cmbAgeRule));
            string ageRulePrefix = StringTable.Get(48995);
            AddOption(cmbAgeRule, ageRulePrefix, (AgeRule)ArrayTable.GetInt(5));
            AddOption(cmbAgeRule, ageRulePrefix, (AgeRule)ArrayTable.GetInt(1));

            ComboBoxDisplayBinder.p(cmbAgeRule, StringTable.Get(49021));
            ComboBoxBinder.p(cmbAgeRule, StringTable.Get(20171));
            ComboBoxDisplayBinder.p(cmbSeriousness, StringTable.Get(49021));
            ComboBoxBinder.p(cmbSeriousness, StringTable.Get(20171));
            ComboBoxDisplayBinder.p(cmbSeason, StringTable.Get(49021));
            ComboBoxBinder.p(cmbSeason, StringTable.Get(20171));
            ComboBoxDisplayBinder.p(cmbCause, StringTable.Get(49021));
            ComboBoxBinder.p(cmbCause, StringTable.Get(20171));
        }

        private static void AddOption<T>(ComboBox comboBox, string prefix, T value) where T : struct, Enum
        {
            string label = CategoryNameResolver.p(SelfHolder531.p(prefix, value.ToString(), StringTable.Get(19837)));
            ItemAdder.p(ItemsAccessor.p(comboBox), new KeyValuePair<T, string>(value, label));
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }

            contentLoaded = true;
            Uri resourceLocator = UriFactory.p(StringTable.Get(47170), (UriKind)ArrayTable.GetInt(5));
            ComponentLoader.p(this, resourceLocator);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
        internal Delegate CreateEventDelegate(Type delegateType, string handler)
        {
            return DelegateFactory.p(delegateType, this, handler);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    grpContract = (GroupBox)target;
                    break;
                case 2:
                    lblContractType = (TextBlock)target;
                    break;
                case 3:
                    lblContractLength = (TextBlock)target;
                    break;
                case 4:
                    lblContractEnd = (TextBlock)target;
                    break;
                case 5:
                    lblContractSalary = (TextBlock)target;
                    break;
                case 6:
                    lblContractBonus = (TextBlock)target;
                    break;
                case 7:
                    lblContractRelease = (TextBlock)target;
                    break;
                case 8:
                    lblContractStatus = (TextBlock)target;
                    break;
                case 9:
                    lblJoined = (TextBlock)target;
                    break;
                case 10:
                    lblSquadStatus = (TextBlock)target;
                    break;
                case 11:
                    lblSquadNumber = (TextBlock)target;
                    break;
                case 12:
                    lblPlayerAge = (TextBlock)target;
                    break;
                case 13:
                    lblInjuryDate = (TextBlock)target;
                    break;
                case 14:
                    lblRecoveryDate = (TextBlock)target;
                    break;
                case 15:
                    lblMedicalNote = (TextBlock)target;
                    break;
                case 16:
                    lblSeverityScore = (TextBlock)target;
                    break;
                case 17:
                    txtExtraDays = (TextBox)target;
                    break;
                case 18:
                    txtDaysOut = (TextBox)target;
                    break;
                case 19:
                    txtRecoveryRate = (TextBox)target;
                    break;
                case 20:
                    txtInactiveRatio = (TextBox)target;
                    break;
                case 21:
                    txtRecoveryNote = (TextBox)target;
                    break;
                case 22:
                    txtReturnDays = (TextBox)target;
                    break;
                case 23:
                    txtFitnessRatio = (TextBox)target;
                    break;
                case 24:
                    chkRecurring = (CheckBox)target;
                    break;
                case 25:
                    chkContagious = (CheckBox)target;
                    break;
                case 26:
                    cmbCause = (ComboBox)target;
                    break;
                case 27:
                    cmbSeriousness = (ComboBox)target;
                    break;
                case 28:
                    cmbAgeRule = (ComboBox)target;
                    break;
                case 29:
                    cmbSeason = (ComboBox)target;
                    break;
                case 30:
                    txtInjuryId = (TextBox)target;
                    break;
                case 31:
                    txtName = (TextBox)target;
                    break;
                case 32:
                    grpTransferDetails = (GroupBox)target;
                    break;
                case 33:
                    lblTransferFee = (TextBlock)target;
                    break;
                case 34:
                    lblTransferDate = (TextBlock)target;
                    break;
                case 35:
                    lblTransferStatus = (TextBlock)target;
                    break;
                case 36:
                    lblUnhappiness = (TextBlock)target;
                    break;
                case 37:
                    chkPhysio = (CheckBox)target;
                    break;
                case 38:
                    chkSpecialist = (CheckBox)target;
                    break;
                case 39:
                    chkInjection = (CheckBox)target;
                    break;
                case 40:
                    chkIsolation = (CheckBox)target;
                    break;
                default:
                    contentLoaded = true;
                    break;
            }
        }
    }
}
