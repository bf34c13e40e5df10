/*
 * Carries one attribute's name, its AttributeObjectType destination and a read-only flag, set
 * through the constructors or the matching properties; ToString gives back the name.
 */
using Norvatec.Framework.Extensions;

namespace Norvatec.Windows.Wpf.MiniFmrte;

public class AttrbiuteItem
{
    private AttributeObjectType dest;
    private string self;
    private bool readOnly;

    /// <summary>
    /// Leaves the name null, the destination at its default value and ReadOnly false until the
    /// properties are set.
    /// </summary>
    public AttrbiuteItem() {}

    public AttrbiuteItem(string attribute, AttributeObjectType dest) {
      this.self = attribute;
      this.dest = dest;
    }

    public AttrbiuteItem(string attribute, AttributeObjectType dest, bool readOnly) {
      this.self = attribute;
      this.dest = dest;
      this.readOnly = readOnly;
    }

    public bool ReadOnly {
        get { return readOnly; }
        set { this.readOnly = value; }
    }

    public string AttributeName {
        get { return self; }
        set { this.self = value; }
    }


    public AttributeObjectType DestinationType {
        get { return dest; }
        set { this.dest = value; }
    }

    public override string ToString() {
        // string.ToString returns the same string, so both branches return the name; a null name
        // throws NullReferenceException here.
        string val = self.ToString();
        bool def = val.IsDefault();

        if (def)
            val = self;

        return val;
    }
}
