using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The lists of a nation record (Pointer.GetAddress, Pointer.GetCount...): each holds the
    /// address of its first item, and its item count right after that address.
    /// </summary>
    internal static class PointerLists
    {
        extension(Pointer)
        {
            public static uint GetAddress(long address) => ProcessManager.ReadUInt32(address);
            public static void SetAddress(uint value, long address) => ProcessManager.WriteUInt32(value, address);
            public static int GetCount(long address) => ProcessManager.ReadInt32(address + 4);
            public static void SetCount(long address, byte count) => ProcessManager.WriteInt32(count, address + 4);
        }
    }
}
