using System;
using System.Runtime.InteropServices;
using System.Text;
using FMRTE.Tests.Memory;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.SupportedVersions;

namespace FMRTE.Tests.GameObjects
{
    /// <summary>
    /// Lays game records out in the test's own memory for the 11.3 Steam build's tables and makes
    /// that build the loaded version.
    /// </summary>
    internal sealed class GameLayout
    {
        private readonly int start;
        private int next;

        public readonly STEAM_11_3 Version = new STEAM_11_3();

        public GameLayout()
        {
            start = TestMemory.Map(0, 0x4000);
            next = start;
            TestMemory.AttachToSelf();
            TestMemory.Map(Version.MemoryAddresses.CurrentDateTime.Address, 4);
            Global.setGameVersion(Version);
        }

        public int Block(int size)
        {
            int block = next;
            next += (size + 15) & ~15;
            return block;
        }

        /// <summary>
        /// A player record pointing to its skills block.
        /// </summary>
        public int Player(out int skills)
        {
            int record = Block(PlayerOffsets.PlayerLength);
            skills = Block(128);
            Int(record + PlayerOffsets.SkillsAddress, skills);
            return record;
        }

        public void Int(int address, int value) { Marshal.WriteInt32((IntPtr)address, value); }
        public void Short(int address, short value) { Marshal.WriteInt16((IntPtr)address, value); }

        /// <summary>
        /// A game date: the day of the year from 0, then the year.
        /// </summary>
        public void Date(int address, DateTime date)
        {
            Short(address, (short)(date.DayOfYear - 1));
            Short(address + 2, (short)date.Year);
        }

        public void GameDate(DateTime date)
        {
            Date(Version.MemoryAddresses.CurrentDateTime.Address, date);
        }

        /// <summary>
        /// A list the descriptor locates: its word points to the list, whose words BytesToSkip in
        /// point to the first element and past the last.
        /// </summary>
        public void List(FMRTE_Framework.Attributes.MemoryAddressAttribute descriptor, params int[] elements)
        {
            int list = Block(descriptor.BytesToSkip + 8);
            int first = Block(4 * elements.Length);
            for (int i = 0; i < elements.Length; i++)
                Int(first + 4 * i, elements[i]);
            Int(list + descriptor.BytesToSkip, first);
            Int(list + descriptor.BytesToSkip + 4, first + 4 * elements.Length);
            TestMemory.Map(descriptor.Address, 4);
            Int(descriptor.Address, list);
        }

        /// <summary>
        /// The UTF-16 text, ended by a zero character.
        /// </summary>
        public int Text(string text)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(text + "\0");
            int address = Block(bytes.Length);
            Marshal.Copy(bytes, 0, (IntPtr)address, bytes.Length);
            return address;
        }

        /// <summary>
        /// A name record: its first word points to the UTF-16 text.
        /// </summary>
        public int Name(string text)
        {
            int record = Block(4);
            Int(record, Text(text));
            return record;
        }
    }
}
