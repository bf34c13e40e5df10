using FMRTE_Framework.GameObjects;

namespace Views;

/// <summary>
/// The game the mini window works on: the editor's open game, ready when one is open.
/// </summary>
internal sealed class GameSession
{
    private GameSession(EditorDocument document)
    {
        Document = document;
    }

    public EditorDocument Document { get; }

    public SessionState State => Document != null ? SessionState.Ready : SessionState.NotLoaded;

    public static GameSession Create(GameContext context) => new GameSession(Watcher.Document);
}

internal enum SessionState
{
    NotLoaded,
    Ready
}

internal sealed class ObjectBuildOptions
{
    public bool IncludeHidden { get; set; }

    public bool UseCache { get; set; }
}

/// <summary>
/// Gives the mini window the object the game shows now, from its session.
/// </summary>
internal sealed class ObjectBuilder
{
    private readonly GameSession session;

    private ObjectBuilder(GameSession session, ObjectBuildOptions options)
    {
        this.session = session;
        Options = options;
    }

    public ObjectBuildOptions Options { get; }

    public static ObjectBuilder Create(GameSession session, ObjectBuildOptions options) => new ObjectBuilder(session, options);

    /// <summary>
    /// The object the game's current screen shows, null when no game is open or it shows none.
    /// </summary>
    public BaseObject GetActiveObject() => session.State == SessionState.Ready ? session.Document.CurrentObject : null;
}
