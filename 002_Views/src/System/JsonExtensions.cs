using System;
using System.Text;
using System.Net;
using Microsoft.CSharp;
using Newtonsoft.Json;

namespace System
{
    /// <summary>
    /// Defines extension methods to help with Json Downloads
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// Downloads a pre-parsed conversion of Json string into a dynamic
        /// json object
        /// </summary>
        public static dynamic GetDynamicJsonObject(this Uri uri)
        {
            // The client is disposed after the call. Network failures surface as WebException, and
            // malformed JSON as a Json.NET exception. The result is read dynamically.
            using (var w = new WebClient())
            {
                w.Encoding = System.Text.Encoding.UTF8;
                // Some servers refuse requests that have no User-Agent header.
                w.Headers["User-Agent"] = "Chicken Bone";
                return JsonConvert.DeserializeObject<dynamic>(w.DownloadString(uri.ToString()));
            }
        }
    }
}
