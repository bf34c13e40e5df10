using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FMRTE_Framework.FileIO;

namespace FMRTE_Framework.Freezer
{
    /// <summary>
    /// Presents the configuration for the freezer window
    /// </summary>
    [Serializable]
    [XmlRoot("Config")]
    public class FreezerConfig
    {
        private List<int> frozenPlayers;
        private List<int> frozenStaff;

        /// <summary>
        /// Constructor
        /// </summary>
        public FreezerConfig()
        {
            // Both lists start empty, so a new config reports no frozen IDs rather than null.
            frozenPlayers = new List<int>();
            frozenStaff = new List<int>();
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets the frozen players.
        /// </summary>
        /// <value>
        /// The frozen players.
        /// </value>
        public List<int> FrozenPlayers
        {
            get { return frozenPlayers; }
            // The setter keeps the caller's list reference without copying, so later edits to that
            // list show here. A null value is stored too.
            set { frozenPlayers = value; }
        }

        /// <summary>
        /// Gets or sets the frozen staff.
        /// </summary>
        /// <value>
        /// The frozen staff.
        /// </value>
        public List<int> FrozenStaff
        {
            get { return frozenStaff; }
            set { frozenStaff = value; }
        }
        #endregion

    } //End FreezerConfig class
} //End FMRTE_Framework.Freezer
