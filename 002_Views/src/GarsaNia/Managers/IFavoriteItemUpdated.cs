/*
 * Contract for objects that receive a parameterless notice when custom favorites change.
 */
namespace GarsaNia.Managers
{
    public interface IFavoriteItemUpdated
    {
        void CustomFavoritesUpdated();
    }
}
