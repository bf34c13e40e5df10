/*
 * Code-behind that loads the control's XAML in its constructor and exposes two public
 * address-to-character pairs for callers to set.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework.IO;

namespace Views;

/// <summary>
/// Interaction logic for ClubControl.xaml
/// </summary>
internal partial class ClubControl : UserControl
{
    /// <summary>
    /// Both pairs start as default(KeyValuePair), with a default key and the '\0' character, until
    /// assigned.
    /// </summary>
    public KeyValuePair<Address, char> CurrentContent;
    public KeyValuePair<Address, char> SecondKeyEntry;

    public ClubControl()
    {
        InitializeComponent();
    }
}
