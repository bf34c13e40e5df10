/*
 * Builds a single-page closable tab for an Injury, with the InjuryEditPage type as content and a
 * header derived from the injury; CreateTabs assumes Matches returned true.
 */
using FMRTE_Framework.GameObjects;

namespace Views;

class InjuryTabHandler : ITabBuilder
{
	public bool Matches(BaseObject obj)
	{
		return obj is Injury;
	}

	public ClosableTabItem CreateTabs(BaseObject obj)
	{
		Injury injury = obj as Injury;

		ClosableTabItem result = new ClosableTabItem();
		result.Header = SelfHolder230.Invoke(injury);
		result.Content = typeof(InjuryEditPage);
		TabPageInitializer.p(result, StringTable.Get(22722));
		CompetitionLabelUpdater.p(result, injury);
		return result;
	}
}
