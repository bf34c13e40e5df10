
/*
 * Contract for getting and setting one property on a target object through object-typed values.
 */
namespace FMRTE_Framework.FastDynamicPropertyAccessor
{
    public interface IPropertyAccessor
    {
        object Get(object target);
        void Set(object target, object value);
    }
}
