using System;

// The proxy a view's generated code calls for the address of its markup.
internal static class du
{
    internal static Uri e(string uri, UriKind kind) => new Uri(uri, kind);
}
