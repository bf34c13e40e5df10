namespace Views
{
    /// <summary>
    /// Only specialises TypedListConverter for Person.
    /// </summary>
    internal class PersonConverter : TypedListConverter<FMRTE_Framework.GameObjects.Person>
    {
    }
}
