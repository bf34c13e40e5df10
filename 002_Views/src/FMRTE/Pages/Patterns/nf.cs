using System;

// The view shells' "not supported" proxy: what an accessor that offers nothing throws.
internal static class nf
{
    internal static Exception g() => new NotSupportedException();
}
