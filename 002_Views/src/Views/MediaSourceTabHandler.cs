using FMRTE_Framework.GameObjects;

namespace Views;

/// <summary>
/// Media source tabs have one editor page; as elsewhere, the cast assumes Matches was checked
/// first.
/// </summary>
class MediaSourceTabHandler : ITabBuilder
{
	public bool Matches(BaseObject obj)
	{
		return obj is MediaSource;
	}

	public ClosableTabItem CreateTabs(BaseObject obj)
	{
		MediaSource mediaSource = obj as MediaSource;

		ClosableTabItem result = new ClosableTabItem();
		result.Header = SelfHolder266.Invoke(mediaSource);
		result.Content = typeof(MediaPageEditor);
		TabPageInitializer.p(result, StringTable.Get(23010));
		CompetitionLabelUpdater.p(result, mediaSource);
		return result;
	}
}
