namespace FMRTE_GUI.windows
{
    using System.Collections.Generic;

    using FMRTE_Framework.DataManagment;
    using FMRTE_Framework.GameObjects;
    using MemoryAddress = FMRTE_Framework.Attributes.MemoryAddressAttribute;

    /// <summary>
    /// Reads objects straight from a list in the game's memory, for the person detection window.
    /// </summary>
    internal sealed class FM_ObjectsInspector
    {
        private static readonly FM_ObjectsInspector instance = new FM_ObjectsInspector();

        public static FM_ObjectsInspector GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// One object for each record the list of the given version locates. The persons list is
        /// read this way before the kinds of its records are known, so every record is made a
        /// Person, whatever kind (such as "Player") the caller looks for.
        /// </summary>
        public List<BaseObject> CreateManyObjectsFromBytes(MemoryAddress list, string kind, FMSupportedVersion version)
        {
            List<BaseObject> objects = new List<BaseObject>();
            foreach (int address in ObjectManager.RecordAddresses(list))
                objects.Add(new Person((uint)address));
            return objects;
        }
    }
}
