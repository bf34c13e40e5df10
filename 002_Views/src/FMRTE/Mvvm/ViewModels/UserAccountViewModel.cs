using System;
using System.Threading.Tasks;

namespace Fmrte.Mvvm.ViewModels.User;

/// <summary>
/// The signed-in user as the settings store keeps it. The sign-in service is not to be had: no
/// server indexes or caches anything for the user, so the two waits end at once and the account
/// holds only what its settings file holds.
/// </summary>
internal sealed class UserAccountViewModel : ViewModel
{
    private string userName;

    public string UserName
    {
        get => userName;
        set => RaiseAndSetIfChanged(ref userName, value);
    }

    public Task WaitForIndexingAsync() => Task.CompletedTask;

    public Task EnsureCacheIsPopulated(bool force, TimeSpan timeout) => Task.CompletedTask;
}
