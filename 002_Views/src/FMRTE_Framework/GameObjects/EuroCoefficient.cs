/*
 * Wraps one float in the game process's memory, read and written at the resolved uid itself with
 * no field offset added.
 */
namespace FMRTE_Framework.GameObjects
{
    internal sealed class EuroCoefficient : BaseObject
    {
        public EuroCoefficient(uint uid)
            : base(uid)
        {
        }

        public float Coefficient
        {
            get
            {
                return ProcessMemory.ReadFloat(SubAddress.Resolve(this.uid));
            }
            set
            {
                ProcessMemory.WriteFloat(value, SubAddress.Resolve(this.uid));
            }
        }
    }
}
