using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A nation's regulations, as the newer editor's work-permit page reaches them.
    /// </summary>
    internal sealed class NationRegulations
    {
        public NationRegulations(Nation nation)
        {
            WorkPermit = new WorkPermitRegulations(nation.Address + (uint)CountryOffsets.WorkPermitRules.Offset);
        }

        public WorkPermitRegulations WorkPermit { get; }
    }

    /// <summary>
    /// The work-permit rules of a nation: a list in the nation's record, read afresh on each get.
    /// </summary>
    internal sealed class WorkPermitRegulations
    {
        private readonly uint address;

        public WorkPermitRegulations(uint address)
        {
            this.address = address;
        }

        public WorkPermitRuleList Rules
        {
            get { return new WorkPermitRuleList(address); }
        }
    }

    /// <summary>
    /// The rules of one nation's list in the game's memory: the list holds the address of its first
    /// rule and the rule count right after it; the rules lie back to back.
    /// </summary>
    internal sealed class WorkPermitRuleList : List<WorkPermitRule>
    {
        private readonly uint address;

        public WorkPermitRuleList(uint address)
        {
            this.address = address;
            var count = Pointer.GetCount(address);
            var arrayAddress = Pointer.GetAddress(address);
            for (var index = 0; index < count; index++)
            {
                Add(new WorkPermitRule((uint)(arrayAddress + index * CountryOffsets.WorkPermitRules.Length)));
            }
        }

        /// <summary>
        /// Takes the rule out of the nation's list in the game: the last rule moves into its place
        /// and the count drops by one. A rule of another list is not removed.
        /// </summary>
        public new bool Remove(WorkPermitRule rule)
        {
            if (!Exists(item => item == rule))
            {
                return false;
            }

            var last = this[Count - 1];
            if (last != rule)
            {
                ProcessManager.WriteBytes(ProcessManager.ReadBytes(last.Address, CountryOffsets.WorkPermitRules.Length), rule.Address);
            }

            RemoveAt(Count - 1);
            Pointer.SetCount(address, (byte)Count);
            return true;
        }
    }
}
