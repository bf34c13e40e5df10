/*
 * Three severity levels; ERROR is 0 and so is the default value.
 */
namespace FMRTE_Framework.Exceptions
{
    public enum Exception_Type
    {
        ERROR, WARNING, INFORMATION
    }
    
}
