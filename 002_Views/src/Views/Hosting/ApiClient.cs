using Microsoft.Extensions.Logging;

namespace Views;

/// <summary>
/// The client of the editor's web service: the logger it reports to and the two values it is
/// created with.
/// </summary>
internal sealed class ApiClient
{
    private readonly ILogger logger;

    public ApiClient(ILogger logger, string clientName, string clientKey)
    {
        this.logger = logger;
        ClientName = clientName;
        ClientKey = clientKey;
    }

    public string ClientName { get; }

    public string ClientKey { get; }
}
