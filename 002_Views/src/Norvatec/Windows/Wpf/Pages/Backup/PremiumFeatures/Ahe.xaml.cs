using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages.Backup.PremiumFeatures;

/// <summary>
/// Interaction logic for BackupLicense.xaml.
/// </summary>
public partial class BackupLicense : UserControl, IBackupSubPage
{
    public BackupLicense()
    {
        // Builds the fixed XAML layout; named elements stay null until this runs.
        InitializeComponent();
    }

    /// <inheritdoc cref="IBackupSubPage.BackupDone"/>
    public event EventHandler BackupDone = null!;
}
