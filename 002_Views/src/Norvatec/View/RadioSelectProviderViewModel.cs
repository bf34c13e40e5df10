namespace Norvatec.View
{
    /// <summary>
    /// The radio selection view's model: whether the choice it offers is the Turkish one.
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
