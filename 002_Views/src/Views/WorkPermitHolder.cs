/*
 * Wraps a work permit rule and exposes its rule type, decision date and decision type as
 * properties read from the current rule.
 */
namespace Views
{
    using System.Diagnostics;
    using FMRTE_Framework.GameObjects;

    internal class WorkPermitHolder
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private WorkPermitRule rule;

        public WorkPermitHolder(WorkPermitRule workPermitRule)
        {
            Rule = workPermitRule;
        }

        public WorkPermitRule Rule
        {
            get => rule;
            set => rule = value;
        }

        /// <summary>
        /// These derived values are read through Rule on every access, so assigning a new Rule
        /// changes all three immediately.
        /// </summary>
        public WorkPermitRuleType RuleType
        {
            get => Rule.RuleType;
        }

        public DecisionDate DecisionDate
        {
            get => Rule.DecisionDate;
        }

        public DecisionType DecisionType
        {
            get => Rule.DecisionType;
        }
    }
}
