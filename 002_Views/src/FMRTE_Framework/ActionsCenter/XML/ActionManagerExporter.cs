/*
 * Holds one command entry (command text, category, registered flag and its ActionList) in the
 * shape XmlSerializer reads and writes under an ActionManager root element, with each public
 * property mapping one child element onto a private field.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using FMRTE_Framework.ActionsCenter;

namespace FMRTE_Framework.ActionsCenter.XML
{
    [XmlRoot("ActionManager")]
    public class ActionManagerExporter
    {
        private bool isReg = false;
        private string cmd;
        private string cat;
        private ActionList actions;
        public ActionManagerExporter(string cmd, string cat, bool isreg, ActionList acts)
        {
            this.isReg = isreg;
            this.cmd = cmd;
            this.cat = cat;
            actions = acts;
        }
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it starts with an empty ActionList
        /// and leaves command and category null until set.
        /// </summary>
        public ActionManagerExporter()
        {
            actions = new ActionList();
        }

        [XmlElement("Command")]
        public string Command
        {
            get { return this.cmd; }
            set { cmd = value; }
        }

        [XmlElement("Category")]
        public string Category
        {
            // Category must be set before this is read, because ToUpper is called on it; a stored
            // "Bcd" is written out as "BCD".
            get { return this.cat.ToUpper(); }
            set { cat = value; }
        }
        
        [XmlElement("Registered")]
        public bool Registered
        {
            get { return isReg; }
            set { isReg = value; }
        }
        
        [XmlElement("Actions")]
        public ActionList Actions
        {
            get { return this.actions; }
            set { actions = value; }
        }

        public override string ToString()
        {
            return cmd;
        }
    }
}
