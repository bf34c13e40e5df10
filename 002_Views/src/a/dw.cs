using System;

// The proxy a view's generated code calls to bind an event handler of the view by its name.
internal static class dw
{
    internal static Delegate e(Type delegateType, object target, string handler) => Delegate.CreateDelegate(delegateType, target, handler);
}
