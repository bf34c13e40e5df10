using System;

namespace Norvatec.Framework.IO.Http.OAuth;

/// <summary>
/// The user's sign-in token for the editor's web service, kept by the settings store between runs.
/// </summary>
internal sealed class OAuthToken
{
    public string AccessToken { get; set; }

    public DateTime ExpiresAt { get; set; }
}
