/*
 * Shows and saves the languages a player speaks. load picks the LanguagesSpoken entries whose
 * PlayerUsedAddress equals the player's AddressUsedInGame, and initLanguages puts one
 * userLanguageSpoken control per entry into the grid. save asks each control in the grid to save
 * itself and returns a message string. checkIfIsLangFile separately reads Name attributes from an
 * XML file's LangInfo section.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Xml;
using FMRTE_Framework.GameObjects;
using System.Windows.Controls;

using FMRTE_Framework.DataManagment;


namespace WelnoRia.Pages {
	/// <summary> Interaction logic for languages_spoken.xaml </summary>
	public partial class languages_spoken : basePage {
		readonly ObservableCollection<LangInfo> _LangCollection = new ObservableCollection<LangInfo>();
		public ObservableCollection<LangInfo> LangCollection {
			get { return this._LangCollection; }
		}

		#region Constructor

		public languages_spoken() {
			InitializeComponent();

		}

		#endregion

		#region checkIfIsLangFile
		/// <summary>
		/// Returns null when no LangInfo element exists or reading fails (after showing the error);
		/// otherwise returns the LangInfo, leaving any absent field null.
		/// </summary>
		private LangInfo checkIfIsLangFile( string p ) {
			LangInfo li = new LangInfo();
			li.FileName = p;

			try {

				using ( XmlTextReader reader = new XmlTextReader( p ) ) {
				// With no resolver, the reader does not fetch external DTDs or entities.
				reader.XmlResolver = null;

				while ( reader.Read() ) {
					XmlNodeType nType = reader.NodeType;
					if ( nType == XmlNodeType.Element ) {
						if ( reader.Name == "LangInfo" ) {

							// Runs to the end of the file, not just the end of LangInfo, so a
							// later element with one of these names replaces the earlier value.
							while ( reader.Read() ) {
								nType = reader.NodeType;
								if ( nType == XmlNodeType.Element ) {
									if ( reader.Name == "AuthorName" ) {
										li.Author = reader.GetAttribute( "Name" );

									} else if ( reader.Name == "Version" ) {
										li.Version = reader.GetAttribute( "Name" );
									} else if ( reader.Name == "Contact" ) {
										li.Contact = reader.GetAttribute( "Name" );

									} else if ( reader.Name == "LangName" ) {
										li.LangName = reader.GetAttribute( "Name" );
									} else if ( reader.Name == "Description" ) {
										li.Description = reader.GetAttribute( "Name" );
									}

								}
							}

							return li;

						}
					}
				}

				return null;
				}

			} catch ( Exception ex ) {
				MessageBox.Show( ex.Message );
				return null;
			}
		}
		#endregion

		List<FMRTE_Framework.GameObjects.LanguageSpoken> Languages;

		#region load page
		public override void load( int ptr ) {
			try {
				Player curplayer = new FMRTE_Framework.GameObjects.Player( ptr );


				Languages = ObjectManager.LanguagesSpoken.FindAll( p => p.PlayerUsedAddress == curplayer.AddressUsedInGame );

				this.initLanguages();


			} catch ( Exception e ) {
				MessageBox.Show( e.Message );

			}
		}

		#endregion

		#region initLanguages

		void initLanguages() {
			// A null list leaves the grid untouched; otherwise the grid is cleared first, so
			// reloading does not stack controls from an earlier player.
			if ( Languages != null ) {
				this.grid.Children.Clear();

				WelnoRia.UserControls.userLanguageSpoken ucls;

				foreach ( var language in Languages ) {
					ucls = new UserControls.userLanguageSpoken();
					ucls.load( language.MemoryAddress );
					this.grid.Children.Add( ucls );
					
				}

			}

		}
		#endregion

		#region save page
		public override string save() {
			// Casts each grid child to userLanguageSpoken, as initLanguages adds; with no
			// languages it saves nothing but still returns the message.
			foreach ( WelnoRia.UserControls.userLanguageSpoken userControl in this.grid.Children ) {
				userControl.save();
			}
			return mainFrm.getString( "/MainWindow/Attributes/Relations/SaveMessage/@Name" );
		}


		#endregion

		#region LangInfo

		public class LangInfo {
			public string LangName { get; set; }
			public string Author { get; set; }
			public string Version { get; set; }
			public string Contact { get; set; }
			public string Description { get; set; }
			public string FileName { get; set; }

		}



		#endregion
	}
}
