/*
 * Shows, in a content host, the page for whichever tab is selected in any TabControl inside this
 * view, by catching the routed SelectionChanged event on the view itself. A tab may hold a ready
 * element or a Type, which is created on first selection and stored back into the tab. Each time
 * the host's content is replaced, the outgoing content first gets ApplyTemplate and UpdateLayout.
 * Buttons also open a new Page1 or clear the host. Attached IsClosable and Icon properties can be
 * set on elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Norvatec.Windows.Wpf.Pages;

namespace Views{
    public partial class NavigationView:UserControl{
        public NavigationView(){
            InitializeComponent();
            this.Unloaded+=OnUnloaded;
            this.Loaded+=OnLoaded;
            // Registering on the view catches SelectionChanged bubbling up from every descendant
            // selector, not just one TabControl.
            this.AddHandler(TabControl.SelectionChangedEvent, new RoutedEventHandler(OnSelectionChanged));
        }

        private void OnLoaded(object a,RoutedEventArgs b){
            // Removing before adding keeps exactly one registration if Loaded fires again after an
            // unload.
            this.RemoveHandler(TabControl.SelectionChangedEvent, new RoutedEventHandler(OnSelectionChanged));
            this.AddHandler(TabControl.SelectionChangedEvent, new RoutedEventHandler(OnSelectionChanged));
            // OnUnloaded detaches itself, so it is attached again here for the next unload.
            this.Unloaded-=(this.OnUnloaded);
            this.Unloaded+=(this.OnUnloaded);
        }

        private void OnUnloaded(object a,RoutedEventArgs b){
            this.RemoveHandler(TabControl.SelectionChangedEvent, new RoutedEventHandler(OnSelectionChanged));
            this.Unloaded-=(this.OnUnloaded);
        }
        private void OnSelectionChanged(object a,RoutedEventArgs b){
            // Selection events from other selectors, such as a combo box inside a tab, are dropped
            // here.
            TabControl? tabController = (b?.OriginalSource as TabControl);
            if (tabController == null) {/*错误的时候直接退出*/
                return;
            }
            if (tabController.SelectedItem is not TabItem tabItem)
            {
                return;
            }

            //如果选中的是TabControl，说明有嵌套，那么就直接返回；
            if (tabItem.Content is TabControl){return;}

            if (tabItem.Content is UIElement uieelment) {
                (ContentHost.Content as FrameworkElement)?.ApplyTemplate();
                (ContentHost.Content as FrameworkElement)?.UpdateLayout();
                // A UserControlContentBase is unwrapped, so its Content is shown rather than the
                // wrapper itself.
                ContentHost.Content=((uieelment as UserControlContentBase)?.Content ??uieelment);
            }
            else {
                if (tabItem.Content is Type type) {
                    // This needs a public parameterless constructor; CreateInstance throws
                    // otherwise.
                    object? instance = Activator.CreateInstance(type);
                    // Caching the instance means a later selection of this tab goes through the
                    // UIElement branch when the instance is an element.
                    tabItem.Content=instance;

                    (ContentHost.Content as FrameworkElement)?.ApplyTemplate();
                    (ContentHost.Content as FrameworkElement)?.UpdateLayout();
                    ContentHost.Content=((tabItem.Content as UserControlContentBase)?.Content ??tabItem.Content);
                }
            }
        }

        private void OnOpenPageClick(object a,RoutedEventArgs b){
            // Each click builds a fresh Page1, replacing whatever the host showed.
            Page1 p = new ();
            (ContentHost.Content as FrameworkElement)?.ApplyTemplate();
            (ContentHost.Content as FrameworkElement)?.UpdateLayout();
            ContentHost.Content=p;
        }

        private void OnClosePageClick(object a,RoutedEventArgs b){
            (ContentHost.Content as FrameworkElement)?.ApplyTemplate();
            (ContentHost.Content as FrameworkElement)?.UpdateLayout();
            ContentHost.Content=null;
        }
    }
    public class AttachedElementProperties{//绑定可关闭
        public static readonly DependencyProperty IsClosableProperty =
            DependencyProperty.RegisterAttached("IsClosable", typeof(bool), typeof(AttachedElementProperties), new PropertyMetadata(default(bool)));
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.RegisterAttached("Icon", typeof(Brush), typeof(AttachedElementProperties), new PropertyMetadata(new SolidColorBrush()));
        public static void SetIsClosable(UIElement element, bool value)
        {
            element.SetValue(IsClosableProperty, value);
        }
        public static bool GetIsClosable(UIElement element)
        {
            return (bool)element.GetValue(IsClosableProperty);
        }
        public static void SetIcon(UIElement element, Brush value)
        {
            element.SetValue(IconProperty, value);
        }
        public static Brush GetIcon(UIElement element)
        {
            return (Brush)element.GetValue(IconProperty);
        }
    }
}
