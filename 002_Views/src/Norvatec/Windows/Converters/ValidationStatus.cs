namespace Norvatec.Windows
{
    /// <summary>
    /// How a proposed contract swap checks out, as the swap converters colour it.
    /// </summary>
    public enum SwapValidationStatus
    {
        Valid,
        ValidWithWarning,
        Invalid,
        Swappable,
        Conflicted
    }

    public enum StateOrProvinceValidationStatus
    {
        Valid,
        Invalid
    }
}
