using FMRTE_Framework.Helpers;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// One work-permit rule of a nation, in game memory: its type, when and how the decision is
    /// taken, its threshold and how many days a refusal holds. Every property reads or writes live
    /// memory.
    /// </summary>
    internal sealed class WorkPermitRule : BaseObject
    {
        public WorkPermitRule(uint address)
            : base(address)
        {
        }

        public WorkPermitRuleType RuleType
        {
            get { return (WorkPermitRuleType)Pool.ReadByte(Address + (uint)CountryOffsets.WprRuleType); }
            set { Pool.WriteByte((byte)value, Address + (uint)CountryOffsets.WprRuleType); }
        }

        public DecisionDate DecisionDate
        {
            get { return (DecisionDate)Pool.ReadByte(Address + (uint)CountryOffsets.WprDecisionDate); }
            set { Pool.WriteByte((byte)value, Address + (uint)CountryOffsets.WprDecisionDate); }
        }

        public DecisionType DecisionType
        {
            get { return (DecisionType)Pool.ReadByte(Address + (uint)CountryOffsets.WprDecisionType); }
            set { Pool.WriteByte((byte)value, Address + (uint)CountryOffsets.WprDecisionType); }
        }

        public short Threshold
        {
            get { return Pool.ReadShort(Address + (uint)CountryOffsets.WprThreshold); }
            set { Pool.WriteShort(value, Address + (uint)CountryOffsets.WprThreshold); }
        }

        public short DaysPolicyWillHoldFull
        {
            get { return Pool.ReadShort(Address + (uint)CountryOffsets.WprDaysPolicyWillHoldFull); }
            set { Pool.WriteShort(value, Address + (uint)CountryOffsets.WprDaysPolicyWillHoldFull); }
        }
    }
}
