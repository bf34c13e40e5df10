using System;
using System.Xml;
using Fmrte.Licensing;
using Fmrte.Licensing.Models;
using Microsoft.Extensions.Logging;

namespace Views;

/// <summary>
/// The mini window's licence check: it refuses, by an access error, while the licence is not valid.
/// </summary>
internal static class LicenseCheck
{
    public static void Run()
    {
        if (LicenseManager.Current.Status != LicenseStatusEnum.Valid)
        {
            throw new UnauthorizedAccessException("The licence is not valid.");
        }
    }
}

/// <summary>
/// Writes an error to the editor's log.
/// </summary>
internal static class ExceptionLog
{
    public static void Write(Exception exception, string context = "") => SelfHolder093.Logger.LogError(exception, context);
}

/// <summary>
/// An error the editor raises for the user, with the kind of message box it is shown in.
/// </summary>
internal sealed class Any : Exception
{
    public Any(string message, MessageKind kind) : base(message)
    {
        Kind = kind;
    }

    public MessageKind Kind { get; }
}

internal enum MessageKind
{
    Error,
    Warning,
    Information
}

/// <summary>
/// The language document the mini window read its texts from.
/// </summary>
internal static class SharedSettings
{
    public static XmlDocument Document { get; set; }
}

internal sealed partial class Act
{
    /// <summary>
    /// The name of the language the windows read their texts in: the UI culture's.
    /// </summary>
    public string Language => TextLocalizationManager.Culture.Name;
}
