using System;
using System.Collections.Generic;
using System.Reflection;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    internal partial class BaseObject
    {
        internal BaseObject(int address)
            : this((uint)address)
        {
        }

        /// <summary>
        /// Address of the object's record in the game's memory. The other names the game objects
        /// use for it below all read this one value.
        /// </summary>
        public int MemoryAddress
        {
            get { return (int)wMemberOffset; }
            set { wMemberOffset = (uint)value; }
        }

        /// <summary>
        /// The loaded game the object belongs to.
        /// </summary>
        public GameContext GameContext => GameContext.Current;

        internal uint Address { get { return wMemberOffset; } }
        internal uint BaseAddress { get { return wMemberOffset; } }
        internal uint Offset { get { return wMemberOffset; } }
        internal uint UniqueID { get { return wMemberOffset; } }
        internal uint uniqueKey { get { return wMemberOffset; } }
        internal uint SafeAddress { get { return wMemberOffset; } }
        internal uint _address { get { return wMemberOffset; } }
        internal uint entityAddress { get { return wMemberOffset; } }
        internal uint MemOffset { get { return wMemberOffset; } }
        internal uint p { get { return wMemberOffset; } }
        internal uint KeyValue { get { return wMemberOffset; } }
        internal uint uid { get { return wMemberOffset; } }
        internal uint ptr { get { return wMemberOffset; } }
        internal uint offset { get { return wMemberOffset; } }
        internal uint _offset { get { return wMemberOffset; } }
        internal uint safeAddress { get { return wMemberOffset; } }
        internal uint ObjectAddress { get { return wMemberOffset; } }

        /// <summary>
        /// Reads the game's memory for the object's own members.
        /// </summary>
        protected GameMemoryData Data
        {
            get { return GameMemoryData.Instance; }
        }

        #region Checks the game object classes make their own

        internal virtual bool IsValid() { return true; }
        internal virtual bool Validate() { return true; }
        internal virtual bool ValidateObject() { return true; }
        internal virtual bool CheckIsValidObject() { return true; }
        internal virtual bool IsInitialized() { return true; }
        internal virtual bool IsActive() { return true; }
        internal virtual bool Dataverify() { return true; }
        internal virtual bool isLShowing() { return true; }
        internal virtual bool CheckForAmbiguity() { return false; }
        internal virtual bool IsEmpty() { return false; }
        internal virtual bool IsFakeObject() { return false; }
        internal virtual bool isUnused() { return false; }

        #endregion

        /// <summary>
        /// The address stored at address.
        /// </summary>
        protected static uint GetAddress(long address)
        {
            return (uint)ProcessManager.ReadInt32(address);
        }

        /// <summary>
        /// Follows a dotted property path ("Contract.Wage") from this object; see FindProperty.
        /// </summary>
        internal PropertyInfo GetObjectProperty(string propertyPath, out object value)
        {
            return FindProperty(this, new List<string>(propertyPath.Split('.')), out value);
        }

        /// <summary>
        /// Follows the property path in searchTerms (one property name each) from obj and gives
        /// the last property found and its value; null when a name is not found.
        /// </summary>
        internal static PropertyInfo FindProperty(object obj, List<string> searchTerms, out object value)
        {
            value = obj;
            PropertyInfo property = null;
            foreach (string term in searchTerms)
            {
                if (value == null || term.Length == 0)
                    continue;
                property = value.GetType().GetProperty(term, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    value = null;
                    return null;
                }
                value = property.GetValue(value, null);
            }
            return property;
        }
    }

    /// <summary>
    /// Reads values from the game's memory by address.
    /// </summary>
    internal sealed class GameMemoryData
    {
        public static readonly GameMemoryData Instance = new GameMemoryData();

        /// <summary>
        /// Longest text read, in characters.
        /// </summary>
        private const int MaxTextLength = 0x100;

        public int GetInt32(long address) { return ProcessManager.ReadInt32(address); }
        public uint GetUInt32(long address) { return (uint)ProcessManager.ReadInt32(address); }
        public uint GetPointer(long address) { return (uint)ProcessManager.ReadInt32(address); }
        public byte GetByte(long address) { return ProcessManager.ReadByte(address); }
        public void SetUInt32(uint value, long address) { ProcessManager.WriteInt32((int)value, address); }
        public void SetByte(byte value, long address) { ProcessManager.WriteByte(value, address); }

        /// <summary>
        /// The UTF-16 text at address, up to its terminating 0.
        /// </summary>
        public string GetUTF16String(uint address, FMRTE_Framework.Utility.StringConversionMethod method)
        {
            return ProcessManager.ReadString(address, MaxTextLength * 2);
        }
    }

    /// <summary>
    /// Values the object identity rules compare with.
    /// </summary>
    internal static class Catalyst
    {
        /// <summary>
        /// Lowest hash a loaded object's record holds at offset 0x10.
        /// </summary>
        public static int MinimumValidHash;

        /// <summary>
        /// The object that stands for "no object".
        /// </summary>
        public static BaseObject NullObject;
    }

    /// <summary>
    /// The filter the lists apply to the objects' IDs.
    /// </summary>
    internal static class Filterable
    {
        public static int FilterId;
    }
}
