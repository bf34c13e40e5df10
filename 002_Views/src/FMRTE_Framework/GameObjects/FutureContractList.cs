using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The three words a player record holds for the contracts that start later: the first
    /// contract, the second, and their number.
    /// </summary>
    internal sealed class FutureContractList
    {
        public FutureContractList(uint address)
        {
            First = (uint)ProcessManager.ReadInt32(address);
            Second = (uint)ProcessManager.ReadInt32(address + Constants.GeneralValues.POINTER_SIZE);
            NumberOfContracts = (uint)ProcessManager.ReadInt32(address + Constants.GeneralValues.POINTER_SIZE * 2);
        }

        public uint First { get; set; }
        public uint Second { get; set; }
        public uint NumberOfContracts { get; set; }
    }
}
