using System;
using System.Reflection;

namespace FMRTE_Framework.FastDynamicPropertyAccessor
{
    /// <summary>
    /// Reads and writes one named property of a type.
    /// </summary>
    public class PropertyAccessor : IPropertyAccessor
    {
        private readonly PropertyInfo property;

        public PropertyAccessor(Type targetType, string propertyName)
        {
            property = targetType.GetProperty(propertyName);
        }

        public object Get(object target)
        {
            return property.GetValue(target, null);
        }

        public void Set(object target, object value)
        {
            property.SetValue(target, value, null);
        }
    }
}
