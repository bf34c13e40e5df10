/*
 * Builds the managers menu and keeps the game-linked state of the main window in step with the
 * running game. BuildGamerMenu rebuilds GamersMenu from GameData.ajs and the ActionManager command
 * list, and each menu item stores a memory address or command text in its Tag for its click
 * handler to read back. RefreshPlayerRatings walks a snapshot of GameData.ajl and stops early,
 * marking the game unloaded, once the game process is gone. SaveCurrentPage writes the current
 * page only after the save game is confirmed, and otherwise tears the session down in a fixed
 * order and throws. ToggleWorkers starts or cancels the whole set of background workers together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Slps.ProtectionAttributes;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Exceptions;
using System.Windows;
using System.Windows.Controls;
using FMRTE_GUI.Pages;

namespace Dialogs {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    sealed partial class MainWindow : Window, IShell {

        #region Menu
        /// <summary>
        /// funcao que altera a estrura do menu
        /// </summary>
        public void BuildGamerMenu() {
            try {
                // The menu is cleared first, so an empty or null gamer list, or a later exception,
                // leaves it without the old entries.
                GamersMenu.Items.Clear();
                if (GameData.ajs == null) {
                    return;
                }

                foreach (Gamer g in GameData.ajs) {
                    MenuItem per = new MenuItem();
                    per.Foreground = AccentBrush;
                    per.Header = g.DisplayedName;
                    MenuItem perdetails = new MenuItem();
                    perdetails.Foreground = AccentBrush;
                    perdetails.Header = StringLookup.yo(-2054456568);
                    // The gamer's memory address travels in Tag; OnGamerItemClick gets no other
                    // link back to the gamer.
                    perdetails.Tag = g.MemoryAddress;
                    perdetails.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnGamerItemClick));
                    per.Items.Add(perdetails);
                    per.Items.Add(new Separator());

                    MenuItem nation = new MenuItem();
                    nation.Foreground = AccentBrush;
                    nation.Header = g.Nation.Name;
                    nation.Tag = g.Nation.MemoryAddress;
                    nation.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnNationItemClick));
                    per.Items.Add(nation);
                    // A club entry is added only when the gamer has a contract, since it reads
                    // g.Contract.Club.
                    if (g.HasContract) {
                        per.Items.Add(new Separator());
                        MenuItem club = new MenuItem();
                        if (AccentBrush != null) {
                            club.Foreground = AccentBrush;
                        }
                        club.Header = g.Contract.Club.ShortName;
                        club.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((object sender, RoutedEventArgs e) => {
                            // Tag holds a boxed Int32 address that is set after this handler is
                            // attached but before any click can happen, so the unbox always sees
                            // the club's address.
                            var clubAddress = (Int32)(((MenuItem)e.Source).Tag);
                            this.OpenTabFor(new Club(clubAddress), true);
                        }));
                        club.Tag = g.Contract.Club.MemoryAddress;
                        per.Items.Add(club);
                    }
                    // The cast to BaseObject turns the null check into a reference test. The entry
                    // appears only for a gamer who holds the Manager job for that team.
                    if (g.NationalTeam as BaseObject != null && g.NationJob == JobType.Manager) {
                        MenuItem nationalteam = new MenuItem();
                        if (AccentBrush != null) {
                            nationalteam.Foreground = AccentBrush;
                        }
                        // The header is the team object itself, so WPF shows it through its
                        // ToString.
                        nationalteam.Header = g.NationalTeam;
                        nationalteam.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnNationItemClick));
                        // The national team reuses OnNationItemClick but passes the address of the
                        // team's club, not of a nation.
                        nationalteam.Tag = g.NationalTeam.Club.MemoryAddress;
                        per.Items.Add(nationalteam);
                    }

                    GamersMenu.Items.Add(per);
                }


                // Each dictionary key is a category that becomes a submenu, and each string in its
                // list becomes a command entry. No actions menu is added when the result is null
                // or empty.
                var listOfActions = ActionManager.listRegisteredCommandsWithCategory();
                if (listOfActions != null&& listOfActions.Count > 0) {
                    
                    MenuItem actionMain = new MenuItem();
                    if (AccentBrush != null) {
                        actionMain.Foreground = AccentBrush;
                    }
                    actionMain.Header = getString(StringLookup.yo(-2054456578));
                    if(listOfActions.Keys!=null) {

                        foreach(String key in listOfActions.Keys) {
                            List<String> actionsList = null;
                            // TryGetValue fills actionsList for this key. A null key or a missing
                            // value skips the category entirely.
                            if(key!=null && listOfActions.TryGetValue(key,out actionsList)) {
                                MenuItem actionCategory = new MenuItem();
                                //Impor as cores, pois noutra instalação, duma cópia do programa, essa variável era nula, o que dava crash ao iniciar um save
                                if (AccentBrush != null) {
                                    actionCategory.Foreground = AccentBrush;
                                }
                                actionCategory.Header = key;
                                if(actionsList!=null) {
                                    foreach(String action in actionsList) {
                                        MenuItem actionItem = new MenuItem();
                                        //Impor as cores, pois noutra instalação, duma cópia do programa, essa variável era nula, o que dava crash ao iniciar um save
                                        if (AccentBrush != null) {
                                            actionItem.Foreground = AccentBrush;
                                        }
                                        // The header is a looked-up prefix followed by the command
                                        // text, while Tag keeps the bare command, so the click
                                        // handler never has to strip the prefix.
                                        actionItem.Header = getString(StringLookup.yo(-2054456656)) + action;
                                        actionItem.Tag = action;
                                        actionItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((object sender, RoutedEventArgs e) => {
                                            var commandToExecute = (String)(((MenuItem)e.Source).Tag);

                                            ActionManager.doActions(commandToExecute);
                                        }));
                                        actionCategory.Items.Add(actionItem);
                                    }
                                }
                                actionMain.Items.Add(actionCategory);
                            }
                        }
                    }



                    // The separator goes in only when gamer entries were added above it, so the
                    // actions menu never starts with a stray divider.
                    if (GameData.ajs!=null && GameData.ajs.Count > 0) {
                        GamersMenu.Items.Add(new Separator());
                    }
                    GamersMenu.Items.Add(actionMain);
                }

            } catch (Exception exc) {
                // Any failure while building the menu is logged instead of thrown, so the window
                // keeps running with a partial menu.
                createErrorLog(exc, StringLookup.yo(-2054456690));
            }
        }

        private void RefreshPlayerRatings() {
            // While paused, nothing is read from the game.
            if (CurrentSession.cys() == SessionState.Paused) {
                return;
            }
            // ToList takes a copy, so the loop is not affected if GameData.ajl changes while it
            // runs.
            List<Player> collection = GameData.ajl.ToList();
            if (collection != null) {
                foreach (Player p in collection) {
                    try {
                        // Every player first checks that the game process returned by
                        // AppInfo.cmz() still exists and has not exited. If it is gone during an
                        // active session, the game is marked unloaded, fnt runs, and the rest of
                        // the loop is abandoned.
                        if (CurrentSession.cys() == SessionState.Active && !(AppInfo.cmz() != null && AppInfo.cmz().Process != null && !AppInfo.cmz().Process.HasExited)) {
                            this.gameLoaded = false;
                            fnt();
                            return;
                        }

                        List<FMRTE_Framework.Scouting.GeneralPosition> AllPositions = FMRTE_Framework.Scouting.Scout.GeneralPositions;
                        if (AllPositions != null) {
                            // The rating is read while holding the lock on the shared
                            // GeneralPositions list, so it does not overlap other code that locks
                            // the same list. When the list is null, the read happens without a
                            // lock.
                            lock (AllPositions) {
                                bool sameBestPos = p.PlayerRating.ActualBestPos == p.PlayerRating.ActualBestPos;
                            }
                        } else {
                            bool sameBestPos = p.PlayerRating.ActualBestPos == p.PlayerRating.ActualBestPos;
                        }
                    } catch (System.Threading.ThreadInterruptedException) {
                    } catch (System.Threading.ThreadAbortException) {
                    } catch (Exception e1) {
                        // A failure on one player is logged and the loop moves on to the next.
                        // Thread interrupts and aborts are swallowed without logging.
                        LogException(e1);
                    }
                }
            }
        }
        #endregion

        private void OnWindowEvent(object sender, System.Windows.RoutedEventArgs e) {
            // Passes the window, sender and event args together as one object array; nothing else
            // is done here.
            cy.avh().cej(cy.avi(), "p8N[sLPLY?", new Object[] { this, sender, e }, null, null);
        }


        private void statusLbl(String text) {
            this.StatusLabel.Content = text;
            this.StatusLabel.Visibility = System.Windows.Visibility.Visible;
        }

        private void unloadData() {
            // Only the execution mode changes here; the rest of the teardown is done by the
            // callers.
            GameData.akm = ExecutionMode.Unloaded;
        }

        #region save functions
        /// <summary>
        /// Saves page data
        /// </summary>
        [Feature("Execute")]
        private void SaveCurrentPage() {
            // If fmu(true, true) refuses, the save is dropped silently.
            if (!fmu(true, true)) {
                return;
            }
            if (paginaActual == null || paginaActual == null) {
                return;
            }
            // A page whose Tag is null is treated as not bound to a game object, and nothing is
            // saved.
            if (paginaActual.Tag == null) {
                return;
            }
            // The page is written only after the save game identified by CurrentSaveGameID is
            // confirmed as the one loaded. The string returned by save() becomes the status text.
            if (TrySwitchSaveGame(this.CurrentSaveGameID, true)) {
                this.statusLbl(paginaActual.save());
                return;
            }
            // The teardown runs in this order: clear the loaded flag and the session, call fnt,
            // set the mode to Unloaded, and reset the UI. Only then is the exception thrown, so
            // the caller sees a window that already has no game.
            this.gameLoaded = false;
            CurrentSession = null;
            fnt();
            this.unloadData();
            resetUI();
            throw new FMRTE_Framework.Exceptions.FMRTE_Exception(StringLookup.yo(-2054456734));
        }

        private void RefreshStatusLabel() {
            if (paginaActual == null || paginaActual == null) {
                return;
            }
            // This calls save() directly and skips the fmu, Tag and save-game checks that
            // SaveCurrentPage performs.
            this.StatusLabel.Content = paginaActual.save();
            this.StatusLabel.Visibility = System.Windows.Visibility.Visible;
        }



        #endregion

        #region background search
        private void OnSearchProgress(int i) {
            
        }

        private void OnSearchCompleted(int i) {
        }

        private void ToggleWorkers(int i) {
            try {
                InitializeWorkers();
                // If any listed worker is still busy, this branch cancels all workers and queues
                // the method again, which re-runs InitializeWorkers and checks once more.
                // Otherwise every worker is started. All workers receive the same argument i.
                if (this.TaskWorker02.IsBusy || this.playerWorker.IsBusy || this.TaskWorker06.IsBusy || this.TaskWorker01.IsBusy || this.TaskWorker03.IsBusy || this.TaskWorker04.IsBusy || this.TaskWorker07.IsBusy || this.TaskWorker08.IsBusy || this.TaskWorker09.IsBusy || this.TaskWorker10.IsBusy || this.TaskWorker11.IsBusy || this.TaskWorker12.IsBusy || this.TaskWorker13.IsBusy) {
                    this.TaskWorker02.CancelAsync();
                    this.playerWorker.CancelAsync();
                    this.TaskWorker06.CancelAsync();
                    this.TaskWorker01.CancelAsync();
                    this.TaskWorker03.CancelAsync();
                    this.TaskWorker04.CancelAsync();
                    this.TaskWorker08.CancelAsync();
                    this.TaskWorker07.CancelAsync();
                    this.TaskWorker09.CancelAsync();
                    this.TaskWorker10.CancelAsync();
                    this.TaskWorker11.CancelAsync();
                    this.TaskWorker12.CancelAsync();
                    this.TaskWorker13.CancelAsync();
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action<int>(this.ToggleWorkers), i);
                } else {
                    this.TaskWorker02.RunWorkerAsync(i);
                    this.playerWorker.RunWorkerAsync(i);
                    this.TaskWorker06.RunWorkerAsync(i);
                    this.TaskWorker01.RunWorkerAsync(i);
                    this.TaskWorker03.RunWorkerAsync(i);
                    this.TaskWorker04.RunWorkerAsync(i);
                    this.TaskWorker08.RunWorkerAsync(i);
                    this.TaskWorker07.RunWorkerAsync(i);
                    this.TaskWorker09.RunWorkerAsync(i);
                    this.TaskWorker10.RunWorkerAsync(i);
                    this.TaskWorker11.RunWorkerAsync(i);
                    this.TaskWorker12.RunWorkerAsync(i);
                    this.TaskWorker13.RunWorkerAsync(i);
                }
            } catch (Exception exc) {
                // The dispatcher callback is created once and reused, so repeated failures do not
                // allocate a new delegate each time.
                if (ErrorInvokeCallback == null) {
                    ErrorInvokeCallback = new System.Windows.Threading.DispatcherOperationCallback(ShowErrorWarning);
                }
                // BeginInvoke queues ShowErrorWarning on the UI thread and returns at once, so the
                // exception is logged without waiting for the warning to appear.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, ErrorInvokeCallback, null);
                LogException(exc);
            }
        }
        #endregion
    }
}
