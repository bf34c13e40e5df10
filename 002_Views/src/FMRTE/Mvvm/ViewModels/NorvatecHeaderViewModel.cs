using System;
using Fmrte.Mvvm.ViewModels.User;
using Microsoft.Extensions.DependencyInjection;

namespace Fmrte.Mvvm.ViewModels;

/// <summary>
/// The header over the main window's tabs: its title and whether a user is signed in.
/// </summary>
internal sealed class NorvatecHeaderViewModel : ViewModel
{
    private string title;
    private bool isSignedIn;

    public NorvatecHeaderViewModel(string title, bool isSignedIn)
    {
        this.title = title;
        this.isSignedIn = isSignedIn;
    }

    public string Title
    {
        get => title;
        set => RaiseAndSetIfChanged(ref title, value);
    }

    public bool IsSignedIn
    {
        get => isSignedIn;
        set => RaiseAndSetIfChanged(ref isSignedIn, value);
    }

    /// <summary>
    /// Reads the signed-in state again from the user account the host holds.
    /// </summary>
    public void Reload(IServiceProvider services)
    {
        UserAccountViewModel account = services.GetService<UserAccountViewModel>();
        IsSignedIn = account != null && !string.IsNullOrEmpty(account.UserName);
    }
}
