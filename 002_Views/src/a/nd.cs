using System;

// The view shells' "not supported" proxy: what an accessor that offers nothing throws.
internal static class nd
{
    internal static Exception e() => new NotSupportedException();
}
