using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using FMRTE_Framework.GameObjects;
using System.Xml;

namespace FMRTE_Framework.ActionsCenter
{
    /// <summary>
    /// Represents a collection of actions
    /// </summary>
    [Serializable]
    [XmlRoot("ActionsList")]
    public partial class ActionList
    {
        /// <summary>
        /// The actions
        /// </summary>
        private List<FMAction> _Actions;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionList"/> class.
        /// </summary>
        public ActionList()
        {
            // Starts empty, so a new list saves an empty file and serializes with no Action
            // elements.
            _Actions = new List<FMAction>();
        }

        /// <summary>
        /// Adds the action.
        /// </summary>
        /// <param name="act">The act.</param>
        public void addAction(FMAction act)
        {
            // Duplicates are kept; the same action can be added and saved more than once.
            _Actions.Add(act);
        }

        /// <summary>
        /// Removes the action.
        /// </summary>
        /// <param name="act">The act.</param>
        public void remAction(FMAction act)
        {
            // Only the first matching entry is removed, and an action not in the list is ignored.
            _Actions.Remove(act);
        }

        /// <summary>
        /// Clears all the added action
        /// </summary>
        public void clearActions()
        {
            _Actions.Clear();
        }

        /// <summary>
        /// Gets or sets the actions.
        /// </summary>
        /// <value>
        /// The actions.
        /// </value>
        [XmlElement("Action")]
        public List<FMAction> Actions
        {
            // Returns the internal list itself, so changes made through it change this ActionList.
            get { return _Actions; }
            set { _Actions = value; }
        }

        /// <summary>
        /// Takes the action.
        /// </summary>
        /// <param name="actNode">The act node.</param>
        /// <param name="player">The player.</param>
        private void takeAction(string actNode, Player player)
        {
        }
        /// <summary>
        /// Takes the action.
        /// </summary>
        /// <param name="item">The item.</param>
        private void takeAction(XmlNode item)
        {
        }
    }
}
