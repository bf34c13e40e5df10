/*
 * Pairs an affiliation and its type with a club, and loads the club's nation flag image. The
 * constructor stores its arguments, then builds a BitmapImage from the current theme's flags
 * folder, with the file named by the nation ID. Failures are shown and logged, not thrown.
 * Properties expose the club, the type and the flag.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace FMRTE_GUI.Pages
{
    class AffiliationUI
    {
        Affiliation aff;
        AffType type;
        Club team;
        Image flag;
        public AffiliationUI(Affiliation af, AffType tipo, Club team)
        {
            try
            {
                this.aff = af;
                this.type = tipo;
                this.team = team;

                this.flag = new Image();
                BitmapImage mphoto = new BitmapImage();
                // Settings made before EndInit take effect together when EndInit loads the image.
                mphoto.BeginInit();
                // UriKind.Absolute requires the program folder to be a rooted path. A null team or Nation
                // also throws here.
                mphoto.UriSource = new Uri(AppDomain.CurrentDomain.BaseDirectory + mainFrm.CurrentThemePath + @"\flags\" + team.Nation.ID + ".png", UriKind.Absolute);
                mphoto.EndInit();
                this.flag.Source = mphoto;
            }
            catch (Exception e)
            {
                // The constructor still returns, so callers get an object even when loading fails.
                mainFrm.displayErrorMessage(e, e.Message, "QUICK 2");
                mainFrm.createErrorLog(e);
            }
        }

        public Club Team
        {
            get { return team; }
            set { team = value; }
        }

        public AffType Type
        {
            get { return type; }
            set { type = value; }
        }
        public ImageSource Flag
        {
            get { return flag.Source; }
            set { flag.Source = value; }
        }

    }
}
