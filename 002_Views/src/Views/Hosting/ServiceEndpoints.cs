namespace Views;

/// <summary>
/// The addresses of the editor's web service, built once at start and handed out by the host.
/// </summary>
internal sealed class ServiceEndpoints
{
    public string Name { get; set; }

    public string PrimaryAddress { get; set; }

    public string SecondaryAddress { get; set; }

    public string Tag { get; set; }
}
