/*
 * Derives from AttributeEditor2 and adds only an empty parameterless constructor.
 */
namespace Views
{
    internal class ConverterStub : AttributeEditor2
    {
        public ConverterStub()
        {
        }
    }
}
