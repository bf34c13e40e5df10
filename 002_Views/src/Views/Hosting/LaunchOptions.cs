namespace Views;

/// <summary>
/// The switch the editor passes to the copy it starts when it restarts itself, and whether this
/// start was given it.
/// </summary>
internal sealed class LaunchOptions
{
    public string Argument { get; } = StringTable.Get(45320);

    public bool IsRestart { get; private set; }

    public void Apply(string argument)
    {
        IsRestart = argument == Argument;
    }
}
