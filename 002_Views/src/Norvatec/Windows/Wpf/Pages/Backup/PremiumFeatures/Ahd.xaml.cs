/*
 * WPF user control for another backup sub-page, built the same way: the constructor loads the XAML
 * markup, and the class declares the BackupDone event for IBackupSubPage.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages.Backup.PremiumFeatures;

/// <summary>
/// Interaction logic for BackupFunctionalityPT.xaml.
/// </summary>
public partial class BackupFunctionalityPT : UserControl, IBackupSubPage
{
    public BackupFunctionalityPT()
    {
        // Loads the XAML markup; it must run before any named element of the page is touched.
        InitializeComponent();
    }

    /// <inheritdoc cref="IBackupSubPage.BackupDone"/>
    public event EventHandler BackupDone = null!;
}
