/*
 * Wires the list control to a ShortlistViewModel held in the view's DataContext and forwards
 * double-clicks on the list. The first DataContextChanged that finds that view model subscribes
 * weakly to its Loaded event, detaches itself and binds the list according to State. When Loaded
 * fires, both list handlers are removed.
 */
#nullable disable annotations
using Fmrte.Mvvm.ViewModels.Shortlists;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Views
{
    /// <summary>
    /// Interaction logic for ShortlistView.xaml
    /// </summary>
    public partial class ShortlistView : UserControl
    {
        public ShortlistView()
        {
            InitializeComponent();
            this.listControl.MouseDoubleClick += ListControl_MouseDoubleClick;
            this.listControl.DataContextChanged += ListControl_DataContextChanged;
        }

        protected void Instance_Loaded(object sender, EventArgs e)
        {
            this.listControl.DataContextChanged -= ListControl_DataContextChanged;
            this.listControl.MouseDoubleClick -= ListControl_MouseDoubleClick;
        }

        protected void ListControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Checks the view's DataContext, not the sender's. If it is not a ShortlistViewModel,
            // the handler stays attached and runs again on the next change.
            if (DataContext is not ShortlistViewModel i)
                return;
            var isLoaded = (int)i.State == 1;
            // Removing first keeps a single weak subscription if this method runs more than once.
            WeakEventManager<ShortlistViewModel, EventArgs>.RemoveHandler(i, "Loaded", Instance_Loaded);
            WeakEventManager<ShortlistViewModel, EventArgs>.AddHandler(i, "Loaded", Instance_Loaded);
            this.listControl.DataContextChanged -= ListControl_DataContextChanged;
            if (isLoaded)
            {
                CommandBinder.p(this.listControl, CommandFactory2.p(null, null));
                return;
            }
            // A State other than 1 or 2 leaves the list without a binding.
            if ((int)i.State != 2)
                return;
            CommandBinder.p(this.listControl, ItemsSourceProvider.p());
        }

        private void ListControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (ObjectWrapper.p(this.listControl) == null)
                return;
            if (ListCounter.p(ObjectWrapper.p(this.listControl)) == 0)
                return;
            StaffDoubleClickHandler.p(sender, StaffDoubleClickResolver.p(ObjectWrapper.p(this.listControl), default, false));
        }
    }
}
