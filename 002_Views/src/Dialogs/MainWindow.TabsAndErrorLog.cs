/*
 * Builds the main window's tab pages and handles the program's error reporting. The tab builders
 * create content pages, nest them in TabControls with transparent backgrounds, and add one
 * CloseableTabItem to MainTabs. The notifications tab is kept in notificationsTab and reused while
 * it is still open. Handlers for the AppDomain, for threads and for the WPF dispatcher show a
 * dialog or pass the exception on. ShowErrorDialog and LogException both end in createErrorLog,
 * which appends a report to a text file beside the executable, and WriteDiagnosticsLog appends
 * runtime text to a second file in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Management;
using System.Timers;
using FMRTE_Framework.GameObjects;
using System.Windows;
using System.Windows.Media;
using FMRTE_GUI.Pages;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Threading;
using FMRTE_GUI.CustomControls.CloseableTabItem;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Globalization;
using FMRTE_GUI;
using FMRTE_Framework.Exceptions;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
	internal sealed partial class MainWindow : Window
    {
        /// <summary>
        /// Opens a closeable staff tab for one official; the parameter is typed object and cast on
        /// the first line, so any argument that is not an Official throws InvalidCastException
        /// before a tab is built.
        /// </summary>
        private void AddOfficialTab(object manager)
        {
			Official officialManager = (Official)manager;
			
            // The information page is created without data; the official reaches it only through
            // the tab's Tag, set below.
            official_information infos = new official_information();
            
            CloseableTabItem cTab = 
            	new CloseableTabItem() 
            	{ Header = officialManager.DisplayedName, Content = infos,
            		TabImage = CloseableTabItem.TabIcon.Staff };

            // The Tag holds the same object that was passed in, so code handling the tab can get
            // the official back from it.
            cTab.Tag = manager;
            
            // The tab is appended but not selected, unlike the editor and notifications tabs, so
            // the current selection stays as it was.
            MainTabs.Items.Add(cTab);
        }

        /// <summary>
        /// Builds one closeable editor tab holding a top-aligned inner TabControl with an
        /// information page and a helpers page, then adds it and brings it to the front.
        /// </summary>
        private void AddEditorTabs(object manager)
        {
            TabControl tbmEditor = new TabControl();

            // An alpha of zero makes the brush fully transparent, so the inner tab area shows the
            // parent's background; the same brush setup is repeated for every nested TabControl in
            // this file.
            tbmEditor.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            tbmEditor.Padding = new Thickness(3);
            tbmEditor.TabStripPlacement = Dock.Top;

            editor_information editor_info = new editor_information();
            editor_helpers editor_helpers = new editor_helpers();

            tbmEditor.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("wndMain_information_editor_info"),
                Content = editor_info
            });

            tbmEditor.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("wndMain_information_editor_helpers"),
                Content = editor_helpers
            });

            // TabIcon.None gives the editor tab no image, unlike the staff and settings tabs.
            CloseableTabItem cTab =
                new CloseableTabItem()
                {
                    Header = getString("wndMain_information_editor"),
                    Content = tbmEditor,
                    TabImage = CloseableTabItem.TabIcon.None
                };

            MainTabs.Items.Add(cTab);
            // Selecting the new tab right away moves the user to the editor as soon as it opens.
            MainTabs.SelectedItem = cTab;
        }

        /// <summary>
        /// Builds the whole settings area as a single closeable tab and appends it to MainTabs
        /// without selecting it. Its outer TabControl has a top strip with application, club,
        /// filter, position-rating, wonderkid and freezer pages.
        /// </summary>
        private void AddSettingsTabs()
        {
            #region Var Definition
            TabControl tabControl = new TabControl();

            wndSettings applicationOptions = new wndSettings();
            wndClubSettings clubOptions = new wndClubSettings();
            wndFilterOptions filterOptions = new wndFilterOptions();

            // Twelve separate rating_settings pages are created, one for each general position;
            // each one is told its position below before it is placed in a tab.
            rating_settings GK_settings = new rating_settings();
            rating_settings SW_settings = new rating_settings();
            rating_settings CB_settings = new rating_settings();
            rating_settings FB_settings = new rating_settings();
            rating_settings WB_settings = new rating_settings();
            rating_settings DM_settings = new rating_settings();
            rating_settings M_settings = new rating_settings();
            rating_settings WM_settings = new rating_settings();
            rating_settings AM_settings = new rating_settings();
            rating_settings WG_settings = new rating_settings();
            rating_settings FS_settings = new rating_settings();
            rating_settings TS_settings = new rating_settings();

            // Inner TabControl with a left strip that holds the twelve position-rating pages.
            TabControl tabPositionsRatingsOptions = new TabControl();

            wonderKidProbabilitiesSettings wonderKidProbabilities = new wonderKidProbabilitiesSettings();
            wonderKidAttributesSettings wonderKidAttributes = new wonderKidAttributesSettings();

            // Second left-strip TabControl, holding the wonderkid probability and attribute pages.
            TabControl tabPositionsWKO = new TabControl();

            wnd_FreezerSettings freezerSettings = new wnd_FreezerSettings();
            #endregion

            #region Tabs
            tabControl.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            tabControl.Padding = new Thickness(3);
            tabControl.TabStripPlacement = Dock.Top;

            // Every settings TabItem is given Tag = 0, in the outer control and in both inner
            // controls.
            tabControl.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_is_freezer_enabled"),
                Content = applicationOptions,
                Tag = 0
            });

            tabControl.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString(StringLookup.yo(-2054452178)),
                Content = clubOptions,
                Tag = 0
            });

            tabControl.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString(StringLookup.yo(-2054451227)),
                Content = filterOptions,
                Tag = 0
            });

            tabPositionsRatingsOptions.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            tabPositionsRatingsOptions.Padding = new Thickness(3);
            // Dock.Left puts this inner strip at the side, which fits twelve position tabs better
            // than a second row along the top.
            tabPositionsRatingsOptions.TabStripPlacement = Dock.Left;

            #region Positions
            //GK
            GK_settings.position = EnumPlayerGeneralPositions.GK;
            // The position must be set on each page before or as it is added, since all twelve
            // pages share the same type and differ only by this value.
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_goalkeeper"),
                Content = GK_settings,
                Tag = 0
            });

            //SW
            SW_settings.position = EnumPlayerGeneralPositions.SW;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_sweeper"),
                Content = SW_settings,
                Tag = 0
            });

            //CB
            CB_settings.position = EnumPlayerGeneralPositions.CB;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_centerRefer"),
                Content = CB_settings,
                Tag = 0
            });

            //FB
            FB_settings.position = EnumPlayerGeneralPositions.FB;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_fullBack"),
                Content = FB_settings,
                Tag = 0
            });

            //WB
            WB_settings.position = EnumPlayerGeneralPositions.WB;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_wingerBack"),
                Content = WB_settings,
                Tag = 0
            });

            //DM
            DM_settings.position = EnumPlayerGeneralPositions.DM;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_defensiveMid"),
                Content = DM_settings,
                Tag = 0
            });

            //M
            M_settings.position = EnumPlayerGeneralPositions.M;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_midfielder"),
                Content = M_settings,
                Tag = 0
            });

            //WM
            WM_settings.position = EnumPlayerGeneralPositions.WM;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_wingerMid"),
                Content = WM_settings,
                Tag = 0
            });

            //AM
            AM_settings.position = EnumPlayerGeneralPositions.AM;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_offensiveMid"),
                Content = AM_settings,
                Tag = 0
            });

            //WG
            WG_settings.position = EnumPlayerGeneralPositions.WG;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_wingerAttack"),
                Content = WG_settings,
                Tag = 0
            });

            //FS
            FS_settings.position = EnumPlayerGeneralPositions.FS;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_forward"),
                Content = FS_settings,
                Tag = 0
            });

            //TS
            TS_settings.position = EnumPlayerGeneralPositions.TS;
            tabPositionsRatingsOptions.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = getString("general_rating_settings_header_shadowStriker"),
                Content = TS_settings,
                Tag = 0
            });

            // The whole left-strip control of position pages becomes a single page of the outer
            // settings control.
            tabControl.Items.Add(new System.Windows.Controls.TabItem()
            {
				Header = getString("general_rating_settings_header_gracePeriodSettings"),
                Content = tabPositionsRatingsOptions,
                Tag = 0
            });
            #endregion Positions
            
            // Same transparent, left-strip setup as the position-rating control.
            tabPositionsWKO.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            tabPositionsWKO.Padding = new Thickness(3);
            tabPositionsWKO.TabStripPlacement = Dock.Left;

            // GetStringWithFallback is given a primary resource key and a second key for each of
            // these headers.
            tabPositionsWKO.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = GetStringWithFallback("wondekidoptions_wonderkidoptions_wonderkidprobabilitiessettings",
                    "wondekidoptions_wonderkidoptions_.2"),
				Content = wonderKidProbabilities,
                Tag = 0
            });

            tabPositionsWKO.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = GetStringWithFallback("wondekidoptions_wonderkidoptions_wonderkidattributessettings",
                    "wondekidoptions_wonderkidoptions_.2"),
				Content = wonderKidAttributes,
                Tag = 0
            });

            tabControl.Items.Add(new System.Windows.Controls.TabItem()
            {
				Header = GetStringWithFallback("general_wonder_kid_options_tab_header", StringLookup.yo(-2054452314)),
                Content = tabPositionsWKO,
                Tag = 0
            });

            tabControl.Items.Add(new System.Windows.Controls.TabItem()
            {
                Header = GetStringWithFallback(StringLookup.yo(-2054452327), StringLookup.yo(-2054452382)),
                Content = freezerSettings,
                Tag = 0
            });

            // The settings tab is added with the Settings icon and, unlike the editor tab, is not
            // selected.
            MainTabs.Items.Add(new CloseableTabItem()
            {
				Header = getString("wndSettings_settingsArea"),
                Content = tabControl,
                TabImage = CloseableTabItem.TabIcon.Settings
            });

            #endregion
        }

		/// <summary>
		/// Tagged with a licensing protection feature attribute named "Execute". The method returns
		/// at once when fmu(true, true) is false; otherwise it makes sure exactly one notifications
		/// tab exists and then selects it.
		/// </summary>
		[Slps.ProtectionAttributes.Feature("Execute")]
		private void ShowNotifications()
		{
			if(!fmu(true, true))
			{
				return;
			}  
			
			// When the user has closed the cached tab it is no longer in MainTabs.Items, so the
			// reference is dropped and a fresh tab is built below. Without this step the selection
			// would point at a tab that is not shown.
			if (notificationsTab != null && !MainTabs.Items.Contains(notificationsTab))
			{
				notificationsTab = null;
			}
			
			// On the first call, or after the tab was closed, a new two-page notification tab is
			// built; otherwise the existing one is reused as it is.
			if (notificationsTab == null)
			{
				
	            TabControl tbmNotification = new TabControl();
				
	            tbmNotification.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
	            tbmNotification.Padding = new Thickness(3);
	            tbmNotification.TabStripPlacement = Dock.Top;
	
	            notifications notifications = new notifications();
	            subscribed_events subscribed = new subscribed_events();
	
	            tbmNotification.Items.Add(new System.Windows.Controls.TabItem()
	            {
					Header = getString("wndMain_general_notification"),
	                Content = notifications,
	                Tag = 0
	            });
	
	            tbmNotification.Items.Add(new System.Windows.Controls.TabItem()
	            {
					Header = getString("wndMain_notification_subscribedevents"),
	                Content = subscribed,
	                Tag = 0
	            });
	
	            CloseableTabItem cTab =
	                new CloseableTabItem()
	                {
						Header = getString("wndMain_general_notification"),
	                    Content = tbmNotification,
	                    TabImage = CloseableTabItem.TabIcon.None
	                };
	            
		    	// The tab is cached before it is added, so the next call finds it in
		    	// MainTabs.Items and skips building it again.
		    	notificationsTab = cTab;
		    	AddTab(cTab);
			}
			
			// Runs on both paths, so calling again while the tab is open just brings it back to
			// the front.
			SelectNotificationsTab();
		}
		
		private void AddTab(CloseableTabItem cTab)
		{
			MainTabs.Items.Add(cTab);
		}

		private void SelectNotificationsTab()
		{
			MainTabs.SelectedItem = notificationsTab;
		}
		
        /// <summary>
        /// Opens the forum thread with Process.Start, which hands the address to the default
        /// browser; any failure, such as no registered browser, is swallowed without a message.
        /// </summary>
        private void OpenLink(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.forum.example/showthread.php?6345");
            }
            catch (Exception)
            {
                return;
            }
        }
        
        private void OnActionClick(object sender, RoutedEventArgs e)
        {
        	// Delegates the click entirely to fns().
        	fns();
        }
        
		#region createErrorLog
		/// <summary>
		/// Write a log file with every detail of an exception
		/// </summary>
		/// <param name="exc">Exception object</param>
		/// <param name="resolution">Resolution sended by catcher</param>
		public static void createErrorLog(Exception exc, string resolution)
		{
            // Any exception raised while the report is being built or written, including one from
            // the session lookups, is caught at the end and shown in a message box instead of
            // being thrown again.
            try
            {
				// The log sits in the application's base directory, and each report is appended to
				// the existing file.
				string path = AppDomain.CurrentDomain.BaseDirectory + "_log.txt";
				StringBuilder errorBuilder = new StringBuilder();
				string strVersion = GetVersionString();
				errorBuilder.AppendLine("Application Version: " + strVersion);
				errorBuilder.AppendLine("Game Patch: " + GetSkinName());
				errorBuilder.AppendLine("Operating System Version: " + System.Environment.OSVersion.VersionString);
				errorBuilder.AppendLine("Operating System Service Pack: " + System.Environment.OSVersion.ServicePack);
				// Memory handler details are written only when cmz() returns an instance. The two
				// branches differ only in the label placed before VersionDescription, chosen by
				// isWSM.
				if (AppInfo.cmz() != null)
				{
					errorBuilder.AppendLine("Memory Handler Instance.");
					if (!AppInfo.cmz().isWSM)
					{
						// Each link in the chain is checked for null, so a missing session or
						// database skips the database line without throwing.
						if (CurrentSession != null && CurrentSession.cym != null && CurrentSession.cym.cko() != null)
						{
							errorBuilder.AppendLine("Selected Database: " + CurrentSession.cym.cko().Description);
						}
						errorBuilder.AppendLine(StringLookup.yo(-2054441863) + AppInfo.cmz().VersionDescription);
					}
					else
					{
						if (CurrentSession != null && CurrentSession.cym != null && CurrentSession.cym.cko() != null)
						{
							errorBuilder.AppendLine("Selected Database: " + CurrentSession.cym.cko().Description);
						}
						errorBuilder.AppendLine(StringLookup.yo(-2054452614) + AppInfo.cmz().VersionDescription);
					}
					errorBuilder.AppendLine("FMRTE.exe FSize: " + AppSession.czc());
					errorBuilder.AppendLine("FMRTE.exe Checksum: " + AppSession.cze());
					errorBuilder.AppendLine("The process is running as WSM -> " + System.Environment.NewLine + GameData.alq().ToString());
					errorBuilder.AppendLine("");
				}
				
	            // LogException passes String.Empty, so the description line is left out; a null
	            // resolution is not equal to String.Empty and still writes an empty "Error
	            // Description:" line.
	            if (resolution != string.Empty)
	            {
	                errorBuilder.AppendLine("Error Description: " + resolution);
	            }
	            // For the program's own exception type only the message is recorded; every other
	            // exception also gets type, source, stack trace and up to two levels of inner
	            // exceptions.
	            if (exc is FMRTE_Exception)
	            {
	                errorBuilder.AppendLine("Debug Info: " + ((FMRTE_Exception)exc).Message);
	            }
	            else
	            {
	                errorBuilder.AppendLine("Debug Info: " + exc.Message);
	                if (exc.InnerException != null)
	                {
	                    errorBuilder.AppendLine("Inner Exception: " + exc.InnerException);
	                    errorBuilder.AppendLine("Inner Exception Type: " + exc.InnerException.GetType());
	                    errorBuilder.AppendLine("Inner Exception Source: " + exc.InnerException.Source);
	                    errorBuilder.AppendLine("Inner Exception Message: " + exc.InnerException.Message);
	                    if (exc.InnerException.InnerException != null)
	                    {
	                        errorBuilder.AppendLine("Inner Exception: " + exc.InnerException.InnerException);
	                        errorBuilder.AppendLine("Inner Exception Type: " + exc.InnerException.InnerException.GetType());
	                        errorBuilder.AppendLine("Inner Exception Source: " + exc.InnerException.InnerException.Source);
	                        errorBuilder.AppendLine("Inner Exception Message: " + exc.InnerException.InnerException.Message);
	                    }
	                }
	                errorBuilder.AppendLine("Exception Type: " + exc.GetType());
	                errorBuilder.AppendLine("Exception Source: " + exc.Source);
	                errorBuilder.AppendLine("Exception Stack Trace: " + exc.StackTrace);
	                errorBuilder.AppendLine("Exception TargetSite: " + exc.TargetSite);
	                errorBuilder.AppendLine("Exception Help Link: " + exc.HelpLink);
	                errorBuilder.AppendLine("Exception Data: " + exc.Data);
	            }

                // The culture is switched to en-US so that the time and date stamp below is
                // written in one fixed format, for example "3:07 PM" on "6/5/2013", whatever the
                // user's locale. The saved culture is put back after writing.
                CultureInfo mycurCulture = Thread.CurrentThread.CurrentCulture;
                CultureInfo mycurUICulture = Thread.CurrentThread.CurrentUICulture;
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                try
                {

                // FileMode.Append creates the file when it does not exist and otherwise writes
                // after the last report.
                using (FileStream fs = new FileStream(path, FileMode.Append))
                {
                    using (StreamWriter w = new StreamWriter(fs))
                    {
                        w.WriteLine("_______________________________________________________________");
                        w.WriteLine("****************** FMRTE 13 - EXCEPTION LOG *********************");
                        w.WriteLine("_______________________________________________________________");
                        w.WriteLine(string.Empty);
                        w.WriteLine("########## " + DateTime.Now.ToShortTimeString() + " on " +
                                    DateTime.Now.ToShortDateString());
                        w.WriteLine(string.Empty);

                        w.WriteLine(errorBuilder.ToString());
                        w.Close();
                        fs.Close();
                    }
                }
                
                }
                finally
                {
                Thread.CurrentThread.CurrentCulture = mycurCulture;
				Thread.CurrentThread.CurrentUICulture = mycurUICulture;
                }
            }
            catch (Exception ioe)
            {
                MessageBox.Show("Files cannot be handled:\n" + ioe.Message);
            }
		}
		#endregion
		
		#region WriteDiagnosticsLog
		/// <summary>
		/// Write a log file of run times
		/// </summary>
		/// <param name="line">Runtime log</param>
		public static void WriteDiagnosticsLog(StringBuilder line)
		{
            try
            {
				string path = AppDomain.CurrentDomain.BaseDirectory + "_runtime.txt";
				StringBuilder errorBuilder = new StringBuilder();
				errorBuilder.AppendLine("Application Version: " + ErrorContext);
				errorBuilder.AppendLine("Game Patch: " + GetSkinName());
				errorBuilder.AppendLine("Operating System Version: " + System.Environment.OSVersion.VersionString);
				errorBuilder.AppendLine("Operating System Service Pack: " + System.Environment.OSVersion.ServicePack);
				// cmz() is used here with no null check, so when it returns null the
				// NullReferenceException is caught below and shown in a message box.
				bool isWSM = AppInfo.cmz().isWSM;
				if (isWSM)
				{
	                errorBuilder.AppendLine("Selected Database: " + AppInfo.cmz().VersionDescription + " -> Live Data");
				}
				else
				{
	                errorBuilder.AppendLine("Selected Database: " + AppInfo.cmz().VersionDescription + " -> Live Data");
				}

                using (FileStream fs = new FileStream(path, FileMode.Append))
                {
                    using (StreamWriter w = new StreamWriter(fs))
                    {
                        w.WriteLine("_______________________________________________________________");
                        w.WriteLine("****************** FMRTE 13 - RUNTIME LOG *********************");
                        w.WriteLine("_______________________________________________________________");
                        w.WriteLine(string.Empty);
                        w.WriteLine("########## " + DateTime.Now.ToShortTimeString() + " on " +
                                    DateTime.Now.ToShortDateString());
                        w.WriteLine(string.Empty);

                        w.WriteLine(errorBuilder.ToString());
                        w.WriteLine("_______________________________________________________________");
                        // The caller's text goes last, after the separator line, and the
                        // StringBuilder is written out as it is.
                        w.WriteLine(line.ToString());
                        w.Close();
                        fs.Close();
                    }
                }
            }
            catch (Exception ioe)
            {
                MessageBox.Show("Files cannot be handled:\n" + ioe.Message);
            }
		}
		#endregion
		
		#region LogException
		/// <summary>
		/// Create a log with default resolution
		/// </summary>
		/// <param name="exc"></param>
		public static void LogException(Exception exc)
		{
			// Passing String.Empty makes createErrorLog leave out the "Error Description" line.
			createErrorLog(exc, String.Empty);
		}
		#endregion

		#region ShowErrorDialog
		/// <summary>
		/// Shows an error dialog and logs the exception. An empty message falls back to exc.Message
		/// and an empty title falls back to "Error". Both strings must be non-null, since Equals is
		/// called on them.
		/// </summary>
		public static void ShowErrorDialog(Exception exc, string errorMsg, string errorTitle)
		{
			ErrorDisplay errorDisplay = new ErrorDisplay();
			errorDisplay.errorTitle = String.Empty;
			errorDisplay.errorMsg = String.Empty;
			if(!errorMsg.Equals(String.Empty))
			{
				errorDisplay.errorMsg = errorMsg;
			}
			else
			{
				errorDisplay.errorMsg = exc.Message;
			}
			if(!errorTitle.Equals(String.Empty))
			{
				errorDisplay.errorTitle = errorTitle;
			}
			else
			{
				errorDisplay.errorTitle = "Error";
			}
			// BeginInvoke only queues ShowError on the application dispatcher and returns, so this
			// method can be called from any thread, and the log below is usually written before
			// the dialog appears.
			Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
				new DispatcherOperationCallback(errorDisplay.ShowError), null);
			
			LogException(exc);
		}
		#endregion

		#region Process for CLR
		/// <summary>
		/// AppDomain-level handler. The exception object is cast to Exception and one of three
		/// displays is chosen by type: a PromptWindow for the program's exception type, a
		/// PromptWindow with an error code for ReportableException, and a plain message box for
		/// everything else. The exception is logged after the dialog closes.
		/// </summary>
		private static void OnUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
		{
			Exception exc = (Exception)e.ExceptionObject;
			
			if (exc is FMRTE_Exception) {
				FMRTE_Exception fmrte_Exception = (FMRTE_Exception)exc;
				PromptWindow ed = new PromptWindow();
				ed.euy((fmrte_Exception.ExceptionType).ToString());
				ed.euz(fmrte_Exception.Message);
				// The two PromptWindows are given different fixed heights, 420 for the program's
				// exceptions and 320 for ReportableException.
				ed.Height = 420;
				ed.eva("Exception");
				ed.evg(false);
				ed.evh(false);
				// ShowDialog blocks until the user closes the window, so the LogException call
				// below waits for that.
				ed.ShowDialog();
			}
			else if (exc is ReportableException) {
				PromptWindow ed = new PromptWindow();
				ed.euy("FmrteLicenseException");
				// The error code comes from bgv() on the ReportableException and is placed at the
				// start of the fixed explanatory text.
				ed.euz("Error Code: " + ((ReportableException)exc).bgv() + StringLookup.yo(-2054446556) + Environment.NewLine + Environment.NewLine + "An error has occured while validating the license key." + Environment.NewLine + Environment.NewLine + "Send this error code to developer and wait for a valid message." + Environment.NewLine + Environment.NewLine + "You can destroy your executable if you do not feel comfortable to wait for a valid error descrition.");
				ed.Height = 320;
				ed.eva("Exception");
				ed.evg(false);
				ed.evh(false);
				ed.ShowDialog();
			}
			else{
                MessageBox.Show("An error has occured.\n" + exc.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
			}
			
			// Runs after every branch, so each unhandled exception reaches the log file whichever
			// dialog was shown.
			LogException(exc);
		}
		#endregion
		
		#region Process for STA
		/// <summary>
		/// Handler for thread exceptions; it passes the exception straight to fmn with no further
		/// handling here.
		/// </summary>
		private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
            Exception exc = e.Exception;
            fmn(exc);
		}

		private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			// Marking the event handled stops WPF from ending the application after this
			// dispatcher exception; the exception is then passed to fmn like thread exceptions
			// are.
			e.Handled = true;
			Exception exc = e.Exception;
            fmn(exc);
		}
		#endregion
    }
}
