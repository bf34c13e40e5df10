using FMRTE_Framework.GameObjects;

namespace Views;

/// <summary>
/// Builds the closable tab that shows one game object; Matches tells whether this builder handles it.
/// </summary>
internal interface ITabBuilder
{
    bool Matches(BaseObject obj);

    ClosableTabItem CreateTabs(BaseObject obj);
}
