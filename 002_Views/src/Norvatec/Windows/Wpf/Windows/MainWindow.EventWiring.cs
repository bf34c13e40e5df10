/*
 * Connects the main window's controls, services and background workers to their handlers, and
 * exposes two bindable properties, CustomCommand and IsLicensed. WireUpControlEvents binds each
 * button, menu and the search box to a window method or to a delegate cached in DelegateCache, and
 * gives the custom command a callback into HandleLicenseStateChanged. MainWindow_Loaded runs the
 * rest of startup in a fixed order. It logs, passes InitializeAsync to TaskRunner.p, and
 * subscribes to routed, dialog, service, license and selection events. It then builds the header
 * view model, resets search, filter and navigation to empty text, and creates two workers. Several
 * handlers share the isUpdating field: when it is false they call ApplicationShutdown.p instead of
 * doing their work.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing;
using Views;

namespace Norvatec.Windows.Wpf.Windows
{
	internal partial class MainWindow : Window, INotifyPropertyChanged
	{
		public ICommand CustomCommand
		{
			get
			{
				return command;
			}
			private set
			{
				// The setter stores the value in the command field and raises a change
				// notification whose property name comes from the string table, so bindings read
				// the new command.
				command = value;
				PropertyChangedNotifier.p(this, StringTable.Get(22717));
			}
		}

		/// <summary>
		/// The value is computed on every read from the current user's Full feature and has no
		/// backing field. The private setter discards its value and only raises a change
		/// notification, so assigning to it makes bindings read the getter again.
		/// </summary>
		public bool IsLicensed
		{
			get
			{
				return CurrentUser.p(UserContext.p(), LicenseFeature.Full);
			}
			private set
			{
				PropertyChangedNotifier.p(this, StringTable.Get(22604));
			}
		}

		private void WireUpControlEvents()
		{
			// The custom command's callback is HandleLicenseStateChanged, created with a true
			// flag.
			CustomCommandSetter.p(this, CallbackFactory.p(HandleLicenseStateChanged, true));
			ClickBinder.p(contentView.btnClose, BtnClose_Click);
			ClickBinder.p(contentView.btnExport, RefreshMainTabs);
			ClickBinder.p(contentView.btnSave, BtnSave_Click);
			ClickBinder.p(contentView.btnImport, OnAdvancedSearchClick);
			ClickBinder.p(contentView.btnPresetManager, BtnPresetManager_Click);
			ClickBinder.p(contentView.btnFreezer, BtnFreezer_Click);
			ClickBinder.p(contentView.btnFacepackInstaller, BtnFacepackInstaller_Click);
			MenuBinder.p(contentView.menuSettings, MenuSettings_Click);
			// Cached handlers are created on the first wiring and kept in DelegateCache static
			// fields. Later calls reuse the same delegate instance instead of creating a new one.
			MenuBinder.p(contentView.menuTools, DelegateCache.ToolsClickHandler ?? (DelegateCache.ToolsClickHandler = DelegateCache.Instance.MenuTools_Click));
			MenuBinder.p(contentView.menuAbout, MenuAbout_Click);
			ClickBinder.p(contentView.btnShowRetirements, BtnShowRetirements_Click);
			ClickBinder.p(contentView.btnShowFutureTransfers, BtnShowFutureTransfers_Click);
			ClickBinder.p(contentView.btnCurrentScreen, BtnCurrentScreen_Click);
			ClickBinder.p(contentView.btnMassEdit, BtnMassEdit_Click);
			ClickBinder.p(contentView.btnLoad, DelegateCache.LoadClickHandler ?? (DelegateCache.LoadClickHandler = DelegateCache.Instance.BtnLoad_Click));
			ClickBinder.p(contentView.btnOnlineHelp, DelegateCache.OnlineHelpClickHandler ?? (DelegateCache.OnlineHelpClickHandler = DelegateCache.Instance.BtnOnlineHelp_Click));
			ClickBinder.p(contentView.btnSearch, ClearSearch);
			KeyDownBinder.p(contentView.txtSearch, OnSearchKeyDown);
		}

		private void HandleLicenseStateChanged(object state)
		{
			// The checks run in order. Without the Full feature nothing happens. With it, a false
			// isUpdating calls ApplicationShutdown.p, and only a true isUpdating passes LoadFolder
			// to DialogRunner.p with the dispatcher from DispatcherAccessor.p.
			if (!CurrentUser.p(UserContext.p(), LicenseFeature.Full))
			{
				return;
			}
			if (!isUpdating)
			{
				ApplicationShutdown.p();
				return;
			}
			DialogRunner.p(DispatcherAccessor.p(), LoadFolder, null, null);
		}

		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			LogWriter2.p(SelfHolder093.p(), StringTable.Get(22969), Array.Empty<object>());
			WindowTitleSetter.p(this);
			ButtonsUpdater.p(this);
			TaskRunner.p(InitializeAsync);
			RoutedEventBinder.p(this, Selector.SelectionChangedEvent, OnTabSelectionChanged);
			RoutedEventBinder.p(this, ClosableTabItem.CloseTabEvent, HandleTabCommand);
			DialogClosingBinder.p(dialogHost, OnDialogClosing);
			DialogOpenedBinder.p(dialogHost, OnDialogOpened);
			ServicesOpenedBinder.p(Services, OpenGameFile);
			ServicesLoadedBinder.p(Services, OnLoaded);
			ServicesNotFoundBinder.p(Services, OnConfirmAndSave);
			ItemsChangedBinder.p(itemsChangedNotifier, new ChangeHandlers.ActionHandler(OnItemsChanged));
			WindowRegistrar.p(this);
			LicenseHandler.p(EnumProvider.p(), OnLicenseStatusChanged);
			LicenseEventBinder.p(EnumProvider.p(), OnLicenseStatusChanged);
			ObjectEventBinder.p(SelectionSource.p(this), OnObjectChanged);
			ShortlistOpenedBinder.p(ViewSource.p(this), OnShortlistChanged);
			TextInitializer.p();
			StatusMessageSetter.p(ArgumentBuilder.p(ReportSource.p(), UserNameSource.p(AppSession.Instance)));
			LocaleLoader.p(this);
			CultureSetter.p(CultureSource.p());
			RecentFileBinder.p(RecentFilesSource.p(), LastFolderSource.p(AppSession.Instance));
			string text = FormatterResolver.p(FormatterSource.p(ThemeResources.BorderColor));
			TextBoxBinder.p(searchHost, UserAccount);
			// headerViewModel is built from the text derived from ThemeResources.BorderColor. It
			// must exist before the next line binds it to norvatecHeaderView.
			headerViewModel = HeaderViewModelFactory.p(text, false);
			TextBoxBinder.p(norvatecHeaderView, headerViewModel);
			StartTabCreator.p(this, false, false);
			SearchTextSetter.p(this, string.Empty);
			FilterTextSetter.p(this, string.Empty);
			Navigator.p(this, string.Empty);
			// Each worker is created, given its work handler, and then passed to WorkerCanceller.p
			// before the next worker is set up.
			loadWorker = WorkerFactory.p();
			WorkerEventBinder.p(loadWorker, CheckForUpdatesWorker_DoWork);
			WorkerCanceller.p(loadWorker);
			checkWorker = WorkerFactory.p();
			WorkerEventBinder.p(checkWorker, DelegateCache.WorkHandler ?? (DelegateCache.WorkHandler = DelegateCache.Instance.OnDoWork));
			WorkerCanceller.p(checkWorker);
			ItemsOpenedBinder.p(OnItemsEnumerated);
			ObjectSelectedBinder.p(OnObjectSelected);
			RefreshRequestedBinder.p(OnRefreshRequested);
			TabsChangedBinder.p(UpdateTabs);
			UiDispatcher.p(DispatcherProvider.p(AppResources.p()), (DispatcherPriority)ArrayTable.GetInt(6), DelegateCache.DispatcherCallback ?? (DelegateCache.DispatcherCallback = DelegateCache.Instance.ConvertValue), null);
			advancedSearchViewModel = AdvancedSearchFactory.p();
			MassEdit = MassEditFactory.p();
			// This second log entry marks the end of the load sequence, matching the one at the
			// top of the method.
			LogWriter2.p(SelfHolder093.p(), StringTable.Get(22907), Array.Empty<object>());
		}

		private void OnRefreshRequested(object sender, RefreshEventArgs e)
		{
			UiResetter.p(this);
		}

		private void UpdateTabs(object sender, RefreshEventArgs e)
		{
			TabSelectionSetter.p(mainTabs, true, OpenTabs);
		}

		private void OnObjectSelected(object sender, ObjectSelectedEventArgs e)
		{
			// A converted value that is not a BaseObject is passed on as null.
			ObjectOpener.p(this, EventArgsConverter.p(e) as BaseObject, true);
		}

		private void OnItemsEnumerated(object sender, ItemsEventArgs e)
		{
			// The items are enumerated by hand. Each item is cast with as, so an item that is not
			// a BaseObject reaches ObjectOpener.p as null, and the refresh flag is read from e
			// again for every item.
			IEnumerator enumerator = EnumeratorSource.p(ItemsEventArgsSource.p(e));
			try
			{
				while (EnumeratorMoveNext.p(enumerator))
				{
					object current = EnumeratorCurrent.p(enumerator);
					ObjectOpener.p(this, current as BaseObject, RefreshFiltersFlag.p(e));
				}
			}
			finally
			{
				// The finally block disposes the enumerator when it implements IDisposable, even
				// if opening an item throws.
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					EnumeratorDisposer.p(disposable);
				}
			}
		}

		private void OnObjectChanged(object sender, BaseObject obj)
		{
			ObjectOpener.p(this, obj, true);
		}

		private void OnShortlistChanged(object sender, ShortlistEventArgs shortlist)
		{
			// This uses the same isUpdating gate as HandleLicenseStateChanged but skips the
			// license check.
			if (!isUpdating)
			{
				ApplicationShutdown.p();
				return;
			}
			ShortlistUpdater.p(this, shortlist);
		}
	}
}
