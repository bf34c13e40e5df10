namespace Views
{
    /// <summary>
    /// Only specialises DecimalConverter for Person.
    /// </summary>
    internal class PersonConverter : DecimalConverter<Norvatec.Framework.GameObjects.Person>
    {
    }
}
