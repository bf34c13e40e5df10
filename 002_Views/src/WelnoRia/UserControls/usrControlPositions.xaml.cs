/*
 * Shows how well a player suits each pitch position by putting a coloured marker image on each of
 * fifteen Image controls, one per position. Ratings arrive in one of two ways. loadPositions
 * stores a Positions and a NewPositions object and redraws every marker from their small signed
 * values. setGeneralPosition and setPositionalPosition instead set markers straight from a double
 * rating. Every path picks one of five images under the theme folder given by
 * mainFrm.getFullThemePath according to a rating band, or clears the marker when the rating is too
 * low.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;

namespace WelnoRia.UserControls
{
    public partial class usrControlPositions
    {
        /// <summary>
        /// Holds the ratings for every marker except the goalkeeper and sweeper. reloadImages reads
        /// it directly, so it must be non-null before any redraw; loadPositions sets it.
        /// </summary>
        public NewPositions newPositions = null;
        /// <summary>
        /// Holds the ratings for the goalkeeper and sweeper markers only. Like newPositions, it
        /// must be non-null when reloadImages runs.
        /// </summary>
        public Positions positions = null;
        public Boolean readOnly = false;

        public usrControlPositions()
        {
            // InitializeComponent must run first so that the Image fields exist before init clears
            // them.
            InitializeComponent();
            init();
        }
        /// <summary>
        /// Puts the control into its blank state with no marker visible. It can be called again at
        /// any time to hide every marker.
        /// </summary>
        public void init()
        {
            resetImages();
        }
        /// <summary>
        /// Setting Source to null makes each Image draw nothing. This empty state is the same one
        /// setPosition produces for a low rating.
        /// </summary>
        private void resetImages()
        {
            imgAM.Source = null;
            imgAML.Source = null;
            imgAMR.Source = null;
            imgDC.Source = null;
            imgDL.Source = null;
            imgDMC.Source = null;
            imgDR.Source = null;
            imgFC.Source = null;
            imgGK.Source = null;
            imgMC.Source = null;
            imgML.Source = null;
            imgMR.Source = null;
            imgSW.Source = null;
            imgWBL.Source = null;
            imgWBR.Source = null;
        }
        /// <summary>
        /// Clears every marker, then sets each one again from the two stored rating objects. Both
        /// fields must be set first, or reading their properties throws.
        /// </summary>
        private void reloadImages()
        {
            resetImages();
            Positions pos = positions;
            NewPositions newPos = newPositions;
            // The goalkeeper and sweeper ratings come from the Positions object, while every other
            // slot is read from NewPositions.
            setPosition(EnumPlayerPositions.GK, pos.Goalkeeper);
            setPosition(EnumPlayerPositions.SW, pos.Sweeper);
            setPosition(EnumPlayerPositions.DC, newPos.DefenderCentral);
            setPosition(EnumPlayerPositions.DL, newPos.DefenderLeft);
            setPosition(EnumPlayerPositions.DR, newPos.DefenderRight);
            setPosition(EnumPlayerPositions.DMC, newPos.DefensiveMidfielderCentral);
            setPosition(EnumPlayerPositions.WBL, newPos.WingBackLeft);
            setPosition(EnumPlayerPositions.WBR, newPos.WingBackRight);
            setPosition(EnumPlayerPositions.MC, newPos.MidfielderCentral);
            setPosition(EnumPlayerPositions.ML, newPos.MidfielderLeft);
            setPosition(EnumPlayerPositions.MR, newPos.MidfielderRight);
            setPosition(EnumPlayerPositions.AMC, newPos.AttackingMidCentral);
            setPosition(EnumPlayerPositions.AML, newPos.AttackingMidLeft);
            setPosition(EnumPlayerPositions.AMR, newPos.AttackingMidRight);
            // The central forward marker takes the AttackerCentral rating through the FS case,
            // which draws on imgFC.
            setPosition(EnumPlayerPositions.FS, newPos.AttackerCentral);
        }
        /// <summary>
        /// Stores both rating objects and redraws at once. If either argument is null, the redraw
        /// throws a NullReferenceException when it reads that object's properties.
        /// </summary>
        public void loadPositions(Positions pos, NewPositions newPos)
        {
            positions = pos;
            newPositions = newPos;
            reloadImages();
        }
        /// <summary>
        /// Turns a signed rating into a marker image. Below 5 clears it, 5 to 8 gives weak yellow,
        /// 9 gives yellow, 10 to 13 orange, 14 to 19 weak green, and 20 or more green. For example,
        /// 12 fails the &lt;= 8 and &lt;= 9 tests and passes &lt; 14, so the marker is orange.
        /// </summary>
        private void setPosition(EnumPlayerPositions pos, SByte val)
        {
            // The theme folder is read on every call, so a theme change shows up at the next
            // redraw. The files are built as absolute paths by appending a fixed subfolder.
            string n = mainFrm.getFullThemePath;
            // A BitmapImage only loads from UriSource when that property is set between BeginInit
            // and EndInit. In the low-rating branch the variable is replaced with null so that the
            // Image is cleared.
            var uriSource = new BitmapImage();
            if (val < 5)
            {
                uriSource = null;
            }
            else
            {
                uriSource.BeginInit();
                if (val <= 8)
                {
                    uriSource.UriSource = new Uri(n + @"\pitch\players\weakYellow.png", UriKind.Absolute);
                }
                else
                    if (val <= 9)
                    {
                        uriSource.UriSource = new Uri(n + @"\pitch\players\yellow.png", UriKind.Absolute);
                    }
                    else
                        if (val < 14)
                        {
                            uriSource.UriSource = new Uri(n + @"\pitch\players\orange.png", UriKind.Absolute);
                        }
                        else
                            if (val < 20)
                            {
                                uriSource.UriSource = new Uri(n + @"\pitch\players\weakGreen.png", UriKind.Absolute);
                            }
                            else
                            {
                                uriSource.UriSource = new Uri(n + @"\pitch\players\green.png", UriKind.Absolute);
                            }
                uriSource.EndInit();
            }
            // AMC draws on imgAM. FS and TS share imgFC, so whichever is set last decides that
            // marker.
            switch (pos)
            {
                case EnumPlayerPositions.GK:
                    imgGK.Source = uriSource;
                    break;
                case EnumPlayerPositions.SW:
                    imgSW.Source = uriSource;
                    break;
                case EnumPlayerPositions.DC:
                    imgDC.Source = uriSource;
                    break;
                case EnumPlayerPositions.DL:
                    imgDL.Source = uriSource;
                    break;
                case EnumPlayerPositions.DR:
                    imgDR.Source = uriSource;
                    break;
                case EnumPlayerPositions.DMC:
                    imgDMC.Source = uriSource;
                    break;
                case EnumPlayerPositions.WBL:
                    imgWBL.Source = uriSource;
                    break;
                case EnumPlayerPositions.WBR:
                    imgWBR.Source = uriSource;
                    break;
                case EnumPlayerPositions.MC:
                    imgMC.Source = uriSource;
                    break;
                case EnumPlayerPositions.ML:
                    imgML.Source = uriSource;
                    break;
                case EnumPlayerPositions.MR:
                    imgMR.Source = uriSource;
                    break;
                case EnumPlayerPositions.AMC:
                    imgAM.Source = uriSource;
                    break;
                case EnumPlayerPositions.AML:
                    imgAML.Source = uriSource;
                    break;
                case EnumPlayerPositions.AMR:
                    imgAMR.Source = uriSource;
                    break;
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS:
                    imgFC.Source = uriSource;
                    break;
            }
        }
        /// <summary>
        /// Moves a rating up to the next value in the cycle 5, 10, 15, 20 and wraps back to 1.
        /// Below 4 gives 5, 4 to 8 gives 10, 9 to 13 gives 15, 14 to 18 gives 20, and 19 or more
        /// gives 1. For example, 7 becomes 10 and 20 becomes 1.
        /// </summary>
        private byte calcNewIncrement(byte val)
        {
            if (val < 4) val = 5;
            else if (val < 9) val = 10;
            else if (val < 14) val = 15;
            else if (val < 19) val = 20;
            else val = 1;
            return val;
        }
        /// <summary>
        /// Colours the markers for a broad position group from a double rating. One group can cover
        /// several markers, and those markers then all share the same BitmapImage object.
        /// </summary>
        public void setGeneralPosition(EnumPlayerGeneralPositions pos, double val)
        {
            // Any exception here, such as a UriFormatException from a malformed theme path, is
            // shown in a message box and written to the error log instead of reaching the caller.
            try
            {
                string n = mainFrm.getFullThemePath;
                var uriSource = new BitmapImage();

                // A rating of 45 or less clears the group's markers. Above that, ratings up to 50
                // show yellow, under 68 orange, under 75 weak green, and 75 or more green. For
                // example, 70 fails <= 50 and < 68 and passes < 75, so the group turns weak green.
                if (val <= 45)
                {
                    uriSource = null;
                }
                else
                {
                    uriSource.BeginInit();
                    if (val <= 40)
                    {
                        uriSource.UriSource = new Uri(n + @"\pitch\players\weakYellow.png", UriKind.Absolute);
                    }
                    else
                        if (val <= 50)
                        {
                            uriSource.UriSource = new Uri(n + @"\pitch\players\yellow.png", UriKind.Absolute);
                        }
                        else
                            if (val < 68)
                            {
                                uriSource.UriSource = new Uri(n + @"\pitch\players\orange.png", UriKind.Absolute);
                            }
                            else
                                if (val < 75)
                                {
                                    uriSource.UriSource = new Uri(n + @"\pitch\players\weakGreen.png", UriKind.Absolute);
                                }
                                else
                                {
                                    uriSource.UriSource = new Uri(n + @"\pitch\players\green.png", UriKind.Absolute);
                                }
                    uriSource.EndInit();
                }
                switch (pos)
                {
                    case EnumPlayerGeneralPositions.GK:
                        imgGK.Source = uriSource;
                        break;
                    case EnumPlayerGeneralPositions.SW:
                        imgSW.Source = uriSource;
                        break;
                    case EnumPlayerGeneralPositions.CB:
                        imgDC.Source = uriSource;
                        break;
                    // Full-back covers both flanks, so DL and DR always change together.
                    case EnumPlayerGeneralPositions.FB:
                        imgDL.Source = uriSource;
                        imgDR.Source = uriSource;
                        break;
                    case EnumPlayerGeneralPositions.DM:
                        imgDMC.Source = uriSource;
                        break;
                    // Wing-back likewise sets both the left and right wing-back markers.
                    case EnumPlayerGeneralPositions.WB:
                        imgWBL.Source = uriSource;
                        imgWBR.Source = uriSource;
                        break;
                    // M covers the whole middle line, so the central, left and right midfield
                    // markers get the same image.
                    case EnumPlayerGeneralPositions.M:
                        imgMC.Source = uriSource;
                        imgML.Source = uriSource;
                        imgMR.Source = uriSource;
                        break;
                    case EnumPlayerGeneralPositions.AM:
                        imgAM.Source = uriSource;
                        break;
                    // Winger maps to the two wide attacking-midfield markers, not to the central
                    // one.
                    case EnumPlayerGeneralPositions.WG:
                        imgAML.Source = uriSource;
                        imgAMR.Source = uriSource;
                        break;
                    // Both striker kinds share the single central forward marker.
                    case EnumPlayerGeneralPositions.FS:
                    case EnumPlayerGeneralPositions.TS:
                        imgFC.Source = uriSource;
                        break;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                mainFrm.createErrorLog(e);
            }
        }
        /// <summary>
        /// Uses the same rating bands as setGeneralPosition but sets only one specific position's
        /// marker. It has no try/catch, so a bad theme path or a failed image load reaches the
        /// caller.
        /// </summary>
        public void setPositionalPosition(EnumPlayerPositions pos, double val)
        {
            string n = mainFrm.getFullThemePath;
            var uriSource = new BitmapImage();

            if (val <= 45)
            {
                uriSource = null;
            }
            else
            {
                uriSource.BeginInit();
                if (val <= 40)
                {
                    uriSource.UriSource = new Uri(n + @"\pitch\players\weakYellow.png", UriKind.Absolute);
                }
                else
                    if (val <= 50)
                    {
                        uriSource.UriSource = new Uri(n + @"\pitch\players\yellow.png", UriKind.Absolute);
                    }
                    else
                        if (val < 68)
                        {
                            uriSource.UriSource = new Uri(n + @"\pitch\players\orange.png", UriKind.Absolute);
                        }
                        else
                            if (val < 75)
                            {
                                uriSource.UriSource = new Uri(n + @"\pitch\players\weakGreen.png", UriKind.Absolute);
                            }
                            else
                            {
                                uriSource.UriSource = new Uri(n + @"\pitch\players\green.png", UriKind.Absolute);
                            }
                uriSource.EndInit();
            }
            // Each position maps to exactly one marker, except that FS and TS both draw on imgFC.
            // An enum value with no case here leaves every marker unchanged while still building
            // the image.
            switch (pos)
            {
                case EnumPlayerPositions.GK:
                    imgGK.Source = uriSource;
                    break;
                case EnumPlayerPositions.SW:
                    imgSW.Source = uriSource;
                    break;
                case EnumPlayerPositions.DC:
                    imgDC.Source = uriSource;
                    break;
                case EnumPlayerPositions.DL:
                    imgDL.Source = uriSource;
                    break;
                case EnumPlayerPositions.DR:
                    imgDR.Source = uriSource;
                    break;
                case EnumPlayerPositions.DMC:
                    imgDMC.Source = uriSource;
                    break;
                case EnumPlayerPositions.WBL:
                    imgWBL.Source = uriSource;
                    break;
                case EnumPlayerPositions.WBR:
                    imgWBR.Source = uriSource;
                    break;
                case EnumPlayerPositions.ML:
                    imgML.Source = uriSource;
                    break;
                case EnumPlayerPositions.MC:
                    imgMC.Source = uriSource;
                    break;
                case EnumPlayerPositions.MR:
                    imgMR.Source = uriSource;
                    break;
                case EnumPlayerPositions.AML:
                    imgAML.Source = uriSource;
                    break;
                case EnumPlayerPositions.AMC:
                    imgAM.Source = uriSource;
                    break;
                case EnumPlayerPositions.AMR:
                    imgAMR.Source = uriSource;
                    break;
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS:
                    imgFC.Source = uriSource;
                    break;
            }
        }

        /// <summary>
        /// Writes nothing itself. It only redraws from positions and newPositions, so any changes
        /// made to those objects become visible on the pitch.
        /// </summary>
        internal void savePositions()
        {
            reloadImages();
        }
    }
}
