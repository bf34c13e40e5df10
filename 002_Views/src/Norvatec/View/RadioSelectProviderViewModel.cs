namespace Norvatec.View
{
    /// <summary>
    /// The radio selection view's model: the flag the view is made with.
    /// </summary>
    internal sealed class RadioSelectProviderViewModel
    {
        public RadioSelectProviderViewModel(bool isTurkish)
        {
            IsTurkish = isTurkish;
        }

        public bool IsTurkish { get; }
    }
}
