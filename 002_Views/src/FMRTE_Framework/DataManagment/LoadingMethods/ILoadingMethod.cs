/*
 * Contract for a loading strategy with an initial load and a separate load of the remaining data.
 */
using GarsaNia.Managers;

namespace FMRTE_Framework.DataManagment.LoadingMethods
{
    public interface ILoadingMethod
    {
        void LoadData();
        void LoadRemainingData();
    }
}
