/*
 * Keeps a players grid in this user control tied to a PlayersViewModel. The constructor attaches
 * load, unload and data-context handlers to the control, and selection and mouse handlers to
 * PlayersGrid. A model that becomes current, on load or as the new data context, is passed to
 * bts.g, and a model that leaves, on unload or as the old data context, is passed to btq.g. Grid
 * selection is pushed into the model as a list of Player. The context-menu callbacks look up
 * whichever model is current each time they run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Teams;

namespace Norvatec.Views.Teams
{
    public partial class Aco : UserControl, IView
    {
        public Aco()
        {
            btn.g(this);
            // Load and unload are paired, so the current model gets bts.g and btq.g calls in
            // matching order.
            gb.g(this, new RoutedEventHandler(OnLoaded));
            btp.g(this, new RoutedEventHandler(OnUnloaded));
            bto.g(this, new DependencyPropertyChangedEventHandler(OnDataContextChanged));
            xk.g(this.PlayersGrid, new SelectionChangedEventHandler(this.OnPlayersSelectionChanged));
            xl.g(this.PlayersGrid, new MouseButtonEventHandler(this.OnPlayersMouseButton));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            PlayersViewModel viewModel = null;
            if (bth.g(this) != null)
            {
                viewModel = bth.g(this) as PlayersViewModel;
            }

            if (viewModel != null)
            {
                bts.g(viewModel);
            }

            // The matching call in OnUnloaded passes null instead of btr.g(this).
            xu.g(this.PlayersGrid, btr.g(this));
        }

        private ContextMenu CreateContextMenu()
        {
            return xy.g(new Func<object>(GetContextMenuSource), new Action(RunContextMenuAction));
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The old model goes to btq.g before the new one goes to bts.g, in the same order as
            // unload then load. Either side may be null when the data context is first set or is
            // cleared.
            PlayersViewModel oldViewModel = aan.g(ref e) as PlayersViewModel;
            if (oldViewModel != null)
            {
                btq.g(oldViewModel);
            }

            PlayersViewModel newViewModel = acz.g(ref e) as PlayersViewModel;
            if (newViewModel == null)
            {
                // A data context that is not a PlayersViewModel, including null, leaves nothing to
                // pass to bts.g.
                return;
            }

            bts.g(newViewModel);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            PlayersViewModel viewModel = null;
            if (bth.g(this) != null)
            {
                viewModel = bth.g(this) as PlayersViewModel;
            }

            if (viewModel != null)
            {
                btq.g(viewModel);
            }

            xu.g(this.PlayersGrid, null);
        }

        private void OnPlayersSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                PlayersViewModel viewModel = null;
                if (this.PlayersGrid != null)
                {
                    viewModel = bth.g(this) as PlayersViewModel;
                }

                if (viewModel == null)
                {
                    return;
                }

                // With at least one selected row, the rows are copied into a new List<Player>.
                // Cast throws if a row is not a Player, and the catch below handles that.
                if (azf.g(yi.g(this.PlayersGrid)) > 0)
                {
                    btt.g(viewModel, ((IEnumerable)yi.g(this.PlayersGrid)).Cast<Player>().ToList());
                }
                else
                {
                    // With nothing selected, the model's existing list from btu.g is passed to
                    // btv.g instead of being replaced. A null list is skipped.
                    List<Player> selectedPlayers = btu.g(viewModel);
                    if (selectedPlayers != null)
                    {
                        btv.g(selectedPlayers);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in this handler is passed to bo.g along with w.g(), so it does not
                // escape the event.
                bo.g(w.g(), ex);
            }
        }

        private void OnPlayersMouseButton(object sender, MouseButtonEventArgs e)
        {
            IList selectedItems = yi.g(this.PlayersGrid);
            // A click with no selected rows does nothing.
            if (selectedItems == null || azf.g(yi.g(this.PlayersGrid)) == 0)
            {
                return;
            }

            btx.g(sender, btw.g(yi.g(this.PlayersGrid), default(Abr), false));
        }

        event EventHandler IView.Closed
        {
            add { throw nf.g(); }
            remove { throw nf.g(); }
        }

        object IView.ViewModel
        {
            // Reads the same object that the handlers cast to PlayersViewModel.
            get => bth.g(this);
            set => dv.g(this, value);
        }

        private object GetContextMenuSource()
        {
            PlayersViewModel viewModel = bth.g(this) as PlayersViewModel;
            if (viewModel == null)
            {
                // Without a PlayersViewModel, the context-menu source is null.
                return null;
            }

            return bty.g(viewModel);
        }

        private void RunContextMenuAction()
        {
            // The model is looked up on each call, not captured, so the action follows
            // data-context changes and does nothing when no PlayersViewModel is current.
            PlayersViewModel viewModel = bth.g(this) as PlayersViewModel;
            if (viewModel == null)
            {
                return;
            }

            btz.g(viewModel);
        }
    }
}
