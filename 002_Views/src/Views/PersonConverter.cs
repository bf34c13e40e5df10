namespace Views
{
    /// <summary>
    /// Only specialises DecimalConverter for Person.
    /// </summary>
    internal class PersonConverter : DecimalConverter<FMRTE_Framework.GameObjects.Person>
    {
    }
}
