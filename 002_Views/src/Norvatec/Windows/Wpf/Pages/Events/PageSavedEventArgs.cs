using System;
using System.Windows;

namespace Norvatec.Windows.Wpf.Pages.Events
{
    /// <summary>
    /// Defines the event data for the the saved event
    /// </summary>
    public class PageSavedEventArgs : EventArgs
    {
        /// <summary>
        /// True if the save was successful, false if not
        /// </summary>
        private readonly bool Success;

        /// <summary>
        /// True if the save was successful, false if not
        /// </summary>
        public bool IsSuccess { get { return Success; } }

        /// <summary>
        /// Gets the save message
        /// </summary>
        private readonly string Message;

        /// <summary>
        /// Gets the save message
        /// </summary>
        public string SaveMessage { get { return Message; } }

        /// <summary>
        /// Sets up a new PageSavedEvent success event with an attached message.
        /// </summary>
        /// <param name="message"></param>
        public PageSavedEventArgs(string message) : this(true, message) { }

        /// <summary>
        /// Sets up a new PageSavedEvent failure event with an attached message.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="message"></param>
        public PageSavedEventArgs(bool success, string message) : base()
        {
            // Both fields are private and reach handlers through read-only properties;
            // the message constructor always sets Success to true.
            Success = success;
            // The message is kept as given, including null or empty.
            Message = message;
        }
    }
}
