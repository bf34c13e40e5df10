/*
 * Pairs an attribute name with its destination object type and a read-only flag, and turns that
 * pairing into a display label. ToString checks for the "_VALUE_DATE" suffix first and then the
 * destination type. The format pattern comes from Translator, and any other type gives an empty
 * label.
 */
using System;
using System.Linq;
using InfoPoint;
using FM2015Helper;
using InfoPoint.FMRTE;

namespace Mini_FMRTE 
{
    public class AttrbiuteItem
    {
        private AttributeObjectType _destType;
        private string _attrName;
        private bool _readOnly = false;

        public AttrbiuteItem()
        {}

        public AttrbiuteItem(string attribute, AttributeObjectType dest)
        {
            this._attrName = attribute;
            this._destType = dest;
            this._readOnly = false;
        }

        public AttrbiuteItem(string attribute, AttributeObjectType dest,bool readOnly)
        {
            this._attrName = attribute;
            this._destType = dest;
            this._readOnly = readOnly;
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        public string AttributeName
        {
            get { return _attrName; }
            set { _attrName = value; }
        }

        public AttributeObjectType DestinationType
        {
            get { return _destType; }
            set { _destType = value; }
        }

        public override string ToString()
        {
            string s = "";
            // The name check wins over the destination type, so a Wild attribute ending in
            // "_VALUE_DATE" still gets the formatted-name label.
            if (_attrName.Contains("_VALUE_DATE"))
            {
                // For "BIRTH_VALUE_DATE", atr becomes "BIRTH". The pattern then receives "BIRTH"
                // as {0} and the full name as {1}.
                string atr = _attrName.Replace("_VALUE_DATE", "");
                s = string.Format(Translator.Translate("attr_NameFormated=[{1}]@{0}"), atr, _attrName);
            }
            else if (_destType == AttributeObjectType.Wild)
                s = string.Format(Translator.Translate("Wild={0}@{0}"), _attrName);
            else if (_destType == AttributeObjectType.Document)
                s = string.Format(Translator.Translate("Document={0}@{0}"), _attrName);

            // Stays "" when no branch matched.
            return s;
        }
    }
}
