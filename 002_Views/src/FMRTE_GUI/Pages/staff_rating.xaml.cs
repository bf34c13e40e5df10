/*
 * Shows star ratings as themed images for either a player-staff or a non-playing staff member,
 * chosen by memory pointer. load first looks for a loaded player-staff with that address and,
 * failing that, wraps the address in a new Staff, recording which case applies in isStaff.
 * loadStars then builds one image per rating from the theme path and the star count. Both branches
 * fill the same nine image controls, and neither method catches exceptions, so a bad path or image
 * error propagates out of load.
 */
using System;
using FMRTE_Framework.DataManagment;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for staff_rating.xaml
    /// </summary>
    internal partial class staff_rating : basePage
    {
        /// <summary>
        /// True when currentS holds the rated person, false when currentPS does; loadStars reads
        /// only the object this flag selects.
        /// </summary>
        private bool isStaff;
        private FMRTE_Framework.GameObjects.Staff currentS = null;
        private FMRTE_Framework.GameObjects.PlayerStaff currentPS = null;

        //Constructor
        public staff_rating()
        {

            InitializeComponent();
        }

        //Loading
        public override void load(Int32 ptr)
        {
            // Reset on every load, so a previous non-player load cannot carry over when the new
            // pointer is a player-staff.
            isStaff = false;
            // A pointer of a loaded player-staff is read as a PlayerStaff. Any other pointer is wrapped as
            // a new Staff built from the address.
            currentPS = ObjectManager.Players.Find(p => p.MemoryAddress == ptr) as PlayerStaff;
            // Null covers both no player at this address and a match that is not a PlayerStaff,
            // since the as cast yields null there too.
            if (currentPS == null)
            {
                // Any unmatched pointer is accepted here and read directly from the address, with
                // no check that it is a staff record.
                currentS = new Staff(ptr);
                isStaff = true;
            }

            loadStars();
        }

        //Load all stars for this staff
        private void loadStars()
        {
            // The theme path is used as the prefix of an absolute file URI, so it must be an
            // absolute location ending in a separator.
            String theme = mainFrm.getFullThemePath;

            if (isStaff == true)
            {
                //Attacking
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                // The file name is built from the star count, e.g. a theme of C:\Themes\Dark\ and
                // 3 attack stars gives C:\Themes\Dark\rating3.png.
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Attack + @".png", UriKind.Absolute);
                imgAttacking.Source = bmp;
                // EndInit finishes initialization from UriSource; the image is assigned to the
                // control before this call.
                bmp.EndInit();

                //Ball Control
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Ball_Control + @".png", UriKind.Absolute);
                imgBallControl.Source = bmp;
                bmp.EndInit();

                //Defending
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Defense + @".png", UriKind.Absolute);
                imgDefending.Source = bmp;
                bmp.EndInit();

                //Goalkeeping
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Goalkeeper + @".png", UriKind.Absolute);
                imgGk.Source = bmp;
                bmp.EndInit();

                //Set PIeces
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Set_Pieces + @".png", UriKind.Absolute);
                imgSetPieces.Source = bmp;
                bmp.EndInit();

                //Shooting
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Shooting + @".png", UriKind.Absolute);
                imgShooting.Source = bmp;
                bmp.EndInit();

                //Strength
                bmp = new BitmapImage();
                bmp.BeginInit();
                // Strength and Aerobic both read Stars_Strength_Aerobics, so the two images always
                // show the same rating.
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Strength_Aerobics + @".png", UriKind.Absolute);
                imgStrenght.Source = bmp;
                bmp.EndInit();

                //Aerobic
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Strength_Aerobics + @".png", UriKind.Absolute);
                imgAerobic.Source = bmp;
                bmp.EndInit();

                //Tactics
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentS.Stars_Tactics + @".png", UriKind.Absolute);
                imgTactics.Source = bmp;
                bmp.EndInit();
            }
            else
            {
                //Attacking
                BitmapImage bmp = new BitmapImage();
                bmp.BeginInit();
                // This branch matches the staff branch line for line, reading the same star
                // properties from the PlayerStaff instead.
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Attack + @".png", UriKind.Absolute);
                imgAttacking.Source = bmp;
                bmp.EndInit();

                //Ball Control
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Ball_Control + @".png", UriKind.Absolute);
                imgBallControl.Source = bmp;
                bmp.EndInit();

                //Defending
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Defense + @".png", UriKind.Absolute);
                imgDefending.Source = bmp;
                bmp.EndInit();

                //Goalkeeping
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Goalkeeper + @".png", UriKind.Absolute);
                imgGk.Source = bmp;
                bmp.EndInit();

                //Set PIeces
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Set_Pieces + @".png", UriKind.Absolute);
                imgSetPieces.Source = bmp;
                bmp.EndInit();

                //Shooting
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Shooting + @".png", UriKind.Absolute);
                imgShooting.Source = bmp;
                bmp.EndInit();

                //Strength
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Strength_Aerobics + @".png", UriKind.Absolute);
                // As in the staff branch, strength and aerobic share the combined
                // Stars_Strength_Aerobics value.
                imgStrenght.Source = bmp;
                bmp.EndInit();

                //Aerobic
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Strength_Aerobics + @".png", UriKind.Absolute);
                imgAerobic.Source = bmp;
                bmp.EndInit();

                //Tactics
                bmp = new BitmapImage();
                bmp.BeginInit();
                bmp.UriSource = new Uri(theme + @"rating" + currentPS.Stars_Tactics + @".png", UriKind.Absolute);
                imgTactics.Source = bmp;
                bmp.EndInit();
            }
           
        }
    }
}
