/*
 * Holds an attribute's name, target kind and read-only flag, and builds its display label in
 * ToString. The label is looked up through mainFrm.getString with a path built from the name and
 * the target kind.
 */
using System;
using System.Linq;


namespace Mini_FMRTE 
{
    public class AttrbiuteItem
    {
        private AttributeObjectType _destinationType;
        private string _attributeName;
        private bool _readOnly;

        /// <summary>
        /// This constructor leaves AttributeName null, so it must be set before ToString runs.
        /// </summary>
        public AttrbiuteItem() { }
        public AttrbiuteItem(string attribute, AttributeObjectType dest)
        {
            _attributeName = attribute;
            _destinationType = dest;
            _readOnly = false;
        }

        public AttrbiuteItem(string attribute, AttributeObjectType dest, bool readOnly)
        {
            _attributeName = attribute;
            _destinationType = dest;
            _readOnly = readOnly;

        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }

        }

        public String AttributeName
        {
            get { return _attributeName; }
            set { _attributeName = value; }
        }

        public AttributeObjectType DestinationType
        {
            get { return _destinationType; }
            set { _destinationType = value; }
        }

        public override string ToString()
        {
            string sAttribName = "";

            // A dotted name such as "A.B" becomes "/MainWindow/MiniFMRTE/A/B/@Name", and the
            // target kind is ignored.
            if(_attributeName.Contains("."))
            {
                string attribName = _attributeName.Replace(".", "/");
                sAttribName = mainFrm.getString("/MainWindow/MiniFMRTE/" + attribName + "/@Name");
            }
            else if (_destinationType == AttributeObjectType.Player)
            {
                sAttribName = mainFrm.getString("/MainWindow/MiniFMRTE/Player/" + _attributeName + "/@Name");

            }
            else if (_destinationType == AttributeObjectType.Coach)
            {
                sAttribName = mainFrm.getString("/MainWindow/MiniFMRTE/Staff/" + _attributeName + "/@Name");

            }


            // Club and Gamer targets whose name has no dot return an empty string.
            return sAttribName;
        }

    }
}
