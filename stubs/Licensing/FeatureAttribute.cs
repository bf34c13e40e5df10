// Stand-in for the licensing runtime's protection attributes (not served by any registry). The attribute
// only marks a method as a licensed feature; it grants nothing, and the editor's own checks stay in force.
using System;

namespace Slps.ProtectionAttributes
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class FeatureAttribute : Attribute
    {
        public FeatureAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
