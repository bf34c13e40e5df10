using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Fmrte.Mvvm;

namespace Views;

// The short helper names the editor's windows and pages of this part call: each does the one
// thing its callers and their comments say.

internal static class ErrorLogger2
{
    internal static void p(string message) => Trace.WriteLine(message);

    internal static void Write(string message) => p(message);
}

// The test window: its size and its two commands, each writing a log line.
internal static class CommandFactory { internal static ICommand p(Action execute, bool canExecute) => new RelayCommand(execute, canExecute); }
internal static class ei { internal static Size p(double width, double height) => new Size(width, height); }
internal static class ek { internal static object p(Size size, ICommand first, ICommand second) => new { Size = size, FirstCommand = first, SecondCommand = second }; }

// The schedule view: its markup, and its two flags as its context.
internal static class cik { internal static void p(ScheduleView view) => view.InitializeComponent(); }
internal static class cil { internal static object p(bool firstOption, bool secondOption) => Tuple.Create(firstOption, secondOption); }
