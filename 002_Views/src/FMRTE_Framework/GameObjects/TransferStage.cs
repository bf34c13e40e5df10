/*
 * A single stage, CONTRACT_ACCEPTED at 0x13 (19); zero has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum TransferStage
    {
        CONTRACT_ACCEPTED = 0x13,
    }
}
