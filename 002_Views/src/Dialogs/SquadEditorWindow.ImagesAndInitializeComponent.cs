using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;
using System.IO;
using FMRTE_Framework.Models;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;

namespace Dialogs
{
    internal sealed partial class SquadEditorWindow : Window
	{
		private void LoadImagesFromResource()
		{
			XmlDocument xmlDocument = new XmlDocument();
			Uri uri = new Uri(StringLookup.yo(-2054508348), UriKind.Absolute);
			Stream stream = Application.GetResourceStream(uri).Stream;
			xmlDocument.Load(stream);
			XmlElement documentElement = xmlDocument.DocumentElement;
			foreach (XmlNode node in documentElement.ChildNodes)
			{
				ApplyXmlNode(node);
			}
			stream.Close();
			uri = null;
			PlayerPositions.reloadImages();
		}

		private void OnLoadImagesClick(object sender, RoutedEventArgs e)
		{
			LoadImagesFromResource();
		}

		internal void DisplayWindow()
		{
			Show();
			SetCurrencyLabels();
		}

		private void OnSelectLeagueClick(object sender, RoutedEventArgs e)
		{
			try
			{
				EntityPickerWindow picker = new EntityPickerWindow(EntityPickerWindow.EntityKind.League)
				{
					HeaderLabel = 
					{
						Content = LocalizationStrings.getString(StringLookup.yo(-2054508516))
					},
					HintLabel = 
					{
						Content = LocalizationStrings.getString(StringLookup.yo(-2054507556))
					}
				};
				if (picker.ShowDialog().GetValueOrDefault() && picker.selectedKey is int num)
				{
					leagueId = num;
					LeagueNameBox.Text = new League(leagueId).Name;
				}
				picker = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				Uri resourceLocator = new Uri(StringLookup.yo(-2054507619), UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate CreateEventHandler(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}
	}
}
