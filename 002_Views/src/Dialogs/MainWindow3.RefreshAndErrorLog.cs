/*
 * Builds the main window's closable tabs, adds them to MainTabs, and reports errors. Each Add
 * method casts its object argument to one game type, builds a new page or a nested TabControl of
 * pages, stores the object in the tab's Tag, and appends the tab. The notifications tab is kept in
 * the notificationsTab field, so a repeat call selects it again instead of building another. The
 * error methods append diagnostics to a text log in the program folder and post an error dialog
 * through the application dispatcher.
 */
#pragma warning disable 1591

namespace Dialogs
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;
    using System.Windows.Controls;
    using System.Windows.Media;
	using System.Text;
	using System.Resources;
	using NORVATEC_Framework.GameObjects;
	using NORVATEC_Framework.Framework;
	using Microsoft.Win32;
	
    internal sealed partial class MainWindow3 : Window, IBadgeHost, ILocalizable 
    {

        #region private_methods
        /// <summary>
        /// Opens a tab for a media source. The tab header is the source's Name and its Tag holds
        /// the MediaSource object. sender must be a MediaSource, or the cast throws
        /// InvalidCastException. Nothing checks for an existing tab, so calling this twice for the
        /// same source adds two tabs.
        /// </summary>
        void AddMediaSourceTab(object sender)
			{
				MediaSource media_source = (MediaSource)sender;
				NORVATEC_GUI.Pages.media_source_information page_media_source = new NORVATEC_GUI.Pages.media_source_information();
				ClosableTabItem childItem = new ClosableTabItem() { Header = (object)media_source.Name, Content = page_media_source };
				childItem.SetImageState(ClosableTabItem.ImageState.Default);
				childItem.Tag = (object)media_source;
				this.MainTabs.Items.Add((object)childItem);
			}

		  /// <summary>
		  /// Opens a city tab in the same way. The argument must be a City, the header is its Name
		  /// and the Tag holds the City itself.
		  /// </summary>
		  void AddCityTab(object a)
			{
				City cb = (City)a;
				int m_add = cb.MemoryAddress;
				NORVATEC_GUI.Pages.city_information city_information_control = new NORVATEC_GUI.Pages.city_information();
				ClosableTabItem childItem = new ClosableTabItem()
				{
					Header = (object)cb.Name,
					Content = (object)city_information_control
				};
				childItem.SetImageState(ClosableTabItem.ImageState.Default);
				childItem.Tag = (object)cb;
				this.MainTabs.Items.Add((object)childItem);
			}

		  /// <summary>
		  /// Opens an agent tab whose content is a TabControl of sub-pages rather than a single
		  /// page. The outer tab's Tag holds the Agent object, while each sub-tab's Tag holds the
		  /// agent's MemoryAddress as a boxed int.
		  /// </summary>
		  void AddAgentTab(object sender)
			{
				Agent ag = (Agent)sender;
				int a = ag.MemoryAddress;
				TabControl sub_tabs = new TabControl();
				// The alpha value is 0, so the brush is fully transparent whatever the colour
				// channels are, and the parent shows through behind the sub-tabs.
				sub_tabs.Background = (Brush)new SolidColorBrush(Color.FromScRgb(0f, (float)byte.MaxValue, (float)byte.MaxValue, (float)byte.MaxValue));
				sub_tabs.Padding = new System.Windows.Thickness(3.0);
				sub_tabs.TabStripPlacement = Dock.Top;
				NORVATEC_GUI.Pages.agent_Information AgentInformationItem = new NORVATEC_GUI.Pages.agent_Information();
				TabItem tabItem1 = new TabItem()
				{
					Header = (object)this.getString("agent_information"),
					Content = (object)AgentInformationItem,
					Tag = (object)a
				};
				sub_tabs.Items.Add((object)tabItem1);
				// The relations page is added only when the agent has relations. For example,
				// RelationsTotal 0 gives one sub-tab and RelationsTotal 3 gives two. The relations
				// page and its TabItem both carry the address in Tag.
				if (ag.RelationsTotal > 0)
				{
					NORVATEC_GUI.Pages.relations_screen RelationScreenItem = new NORVATEC_GUI.Pages.relations_screen();
					RelationScreenItem.Tag = (object)a;
					TabItem tabItem2 = new TabItem()
					{
						Header = (object)this.getString("relations_screen"),
						Content = (object)RelationScreenItem,
						Tag = (object)a
					};
					sub_tabs.Items.Add((object)tabItem2);
				}
				ClosableTabItem childItem = new ClosableTabItem()
				{
					Header = (object)ag.DisplayedName,
					Content = (object)sub_tabs
				};
				childItem.SetImageState(ClosableTabItem.ImageState.Default);
				childItem.Tag = (object)ag;
				this.MainTabs.Items.Add((object)childItem);
			}
	
		  /// <summary>
		  /// Opens an official tab. It works like the city tab but uses the Staff image state in
		  /// place of Default.
		  /// </summary>
		  void AddOfficialTab(object sender)
			{
				Official ag = (Official)sender;
				int a = ag.MemoryAddress;
				NORVATEC_GUI.Pages.official_information off_info = new NORVATEC_GUI.Pages.official_information();
				ClosableTabItem childItem = new ClosableTabItem() { Header = (object)ag.DisplayedName, Content = (object)off_info };
				childItem.SetImageState(ClosableTabItem.ImageState.Staff);
				childItem.Tag = (object)ag;
				this.MainTabs.Items.Add((object)childItem);
			}

		  /// <summary>
		  /// Opens the utilities tab with two sub-pages, selected manager and helpers. It is the
		  /// only Add method here that selects its new tab at once. No Tag is set, so no game
		  /// object is bound to this tab.
		  /// </summary>
		  void AddEditorTab(object sender)
			{
				TabControl sub_tabs = new TabControl();
				sub_tabs.Background = (Brush)new SolidColorBrush(Color.FromScRgb(0f, (float)byte.MaxValue, (float)byte.MaxValue, (float)byte.MaxValue));
				sub_tabs.Padding = new System.Windows.Thickness(3.0);
				sub_tabs.TabStripPlacement = Dock.Top;
				NORVATEC_GUI.Pages.editor_information SelectedManagerItem = new NORVATEC_GUI.Pages.editor_information();
				TabItem tabItem1 = new TabItem();
				tabItem1.Header = (object)this.getString("selected_manager");
				tabItem1.Content = (object)SelectedManagerItem;
				sub_tabs.Items.Add((object)tabItem1);
				NORVATEC_GUI.Pages.editor_helpers EditorHelpersItem = new NORVATEC_GUI.Pages.editor_helpers();
				TabItem tabItem2 = new TabItem();
				tabItem2.Header = (object)this.getString("helpers");
				tabItem2.Content = (object)EditorHelpersItem;
				sub_tabs.Items.Add((object)tabItem2);
				ClosableTabItem childItem = new ClosableTabItem();
				childItem.Header = (object)this.getString("utilities_heading");
				childItem.Content = (object)sub_tabs;
				childItem.SetImageState(ClosableTabItem.ImageState.Default);
				this.MainTabs.Items.Add((object)childItem);
				this.MainTabs.SelectedItem = (object)childItem;
			}
	
		  /// <summary>
		  /// Builds the settings tab as nested TabControls. The outer control has its strip on top
		  /// and holds the general, club and filter pages, a player positions tab and a wonderkid
		  /// setup tab, each holding a left-docked TabControl, and the freezer settings page. Every
		  /// inner TabItem gets Tag 0. The new tab is added but, unlike the utilities tab, it is
		  /// not selected.
		  /// </summary>
		  void AddSettingsTabs()
			{
				TabControl tabControl1 = new TabControl();
				tabControl1.Background = (Brush)new SolidColorBrush(Color.FromScRgb(0f, (float)byte.MaxValue, (float)byte.MaxValue, (float)byte.MaxValue));
				tabControl1.Padding = new System.Windows.Thickness(3.0);
				tabControl1.TabStripPlacement = Dock.Top;
				NORVATEC_GUI.Pages.wndSettings generalPage = new NORVATEC_GUI.Pages.wndSettings();
				TabItem generalItem = new TabItem();
				generalItem.Header = (object)this.getString("general_settings");
				generalItem.Content = (object)generalPage;
				generalItem.Tag = (object)0;
				tabControl1.Items.Add((object)generalItem);
				NORVATEC_GUI.Pages.wndClubSettings clubPage = new NORVATEC_GUI.Pages.wndClubSettings();
				TabItem clubItem = new TabItem();
				clubItem.Header = (object)this.getString("club_settings");
				clubItem.Content = (object)clubPage;
				clubItem.Tag = (object)0;
				tabControl1.Items.Add((object)clubItem);
				NORVATEC_GUI.Pages.wndFilterOptions filterPage = new NORVATEC_GUI.Pages.wndFilterOptions();
				TabItem filterItem = new TabItem();
				filterItem.Header = (object)this.getString("filter_options");
				filterItem.Content = (object)filterPage;
				filterItem.Tag = (object)0;
				tabControl1.Items.Add((object)filterItem);
				TabControl tabControl2 = new TabControl();
				tabControl2.Background = (Brush)new SolidColorBrush(Color.FromScRgb(0f, (float)byte.MaxValue, (float)byte.MaxValue, (float)byte.MaxValue));
				tabControl2.Padding = new System.Windows.Thickness(3.0);
				// Position pages use a left-docked strip because there are twelve of them, too
				// many for one row on top.
				tabControl2.TabStripPlacement = Dock.Left;
				// Each rating_settings page gets its position set before it is added. All twelve
				// pages are the same page type, and that position is what sets one apart from
				// another.
				NORVATEC_GUI.Pages.rating_settings page1 = new NORVATEC_GUI.Pages.rating_settings();
				page1.position = EnumPlayerGeneralPositions.GK;
				TabItem childItem1 = new TabItem();
				childItem1.Header = (object)this.getString("goalkeepers");
				childItem1.Content = (object)page1;
				childItem1.Tag = (object)0;
				tabControl2.Items.Add((object)childItem1);
				NORVATEC_GUI.Pages.rating_settings page2 = new NORVATEC_GUI.Pages.rating_settings();
				page2.position = EnumPlayerGeneralPositions.SW;
				TabItem childItem2 = new TabItem();
				childItem2.Header = (object)this.getString("sweepers");
				childItem2.Content = (object)page2;
				childItem2.Tag = (object)0;
				tabControl2.Items.Add((object)childItem2);
				NORVATEC_GUI.Pages.rating_settings page3 = new NORVATEC_GUI.Pages.rating_settings();
				page3.position = EnumPlayerGeneralPositions.CB;
				TabItem childItem3 = new TabItem();
				childItem3.Header = (object)this.getString("center_backs");
				childItem3.Content = (object)page3;
				childItem3.Tag = (object)0;
				tabControl2.Items.Add((object)childItem3);
				NORVATEC_GUI.Pages.rating_settings page4 = new NORVATEC_GUI.Pages.rating_settings();
				page4.position = EnumPlayerGeneralPositions.FB;
				TabItem childItem4 = new TabItem();
				childItem4.Header = (object)this.getString("full_backs");
				childItem4.Content = (object)page4;
				childItem4.Tag = (object)0;
				tabControl2.Items.Add((object)childItem4);
				NORVATEC_GUI.Pages.rating_settings page5 = new NORVATEC_GUI.Pages.rating_settings();
				page5.position = EnumPlayerGeneralPositions.WB;
				TabItem childItem5 = new TabItem();
				childItem5.Header = (object)this.getString("wing_backs");
				childItem5.Content = (object)page5;
				childItem5.Tag = (object)0;
				tabControl2.Items.Add((object)childItem5);
				NORVATEC_GUI.Pages.rating_settings page6 = new NORVATEC_GUI.Pages.rating_settings();
				page6.position = EnumPlayerGeneralPositions.DM;
				TabItem childItem6 = new TabItem();
				childItem6.Header = (object)this.getString("defensive_mid");
				childItem6.Content = (object)page6;
				childItem6.Tag = (object)0;
				tabControl2.Items.Add((object)childItem6);
				NORVATEC_GUI.Pages.rating_settings page7 = new NORVATEC_GUI.Pages.rating_settings();
				page7.position = EnumPlayerGeneralPositions.M;
				TabItem childItem7 = new TabItem();
				childItem7.Header = (object)this.getString("central_mid");
				childItem7.Content = (object)page7;
				childItem7.Tag = (object)0;
				tabControl2.Items.Add((object)childItem7);
				NORVATEC_GUI.Pages.rating_settings page8 = new NORVATEC_GUI.Pages.rating_settings();
				page8.position = EnumPlayerGeneralPositions.WM;
				TabItem childItem8 = new TabItem();
				childItem8.Header = (object)this.getString("wide_mid");
				childItem8.Content = (object)page8;
				childItem8.Tag = (object)0;
				tabControl2.Items.Add((object)childItem8);
				NORVATEC_GUI.Pages.rating_settings page9 = new NORVATEC_GUI.Pages.rating_settings();
				page9.position = EnumPlayerGeneralPositions.AM;
				TabItem childItem9 = new TabItem();
				childItem9.Header = (object)this.getString("attacking_mid");
				childItem9.Content = (object)page9;
				childItem9.Tag = (object)0;
				tabControl2.Items.Add((object)childItem9);
				NORVATEC_GUI.Pages.rating_settings page10 = new NORVATEC_GUI.Pages.rating_settings();
				page10.position = EnumPlayerGeneralPositions.WG;
				TabItem childItem10 = new TabItem();
				childItem10.Header = (object)this.getString("wingers");
				childItem10.Content = (object)page10;
				childItem10.Tag = (object)0;
				tabControl2.Items.Add((object)childItem10);
				NORVATEC_GUI.Pages.rating_settings page11 = new NORVATEC_GUI.Pages.rating_settings();
				page11.position = EnumPlayerGeneralPositions.FS;
				TabItem childItem11 = new TabItem();
				childItem11.Header = (object)this.getString("forward");
				childItem11.Content = (object)page11;
				childItem11.Tag = (object)0;
				tabControl2.Items.Add((object)childItem11);
				NORVATEC_GUI.Pages.rating_settings page12 = new NORVATEC_GUI.Pages.rating_settings();
				page12.position = EnumPlayerGeneralPositions.TS;
				TabItem childItem12 = new TabItem();
				childItem12.Header = (object)this.getString("target_man");
				childItem12.Content = (object)page12;
				childItem12.Tag = (object)0;
				tabControl2.Items.Add((object)childItem12);
				TabItem childItem13 = new TabItem();
				childItem13.Header = (object)this.getString("player_positions");
				childItem13.Content = (object)tabControl2;
				childItem13.Tag = (object)0;
				tabControl1.Items.Add((object)childItem13);
				TabControl tabControl3 = new TabControl();
				tabControl3.Background = (Brush)new SolidColorBrush(Color.FromScRgb(0f, (float)byte.MaxValue, (float)byte.MaxValue, (float)byte.MaxValue));
				tabControl3.Padding = new System.Windows.Thickness(3.0);
				tabControl3.TabStripPlacement = Dock.Left;
				// These headers come from GetStringOrDefault, which is given two resource keys,
				// while the other tabs use getString with one key.
				TabItem childItem14 = new TabItem()
				{
					Header = this.GetStringOrDefault("ss_probability_settings_heading", "view_select_your_probability"),
					Content = (object)new NORVATEC_GUI.Pages.wonderKidProbabilitiesSettings(),
					Tag = (object)0
				};
				tabControl3.Items.Add((object)childItem14);
				TabItem childItem15 = new TabItem()
				{
					Header = this.GetStringOrDefault("set_wk_attributes", "select_your_attribute_setup"),
					Content = (object)new NORVATEC_GUI.Pages.wonderKidAttributesSettings(),
					Tag = (object)0
				};
				tabControl3.Items.Add((object)childItem15);
				TabItem childItem16 = new TabItem()
				{
					Header = this.GetStringOrDefault("WK_setup_heading", "WK_setup_hint"),
					Content = (object)tabControl3,
					Tag = (object)0
				};
				tabControl1.Items.Add((object)childItem16);
				TabItem childItem17 = new TabItem()
				{
					Header = this.GetStringOrDefault("setup_freeze_loop_heading", "setup_freeze_loop_hint"),
					Content = (object)new NORVATEC_GUI.Pages.wnd_FreezerSettings(),
					Tag = (object)0
				};
				tabControl1.Items.Add((object)childItem17);
				ClosableTabItem childItem18 = new ClosableTabItem();
				childItem18.Header = (object)this.getString("settings");
				childItem18.Content = (object)tabControl1;
				childItem18.SetImageState(ClosableTabItem.ImageState.Settings);
				this.MainTabs.Items.Add((object)childItem18);
			}
	
				/// <summary>
				/// Opens the notifications tab or brings it back to the front, keeping one instance
				/// in notificationsTab. If InvokeSecureCall(true, true) returns false, the method
				/// returns before any tab is built or selected.
				/// </summary>
				void ShowNotificationsTab()
		{
			bool flag = this.InvokeSecureCall(true, true);

			if (!flag)
			{
				return;
			}

			// The field can still point to a tab that is no longer in MainTabs. When it does, it
			// is set to null so the tab is built again. For example, if the user closes the tab,
			// Items.Contains returns false, the field is cleared, and the next call adds a fresh
			// tab.
			flag = this.notificationsTab is null || this.MainTabs.Items.Contains(notificationsTab);
			if (!flag)
			{
				this.notificationsTab = null;
			}

			// flag is true when a tab is already cached. The build block runs only when the field
			// is null, that is on first use or after the tab was closed.
			flag = !(this.notificationsTab is null);
			if (!flag)
			{
				TabControl messagesTabs = new TabControl();
				// The integer arguments convert to floats, and alpha 0 makes this background
				// transparent like the other nested tab controls.
				messagesTabs.Background = (Brush)new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
				messagesTabs.Padding = new System.Windows.Thickness(3);
				messagesTabs.TabStripPlacement = Dock.Top;

				TabItem ProspectMessagesTabItem = new TabItem();
				ProspectMessagesTabItem.Header = this.getString("notifications");
				ProspectMessagesTabItem.Content = new NotificationsPage();
				ProspectMessagesTabItem.Tag = 0;
				messagesTabs.Items.Add(ProspectMessagesTabItem);

				TabItem WKMsgTabsItem = new TabItem();
				WKMsgTabsItem.Header = this.getString("wk_message_heading");
				WKMsgTabsItem.Content = new NotificationSubscriptionsPage();
				WKMsgTabsItem.Tag = 0;
				messagesTabs.Items.Add(WKMsgTabsItem);


				ClosableTabItem childItem1 = new ClosableTabItem();
				childItem1.Header = this.getString("notifications");
				childItem1.Content = messagesTabs;
				childItem1.SetImageState(ClosableTabItem.ImageState.Default);

				// The field is set before the tab is added, so a later call finds it in MainTabs
				// and only selects it.
				notificationsTab = childItem1;
				AddTab(childItem1);
			}

			// This runs on both paths, so an existing notifications tab is brought to the front
			// and a new one is shown at once.
			SelectNotificationsTab();
		}

		/// <summary>
		/// Appends a closable tab to MainTabs without selecting it.
		/// </summary>
		void AddTab(ClosableTabItem childItem1) 
		{
			this.MainTabs.Items.Add(childItem1);
		}

		/// <summary>
		/// Selects the cached notifications tab. It relies on ShowNotificationsTab having set the
		/// field first.
		/// </summary>
		void SelectNotificationsTab()
		{
			this.MainTabs.SelectedItem = this.notificationsTab;
		}
		
		#endregion              
		
		/// <summary>
		/// Click handler that ignores its sender and event arguments and only calls heh().
		/// </summary>
		private void OnRefreshClicked(object sender, RoutedEventArgs e)
        {
            heh();
        }
		
		
		#region Error
		
		/// <summary>
		/// Passes the exception and comment straight to Logger.createErrorLog.
		/// </summary>
		public static void createErrorLog(Exception mostRecentExc, string developerComment)
        {
            Logger.createErrorLog(mostRecentExc, developerComment);
        }

        /// <summary>
        /// Logs an exception with an empty developer comment. ShowError uses this after it posts
        /// its dialog.
        /// </summary>
        public static void LogError(Exception mostRecentExc)
        {
            createErrorLog(mostRecentExc, string.Empty);
        }

        /// <summary>
        /// Appends one report block to "Error Log.txt" in the application base directory.
        /// FileMode.Append creates the file if it is missing and writes at its end. The block has a
        /// separator header, the local time and date, an environment summary and the caller's text.
        /// Any exception during writing, including from the ProcessMonitor calls, is caught and
        /// shown in a message box and not rethrown.
        /// </summary>
        public static void WriteErrorReport(StringBuilder strErr)
        {
            try
            {
                string logFileName = AppDomain.CurrentDomain.BaseDirectory + "Error Log.txt";
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("OS: " + AppVersion);
                sb.AppendLine("Graphics Memory: " + GetSkinFolder());
                sb.AppendLine("Operating System or service pack: " + Environment.OSVersion.VersionString);
                sb.AppendLine("Service Pack: " + Environment.OSVersion.ServicePack);
                // The isWSM flag only changes the suffix on the version line. The line ends with
                // "with WSM Error." when it is set and "  Error." otherwise.
                if (ProcessMonitor.bth().isWSM)
                {
                    sb.AppendLine("NORVATEC Version: " + ProcessMonitor.bth().VersionDescription + " with WSM Error.");
                }
                else
                {
                    sb.AppendLine("NORVATEC Version: " + ProcessMonitor.bth().VersionDescription + "  Error.");
                }
                using (FileStream str = new FileStream(logFileName, FileMode.Append))
                using (StreamWriter sw = new StreamWriter(str))
                {
                    sw.WriteLine("------------------------------------------------------------------");
                    sw.WriteLine("Error Log data");
                    sw.WriteLine("------------------------------------------------------------------");
                    sw.WriteLine(string.Empty);
                    sw.WriteLine("Time: " + DateTime.Now.ToShortTimeString() + ", " + DateTime.Now.ToShortDateString());
                    sw.WriteLine(string.Empty);
                    // The environment summary is built in a separate StringBuilder first, so it is
                    // written as one piece after the time line. It is followed by the detailed
                    // description from strErr.
                    sw.WriteLine(sb.ToString());
                    sw.WriteLine("Detailed Error Description:");
                    sw.WriteLine(strErr.ToString());
                    sw.Close();
                    str.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error writing log file. " + ex.Message);
            }
        }
		
		/// <summary>
		/// Shows an error dialog and then logs the exception. Neither string argument may be null,
		/// because both are compared with Equals. mostRecentExc must be non-null, since it is
		/// passed to LogError on every call.
		/// </summary>
		public static void ShowError(Exception mostRecentExc, string customErrorMessage, string developerComment)
        {
            DialogMessageHandler handler = new DialogMessageHandler();
            handler.DialogTitle = string.Empty;
            handler.DialogMessage = string.Empty;
            // A non-empty custom message wins. Given "" and an exception whose Message is "Access
            // denied", the dialog text becomes "Access denied".
            if (!customErrorMessage.Equals(string.Empty))
            {
                handler.DialogMessage = customErrorMessage;
            }
            else
            {
                handler.DialogMessage = mostRecentExc.Message;
            }
            // A non-empty developer comment is used as the dialog title, and an empty one falls
            // back to "Error". The comment goes only into the title and is not passed to the log.
            if (!developerComment.Equals(string.Empty))
            {
                handler.DialogTitle = developerComment;
            }
            else
            {
                handler.DialogTitle = "Error";
            }
            // BeginInvoke only queues the dialog on the UI dispatcher and returns at once. Callers
            // can therefore use this from any thread, and the log entry below is usually written
            // before the dialog appears.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(handler.ShowDialogMessage), null);
            LogError(mostRecentExc);
        }
		
		#endregion Error
    }
}

#pragma warning restore 1591
