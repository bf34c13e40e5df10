using System;

// The view shells' "not supported" proxy: what an accessor that offers nothing throws.
internal static class ni
{
    internal static Exception j() => new NotSupportedException();
}
