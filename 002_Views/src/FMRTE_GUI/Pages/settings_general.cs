/*
 * Declares an empty settings page derived from basePage whose only content is the Metadata_Tags
 * keyword list for general, time-control and default settings.
 */
using FMRTE_GUI.Pages;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace FMRTE_GUI.Pages
{
 [Metadata_Tags("General,Game General,Settings,Options,Time Control,Time,Default")]
 public class settings_general : basePage
 {
 }
}
