/*
 * Builds the main window's player and staff context menus and its shortlists menu from the saved
 * settings and the registered actions, and reads interface text from an XML language document.
 * Menu items carry a file path, an id or an action name in their Tag, and click handlers read it
 * back from the item that raised the event. Text lookups go through FindResourceText, which reads
 * the application-level XmlDataProvider that LoadLanguage and ResetLanguage point at a file. The
 * commands that open tabs and tool windows first check that a game path is set and a game is
 * loaded, and otherwise show an information box. Shortlist files chosen or created through file
 * dialogs are saved in the settings and then opened.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Windows;
using System.Windows.Data;                      // xmldataprovider
using System.Windows.Controls;                  // MenuItem
using System.Windows.Threading;
using FMRTE_GUI.Pages;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.ActionsCenter;

namespace Dialogs {
    /// <summary>
    /// Interaction logic for main.xaml
    /// </summary>
    internal sealed partial class MainWindow: Window
    {
        /// <summary>
        /// Each call replaces PrimaryContextMenu with a new menu, so calling it again rebuilds the
        /// menu rather than adding duplicate items. Every step runs inside one try block, so a
        /// failure part way through is logged and the menu keeps only the items added before it.
        /// </summary>
        private void BuildPrimaryContextMenu()
        {
            try {
                // ShortlistCount becomes -1 when the settings hold no list at all and 0 when the
                // list exists but is empty, so the two cases stay distinct.
                if ( AppPaths.bgz.Shortlists != null ) {
                    this.ShortlistCount = AppPaths.bgz.Shortlists.Count;
                }
                else {
                    this.ShortlistCount = -1;
                }

                this.PrimaryContextMenu = new ContextMenu();

                MenuItem mi = new MenuItem();
                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( ( a, b ) => throw new Exception( StringLookup.yo( -2054458978 ) ) ) );
                mi.Header = getString( StringLookup.yo( -2054458239 ) );
                PrimaryContextMenu.Items.Add( mi );

                mi = new MenuItem();
                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( ( a, b ) => throw new Exception( StringLookup.yo( -2054459025 ) ) ) );
                // A lenient lookup: when the first key finds no text, the second argument is used
                // as the header.
                mi.Header = GetStringWithFallback( StringLookup.yo( -2054458281 ), StringLookup.yo( -2054458329 ) );
                PrimaryContextMenu.Items.Add( mi );

                this.PrimaryContextMenu.Items.Add( new Separator() );

                mi = new MenuItem();
                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnHelpItemClick ) );
                mi.Header = getString( StringLookup.yo( -2054458367 ) );
                PrimaryContextMenu.Items.Add( mi );

                this.PrimaryContextMenu.Items.Add( new Separator() );

                mi = new MenuItem();
                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnRecentItemClick ) );
                mi.Header = getString( StringLookup.yo( -2054457377 ) );
                PrimaryContextMenu.Items.Add( mi );

                mi = new MenuItem();
                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( ( a, b )
                        => throw new Exception( StringLookup.yo( -2054457779 ) ) ) );
                mi.Header = getString( StringLookup.yo( -2054457437 ) );
                PrimaryContextMenu.Items.Add( mi );

                // Submenu
                bool menuShortlist = AppPaths.bgz.Shortlists != null ? AppPaths.bgz.Shortlists.Count > 0 : false;
                // The submenu is only built when there is at least one saved shortlist. If every
                // file yields an empty name, the submenu header is still added, with no children.
                if ( menuShortlist ) {
                    mi = new MenuItem();
                    mi.Header = getString( StringLookup.yo( -2054457476 ) );
                    this.PrimaryContextMenu.Items.Add( new Separator() );

                    foreach( string file in AppPaths.bgz.Shortlists ) {
                        // Files whose name comes back empty are skipped and get no menu entry.
                        string name = shortlists.readShortlistName( file );

                        if ( name == string.Empty ) {
                            continue;
                        }

                        MenuItem miShortlist = new MenuItem();
                        miShortlist.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnShortlistItemClick ) );
                        // The header is a translated prefix, a fixed separator and the shortlist
                        // name. The full file path goes in Tag so a click can find the file
                        // without parsing the header.
                        miShortlist.Header = getString( StringLookup.yo( -2054457524 ) ) + StringLookup.yo( -2054424410 ) + name;
                        miShortlist.Tag = file;

                        mi.Items.Add( miShortlist );
                    }

                    PrimaryContextMenu.Items.Add( mi );
                }


                // Actions from player
                var actionsFromPlayer
                            = ActionManager.listRegisteredCommandsWithCategory( DestinationType.Player );
                // The actions menu has three levels: a single parent, one item per category, and
                // one item per action. It is omitted when no player actions are registered.
                if( actionsFromPlayer.Count > 0 ) {
                    MenuItem miActs = new MenuItem();
                    miActs.Header = getString( StringLookup.yo( -2054456578 ) );

                    foreach( string category in actionsFromPlayer.Keys ) {
                        List<string> actionList;

                        if ( ! actionsFromPlayer.TryGetValue( category, out actionList ) ) {
                            continue;
                        }

                        MenuItem miCat = new MenuItem();
                        miCat.Header = category;

                        foreach( string action in actionList ) {
                            MenuItem miCmd = new MenuItem();
                            miCmd.Header = getString( StringLookup.yo( -2054457579 ) ) + action;
                            // Tag holds the bare action name, while the header also carries the
                            // translated prefix.
                            miCmd.Tag = action;
                            miCmd.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnPlayerCommandClick ) );
                            miCat.Items.Add( miCmd );
                        }

                        miActs.Items.Add( miCat );
                    }

                    PrimaryContextMenu.Items.Add( new Separator() );
                    PrimaryContextMenu.Items.Add( miActs );
                }
            }
            catch( Exception exc ) {
                LogException( exc );
            }
        }

        private void OnDisabledItemClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054457619 ) );
        }

        private void OnGamerItemClick( object a, RoutedEventArgs b )
        {
            // The id comes from the Tag of the item in b.Source rather than from the sender. Tag
            // must hold a boxed int, because the unboxing cast throws InvalidCastException for any
            // other type, and for null it throws NullReferenceException.
            int id =  ( int ) ((MenuItem) b.Source).Tag;

            OpenTabFor( new Gamer( id ), true );
        }

        private void OnNationItemClick( object a, RoutedEventArgs b )
        {
            // Uses the same Tag convention as OnGamerItemClick, but builds a Nation for the tab
            // instead of a Gamer.
            int id =  ( int ) ((MenuItem) b.Source).Tag;

            OpenTabFor( new Nation( id ), true );
        }

        private void OnPlayerCommandClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054457671 ) );
        }

        private void OnShortlistItemClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054457738 ) );
        }

        private void OnHelpItemClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054457844 ) );
        }

        private void OnRecentItemClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054458940 ) );
        }
        private void OnStaffMenuItemClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054459074 ) );
        }

        /// <summary>
        /// Builds the staff menu the same way as the primary menu: a fresh ContextMenu on every
        /// call, with any exception logged so the menu stays partial.
        /// </summary>
        private void BuildStaffContextMenu()
        {
            try {
                this.StaffContextMenu = new ContextMenu();

                MenuItem mi = new MenuItem();
                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnStaffMenuItemClick ) );
                mi.Header = getString( StringLookup.yo( -2054458239 ) );
                StaffContextMenu.Items.Add( mi );

                StaffContextMenu.Items.Add( new Separator() );

                // This item and the next are kept in fields as well as in the menu, and neither is
                // given a header here.
                this.SettingsMenuItem = new MenuItem();
                SettingsMenuItem.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( ( a, b )
                        => throw new Exception( StringLookup.yo( -2054459148 ) ) ) );
                StaffContextMenu.Items.Add( SettingsMenuItem );

                this.ConfigMenuItem = new MenuItem();
                ConfigMenuItem.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnStaffActionClick ) );
                StaffContextMenu.Items.Add( ConfigMenuItem );

                // Actions from staff
                var actionsFromStaff
                            = ActionManager.listRegisteredCommandsWithCategory( DestinationType.Staff );
                // The staff actions submenu follows the same three-level layout as the player one
                // and is only added when at least one staff action is registered.
                if ( actionsFromStaff.Count > 0 ) {
                    MenuItem miActs = new MenuItem();
                    miActs.Header = getString( StringLookup.yo( -2054456578 ) );

                    foreach( string category in actionsFromStaff.Keys ) {
                        List<string> actionList;

                        if ( ! actionsFromStaff.TryGetValue( category, out actionList ) ) {
                            continue;
                        }

                        MenuItem miCat = new MenuItem();
                        miCat.Header = category;

                        foreach( string action in actionList ) {
                            MenuItem miCmd = new MenuItem();
                            miCmd.Header = getString( StringLookup.yo( -2054457579 ) ) + action;
                            miCmd.Tag = action;
                            miCmd.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnPlayerCommandClick ) );
                            miCat.Items.Add( miCmd );
                        }

                        miActs.Items.Add( miCat );
                    }

                    StaffContextMenu.Items.Add( new Separator() );
                    StaffContextMenu.Items.Add( miActs );
                }
            }
            catch( Exception exc ) {
                LogException( exc );
            }
        }

        private void OnStaffActionClick( object a, RoutedEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054459188 ) );
        }

        private void OnContextMenuOpening( object a, ContextMenuEventArgs b )
        {
            throw new Exception( StringLookup.yo( -2054459240 ) );
        }

        /// <summary>
        /// FindResourceText is called in lenient mode, so a missing node comes back as an empty
        /// string. That result, a null, or any exception all make b the result. Example: if key a
        /// matches no node, aux is empty and value becomes b.
        /// </summary>
        public static string GetStringWithFallback(string a, string b)
        {
            string value = string.Empty;

            try {
                string aux = FindResourceText( a, true );
                if (aux != null && aux != string.Empty) {
                    value = aux;
                }
                else {
                    value = b;
                }
            }
            catch( Exception ) {
                    value = b;
            }

            return value;
        }

        public static string GetBracketedString(string a)
        {
            // The key is placed between two fixed fragments and looked up leniently, so a missing
            // entry gives an empty string rather than the default text.
            string ret = FindResourceText( StringLookup.yo( -2054438706 ) + a + StringLookup.yo( -2054438528 ), true );

            return ret;
        }

        /// <summary>
        /// Strict mode: a failed lookup returns the fixed default text from FindResourceText
        /// instead of an empty string.
        /// </summary>
        public static string getString(string a)
        {
            return FindResourceText( a, false );
        }

        /// <summary>
        /// The argument a is an XPath expression into the application's language document. The flag
        /// b selects the result on every failure path: false gives a fixed default text, and true
        /// gives an empty string. There are three failure paths: the provider is missing or has no
        /// loaded document, no node matches, or an exception is raised (for example, a malformed
        /// XPath throws XPathException).
        /// </summary>
        public static string FindResourceText(string a, bool b)
        {
            string ret = string.Empty;

            try {
                // The provider is read from the application resources rather than a window, which
                // lets this static method work without a MainWindow instance.
                XmlDataProvider xdp_FMRTE = Application.Current.TryFindResource( StringLookup.yo( -2054435306 ) ) as XmlDataProvider;

                if ( xdp_FMRTE == null || xdp_FMRTE.Document == null ) {
                    if ( b == false ) {
                        ret = StringLookup.yo( -2054435328 );
                    }
                    else {
                        ret = string.Empty;
                    }

                    return ret;
                }

                // Only the first matching node is used when several nodes match.
                XmlNode xml_node = xdp_FMRTE.Document.SelectSingleNode( a );

                if ( xml_node == null ) {
                    if ( b == false ) {
                        ret = StringLookup.yo( -2054435328 );
                    }
                    else {
                        ret = string.Empty;
                    }

                    return ret;
                }

                // InnerText joins the text of all descendant nodes, so a node with child elements
                // returns their combined text.
                ret = xml_node.InnerText;
            }
            catch( Exception ) {
                if ( b == false ) {
                    ret = StringLookup.yo( -2054435328 );
                }
                else {
                    ret = string.Empty;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true only when a, after every occurrence of a fixed fragment is removed, parses
        /// as an int of at least 1300000. Example: if the stripped text is "1300000" the result is
        /// true, and if it is "1299999" the result is false. Empty, non-numeric or out-of-range
        /// text gives false.
        /// </summary>
        public static bool IsAboveThreshold(string a)
        {
            if ( a != string.Empty ) {
                int d = 1300000;

                // int.TryParse uses the current culture and returns false on overflow instead of
                // throwing. A null a passes the empty check, and then Replace throws
                // NullReferenceException.
                if ( int.TryParse( a.Replace( StringLookup.yo( -2054438470 ), string.Empty ), out int e ) ) {
                    return e >= d;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the language file path from a fixed prefix and the saved Language setting, and
        /// falls back to ResetLanguage when the file is missing. Otherwise it points both the
        /// window's provider and the application's provider at the file, then validates a value
        /// read from it. If the value fails IsAboveThreshold, or any step throws, the default
        /// language is restored.
        /// </summary>
        private void LoadLanguage()
        {
            try {
                string a = StringLookup.yo( -2054459309 ) + AppPaths.bgz.Language;

                if ( ! File.Exists( a ) ) {
                        ResetLanguage();
                        return;
                }

                XmlDataProvider xdp_FMRTE = this.TryFindResource( StringLookup.yo( -2054459316 ) ) as XmlDataProvider;

                if ( xdp_FMRTE != null ) {
                    // With IsAsynchronous set to false, setting Source loads the document on this
                    // thread, so the lookup below sees the new file rather than the old one.
                    xdp_FMRTE.IsAsynchronous = false;
                    // The prefix and file name together must form an absolute URI. Otherwise the
                    // Uri constructor throws UriFormatException, and the catch resets the
                    // language.
                    xdp_FMRTE.Source = new Uri( StringLookup.yo( -2054459330 ) + AppPaths.bgz.Language, UriKind.Absolute );
                }

                // The application-level provider is the one FindResourceText reads, so it must be
                // switched before the check below.
                xdp_FMRTE = Application.Current.TryFindResource( StringLookup.yo( -2054435306 ) ) as XmlDataProvider;

                if ( xdp_FMRTE != null ) {
                    xdp_FMRTE.IsAsynchronous = false;
                    xdp_FMRTE.Source = new Uri( StringLookup.yo( -2054459330 ) + AppPaths.bgz.Language, UriKind.Absolute );
                }

                // The lookup is lenient, so a missing node gives an empty string, which
                // IsAboveThreshold rejects.
                string h = FindResourceText( StringLookup.yo( -2054459385 ), true );

                if ( ! IsAboveThreshold( h ) ) {
                    MessageBox.Show( StringLookup.yo( -2054458415 ) );
                    ResetLanguage();
                }
            }
            catch( Exception ) {
                ResetLanguage();
            }
        }

        /// <summary>
        /// Restores the fixed default language in the settings and in both providers, then saves,
        /// so the next start also uses the default. Nothing here catches exceptions, so a failure
        /// while called from LoadLanguage's catch escapes LoadLanguage.
        /// </summary>
        private void ResetLanguage()
        {
            AppPaths.bgz.Language = StringLookup.yo( -2054445454 );

            XmlDataProvider xdp_FMRTE = Application.Current.TryFindResource( StringLookup.yo( -2054435306 ) ) as XmlDataProvider;

            if ( xdp_FMRTE != null ) {
                xdp_FMRTE.IsAsynchronous = false;
                xdp_FMRTE.Source = new Uri( StringLookup.yo( -2054458525 ), UriKind.Absolute );
            }

            xdp_FMRTE = this.TryFindResource( StringLookup.yo( -2054459316 ) ) as XmlDataProvider;

            if ( xdp_FMRTE != null ) {
                xdp_FMRTE.IsAsynchronous = false;
                xdp_FMRTE.Source = new Uri( StringLookup.yo( -2054458525 ), UriKind.Absolute );
            }

            // Persists the reset Language value so it is kept beyond this session.
            AppPaths.bgz.Save();
        }

        /// <summary>
        /// Guard order: hasGamePathSetted returning false ends the method silently, while a set
        /// path with no loaded game shows an information box. Only when both pass is a future
        /// transfer tab added and selected.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void OpenNewTab()
        {
            bool hasGamePath = hasGamePathSetted( true, true );

            if ( ! hasGamePath ) {
                    return;
            }

            if ( gameLoaded ) {
                AddFutureTransferTab( null );
                SelectLastTab();
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// Selects the newest tab. With no tabs the index is -1, which clears the selection. Any
        /// exception is ignored.
        /// </summary>
        private void SelectLastTab()
        {
            try {
                this.MainTabs.SelectedIndex = this.MainTabs.Items.Count - 1;
            }
            catch {
            }
        }

        /// <summary>
        /// Follows the same guards as OpenNewTab, but adds a retire list tab.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void OpenNewSecondaryTab()
        {
            bool hasGamePath = hasGamePathSetted( true, true );

            if ( ! hasGamePath ) {
                    return;
            }

            if ( gameLoaded ) {
                AddRetireListTab( null );
                SelectLastTab();
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// Unlike the other commands, this only checks gameLoaded and not the game path. The
        /// overlay window is created once and reused. AllowsTransparency is set right after
        /// construction because WPF rejects changing it once a window has been shown.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void ShowOverlayWindow()
        {
            if ( gameLoaded ) {
                    if ( Overlay == null ) {
                        Overlay = new SquadEditorWindow();

                        if ( ! useTransparency ) {
                            Overlay.AllowsTransparency = false;
                        }
                    }

                    Overlay.DisplayWindow();
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// The mass edit window is created once and kept in wndMassEdit, so later calls reuse the
        /// same instance.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void ShowMassEditWindow()
        {
            bool hasGamePath = hasGamePathSetted( true, true );

            if ( ! hasGamePath ) {
                    return;
            }

            if ( gameLoaded ) {
                    if ( wndMassEdit == null ) {
                        wndMassEdit = new AttributeEditWindow();

                        if ( ! useTransparency ) {
                            wndMassEdit.AllowsTransparency = false;
                        }
                    }

                    wndMassEdit.ShowWindow();
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// The field is cleared after the modal dialog closes, because a closed WPF window cannot
        /// be shown again, so every call builds a new window. BuildGamerMenu is only called when
        /// the dialog result is true.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void ShowActionsManager()
        {
            bool hasGamePath = hasGamePathSetted( true, true );

            if ( !hasGamePath ) {
                    return;
            }

            if ( gameLoaded ) {
                    if ( windowActionsManager == null ) {
                        windowActionsManager = new FMRTE_GUI.wndActionsManager();

                        if ( ! useTransparency ) {
                            windowActionsManager.AllowsTransparency = false;
                        }
                    }

                    // load must run before ShowDialog, which blocks until the dialog closes.
                    windowActionsManager.load();

                    if ( windowActionsManager.ShowDialog().Value ) {
                        BuildGamerMenu();
                    }

                    windowActionsManager = null;
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// Runs the same path and game checks as the other commands before ShowNotifications.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void ApplyPendingChanges()
        {
            bool hasGamePath = hasGamePathSetted( true, true );

            if ( ! hasGamePath ) {
                    return;
            }

            if ( gameLoaded ) {
                ShowNotifications();
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// Like ShowActionsManager, this builds a fresh modal window on each call and clears the
        /// field afterwards, but it ignores the dialog result.
        /// </summary>
        [Slps.ProtectionAttributes.Feature( "Execute" )]
        private void ShowFreezerManager()
        {
            bool hasGamePath = hasGamePathSetted( true, true );

            if ( !hasGamePath ) {
                    return;
            }

            if ( gameLoaded ) {
                    if ( windowFreezerManager == null ) {
                        windowFreezerManager = new FMRTE_GUI.wndFreezer();

                        if ( ! useTransparency ) {
                            windowFreezerManager.AllowsTransparency = false;
                        }
                    }

                    windowFreezerManager.load();
                    windowFreezerManager.ShowDialog();

                    windowFreezerManager = null;
            }
            else {
                    MessageBox.Show( getString( StringLookup.yo( -2054458562 ) ), getString( StringLookup.yo( -2054458621 ) ), MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }

        /// <summary>
        /// Clears ShortlistsMenuItem and rebuilds it, so repeated calls do not duplicate entries.
        /// The create and open items are always first, a separator follows only when there are
        /// saved shortlists, and then comes one item per file whose name is not empty.
        /// </summary>
        public void RebuildShortlistsMenu()
        {
            ShortlistsMenuItem.Items.Clear();

            MenuItem mi = new MenuItem();
            mi.Foreground = AccentBrush;
            mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnCreateShortlistClick ) );
            mi.Header = getString( StringLookup.yo( -2054458666 ) );
            ShortlistsMenuItem.Items.Add( mi );

            mi = new MenuItem();
            mi.Foreground = AccentBrush;
            mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( OnOpenShortlistClick ) );
            mi.Header = getString( StringLookup.yo( -2054458714 ) );
            ShortlistsMenuItem.Items.Add( mi );

            if ( AppPaths.bgz.Shortlists != null
            &&   AppPaths.bgz.Shortlists.Count > 0 ) {
                    ShortlistsMenuItem.Items.Add( new Separator() );
            }

            if ( AppPaths.bgz.Shortlists != null ) {
                    foreach( string file in AppPaths.bgz.Shortlists ) {
                            string name = shortlists.readShortlistName( file );

                            if ( name != string.Empty ) {
                                mi = new MenuItem();
                                mi.Foreground = AccentBrush;
                                // The path is read from the Tag of b.Source, and a failure to open
                                // is passed to createErrorLog instead of escaping the click
                                // handler.
                                mi.AddHandler( MenuItem.ClickEvent, new RoutedEventHandler( ( a, b ) => {
                                    try {
                                        OpenShortlistFile( (string) ((MenuItem) b.Source).Tag );
                                    }
                                    catch( Exception exc ) {
                                        createErrorLog( exc, StringLookup.yo( -2054458761 ) );
                                    }
                                } ) );

                                mi.Header = name;
                                mi.Tag = file;
                                ShortlistsMenuItem.Items.Add( mi );
                            }
                    }
            }
        }

        /// <summary>
        /// ShowDialog returns a nullable bool, so only an explicit true proceeds and cancelling
        /// does nothing. The list is created on first use, and Contains compares paths exactly, so
        /// the same path in different letter case is added twice. The settings are saved before
        /// OpenShortlistFile runs, so the path stays recorded even if opening throws.
        /// </summary>
        private void OnOpenShortlistClick( object a, RoutedEventArgs b )
        {
            string shortlist = string.Empty;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.FileName = string.Empty;
            dlg.DefaultExt = StringLookup.yo( -2054437346 );
            // The filter joins a translated description with a fixed pattern fragment. The
            // combined text must follow the dialog's description|pattern form, or assigning it
            // throws ArgumentException.
            dlg.Filter = getString( StringLookup.yo( -2054437375 ) ) + StringLookup.yo( -2054438440 );

            var result = dlg.ShowDialog();

            if ( result == true ) {
                    shortlist = dlg.FileName;

                    if ( AppPaths.bgz.Shortlists == null ) {
                            AppPaths.bgz.Shortlists = new List<string>();
                    }

                    if ( ! AppPaths.bgz.Shortlists.Contains( shortlist ) ) {
                            AppPaths.bgz.Shortlists.Add( shortlist );
                    }

                    AppPaths.bgz.LastShortlist = shortlist;
                    AppPaths.bgz.Save();

                    OpenShortlistFile( shortlist );
            }
        }

        /// <summary>
        /// The new file's full path goes to createShortlist, and its name is SafeFileName with the
        /// default extension text removed. Replace removes every occurrence, not only the one at
        /// the end. The new file is then opened.
        /// </summary>
        private void OnCreateShortlistClick( object a, RoutedEventArgs b )
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            dlg.FileName = string.Empty;
            dlg.DefaultExt = StringLookup.yo( -2054437346 );
            dlg.Filter = getString( StringLookup.yo( -2054437375 ) ) + StringLookup.yo( -2054438440 );

            var result = dlg.ShowDialog();

            if ( result == true ) {
                shortlists.createShortlist( dlg.FileName, dlg.SafeFileName.Replace( StringLookup.yo( -2054437346 ), string.Empty ) );

                string shortlist = dlg.FileName;
                OpenShortlistFile( shortlist );
            }
        }
    }
}
