/*
 * Describes one selectable attribute: its property path on the target object, the kind of object
 * it belongs to, and whether its value may be edited. Instances are created for the attribute
 * combo lists. ToString supplies the text for an attribute by building a lookup path for
 * mainFrm.getString.
 */
using System;
using System.Linq;

namespace Mini_NORVATEC
{
    public class AttrbiuteItem
    {
        AttributeObjectType _destinationType;
        string _attributeName;
        bool _readOnly;

        public AttrbiuteItem()
        {
        }

        public AttrbiuteItem(string attribute, AttributeObjectType dest)
        {
            this._attributeName = attribute;
            this._destinationType = dest;
            this._readOnly = false;
        }

        public AttrbiuteItem(string attribute, AttributeObjectType dest,bool readOnly)
        {
            this._attributeName = attribute;
            this._destinationType = dest;
            this._readOnly = readOnly;
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        public string AttributeName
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
            string result = "";

            if (_attributeName.Contains("."))
            {
                string attname = _attributeName.Replace(".", "/");
                result = mainFrm.getString("/MainWindow/MiniNORVATEC/" + attname + "/@Name");
            }
            else if (_destinationType == AttributeObjectType.Player)
            {
                result = mainFrm.getString("/MainWindow/MiniNORVATEC/Player/" + _attributeName + "/@Name");
            }
            else if (_destinationType == AttributeObjectType.Coach)
            {
                result = mainFrm.getString("/MainWindow/MiniNORVATEC/Staff/" + _attributeName + "/@Name");
            }

            return result;
        }
    }
}
