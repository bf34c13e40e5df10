using System.Net.Http;
using Microsoft.Extensions.Logging;
using Norvatec.Framework.IO.Http.OAuth;

namespace Views;

/// <summary>
/// The HTTP client the editor's web calls go through, with the store of the user's sign-in token.
/// </summary>
internal sealed class HttpClientService
{
    private readonly ILogger logger;

    public HttpClientService(HttpClient client, ILogger logger, ISettingsStore<OAuthToken> tokens)
    {
        Client = client;
        this.logger = logger;
        Tokens = tokens;
    }

    public HttpClient Client { get; }

    public ISettingsStore<OAuthToken> Tokens { get; }
}

/// <summary>
/// The HTTP client the editor checks its connection with.
/// </summary>
internal sealed class ConnectivityService
{
    private readonly ILogger logger;

    public ConnectivityService(HttpClient client, ILogger logger)
    {
        Client = client;
        this.logger = logger;
    }

    public HttpClient Client { get; }
}
