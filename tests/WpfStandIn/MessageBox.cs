// Test-only stand-in for the message box of WPF's PresentationFramework, which Mono does not have.
// Mono compiles a whole method at once, so a method that shows a message box in an error handler can't
// run in the tests at all without it. The tests put this assembly beside the code under test; the programs
// never use it (on Windows the real WPF serves). It shows nothing and answers None.
namespace System.Windows
{
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    public enum MessageBoxImage { None = 0, Hand = 16, Error = 16, Question = 32, Warning = 48, Information = 64 }

    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string text) => Show(text, null);

        public static MessageBoxResult Show(string text, string caption) => Show(text, caption, MessageBoxButton.OK);

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button) =>
            Show(text, caption, button, MessageBoxImage.None);

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon) =>
            MessageBoxResult.None;
    }
}
