namespace Views
{
    /// <summary>
    /// How a numeric spinner compares: the leading sign of its text.
    /// </summary>
    public enum SpinnerState
    {
        EqualTo,
        GreaterThan,
        LessThan
    }
}
