namespace Views;

/// <summary>
/// The components the editor knows, filled by the component builder.
/// </summary>
internal sealed class ComponentRegistry
{
}

/// <summary>
/// Builds the editor's components into the registry from the service address and the local data
/// folder.
/// </summary>
internal sealed class ComponentBuilder
{
    public ComponentBuilder(ComponentRegistry registry, string baseAddress, string dataPath)
    {
        Registry = registry;
        BaseAddress = baseAddress;
        DataPath = dataPath;
    }

    public ComponentRegistry Registry { get; }

    public string BaseAddress { get; }

    public string DataPath { get; }
}
