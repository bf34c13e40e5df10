namespace FMRTE_Framework.CheckForUpdates
{
    /// <summary>
    /// Where the update check posts to: the server's site and the path of the request, over https.
    /// </summary>
    internal class CredentialInfo
    {
        public CredentialInfo(string site, string user, string password, string requestPath)
        {
            Site = site;
            RequestPath = requestPath;
        }

        public string Site { get; private set; }

        public string RequestPath { get; private set; }

        /// <summary>
        /// The site is used as it is, without resolving it to an address first.
        /// </summary>
        public bool NeedResolver
        {
            get { return false; }
        }

        /// <summary>
        /// The scheme the request is sent with.
        /// </summary>
        public string SslPass
        {
            get { return "https"; }
        }
    }
}
