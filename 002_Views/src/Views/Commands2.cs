/*
 * Exposes one shared routed UI command that is created once with the text "Exit" and this type's
 * handle.
 */
using System.Windows.Input;

namespace Views
{
    public static class Commands2
    {
        public static RoutedUICommand SharedCommand
        {
            get => sharedCommand;
        }

        private static readonly RoutedUICommand sharedCommand = RoutedUICommandFactory.p("Exit", "Exit", TypeHandleResolver.p(typeof(Commands2).TypeHandle));
    }
}
