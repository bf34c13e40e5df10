/*
 * Internal interface exposing a settable value typed as RelationPermanent, a byte-based enum.
 */
namespace FMRTE_Framework.GameObjects
{
    interface IRelationPermanent
    {
        RelationPermanent Permanent { get; set; }
    }
}
