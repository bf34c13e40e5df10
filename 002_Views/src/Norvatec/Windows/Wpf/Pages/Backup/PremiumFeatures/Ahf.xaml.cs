using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Pages.Backup.PremiumFeatures;

/// <summary>
/// Interaction logic for BackupLicensePT.xaml.
/// </summary>
public partial class BackupLicensePT : UserControl, IBackupSubPage
{
	public BackupLicensePT()
	{
		// Builds the fixed XAML layout; named elements are null before it.
		InitializeComponent();
	}

	/// <inheritdoc cref="IBackupSubPage.BackupDone"/>
	public event EventHandler BackupDone = null!;
}
