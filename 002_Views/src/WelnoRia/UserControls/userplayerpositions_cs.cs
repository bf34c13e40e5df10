/*
 * Shows fifteen pitch positions as images and lets the user rate each one by clicking. Each
 * position has a public sbyte level that cycles 0, 5, 10, 15, 20 and back to 0 on every click,
 * unless readOnly is set. Whenever a level changes, reloadImages clears all images, rebuilds every
 * tooltip as label plus level, and calls setPosition once per position, which picks a colored
 * image from the current theme folder by level and places it on the matching image element.
 * Callers can set the level fields directly and then call reloadImages to redraw, while
 * loadPositions clears every level to 0 first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace WelnoRia.UserControls
{
    public partial class userPlayerPositions : UserControl
    {
        public NORVATEC_Framework.GameObjects.NewPositions newPositions = null;
        public NORVATEC_Framework.GameObjects.Positions positions = null;

        /// <summary>
        /// One level per position, read by reloadImages and reloadToolTips and changed by
        /// incrementPos and resetPositionsValues; the levels setPosition draws are the multiples of
        /// 5 from 0 to 20.
        /// </summary>
        public sbyte posAM = 0;
        public sbyte posAML = 0;
        public sbyte posAMR = 0;
        public sbyte posDC = 0;
        public sbyte posDL = 0;
        public sbyte posDMC = 0;
        public sbyte posDR = 0;
        public sbyte posFC = 0;
        public sbyte posGK = 0;
        public sbyte posMC = 0;
        public sbyte posML = 0;
        public sbyte posMR = 0;
        public sbyte posSW = 0;
        public sbyte posWBL = 0;
        public sbyte posWBR = 0;

        /// <summary>
        /// When true, clicks leave every level unchanged, so the pitch only displays the values it
        /// was given.
        /// </summary>
        public bool readOnly = false;

        public userPlayerPositions()
        {
            // Required to initialize variables
            InitializeComponent();
            // Runs after InitializeComponent because the image elements it clears exist only once
            // the markup is loaded.
            init();
        }

        public void init()
        {
            resetImages();
        }

        /// <summary>
        /// Sets all fifteen levels to 0 without redrawing; loadPositions follows it with
        /// reloadImages.
        /// </summary>
        private void resetPositionsValues()
        {
            posAM = 0;
            posAML = 0;
            posAMR = 0;
            posDC = 0;
            posDL = 0;
            posDMC = 0;
            posDR = 0;
            posFC = 0;
            posGK = 0;
            posMC = 0;
            posML = 0;
            posMR = 0;
            posSW = 0;
            posWBL = 0;
            posWBR = 0;
        }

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
        /// Redraws the whole pitch from the current level fields; tooltips are rebuilt too, so they
        /// always show the same numbers as the images.
        /// </summary>
        public void reloadImages()
        {
            resetImages();
            reloadToolTips();

            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.GK, posGK);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.SW, posSW);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.DC, posDC);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.DL, posDL);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.DR, posDR);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.DMC, posDMC);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.WBL, posWBL);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.WBR, posWBR);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.MC, posMC);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.ML, posML);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.MR, posMR);
            // The posAM field is drawn under the AMC enum value and posFC under FS, so these pairs
            // must stay matched to the cases in setPosition.
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.AMC, posAM);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.AML, posAML);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.AMR, posAMR);
            setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions.FS, posFC);

        }

        private void reloadToolTips()
        {
            // Each tooltip is the localized position name, a dash, then the level, for example the
            // name followed by " - 15" after three clicks on a position that started at 0.
            btnFC.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/ST/@Name") + " - " + posFC;
            btnAM.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/AMC/@Name") + " - " + posAM;
            btnAML.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/AML/@Name") + " - " + posAML;
            btnAMR.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/AMR/@Name") + " - " + posAMR;
            btnMC.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/MC/@Name") + " - " + posMC;
            btnML.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/ML/@Name") + " - " + posML;
            btnMR.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/MR/@Name") + " - " + posMR;
            btnDMC.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/DM/@Name") + " - " + posDMC;
            btnWBL.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/WBL/@Name") + " - " + posWBL;
            btnWBR.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/WBR/@Name") + " - " + posWBR;
            btnDC.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/DC/@Name") + " - " + posDC;
            btnDL.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/DL/@Name") + " - " + posDL;
            btnDR.ToolTip = mainFrm.getString("/MainWindow/PlayerNewPositions/DR/@Name") + " - " + posDR;
            // SW and GK labels are looked up under the PlayerPositions key path, all others under
            // PlayerNewPositions.
            btnSW.ToolTip = mainFrm.getString("/MainWindow/PlayerPositions/SW/@Name") + " - " + posSW;
            btnGK.ToolTip = mainFrm.getString("/MainWindow/PlayerPositions/GK/@Name") + " - " + posGK;

        }

        /// <summary>
        /// Clears every level to 0 and redraws, leaving all positions gray.
        /// </summary>
        public void loadPositions()
        {
            resetPositionsValues();

            reloadImages();
        }




        private void setPosition(NORVATEC_Framework.GameObjects.EnumPlayerPositions pos, sbyte val)
        {
            // The theme path is joined with a backslash relative file name and parsed as an
            // absolute URI, so it must be a full path.
            string path = mainFrm.getFullThemePath;



            BitmapImage bmpImg = new BitmapImage();
            bmpImg.BeginInit();

            // Levels map 0 to gray, 5 to yellow, 10 to orange, 15 to weakGreen and 20 to green;
            // other values set no source, and incrementPos only produces these five.
            if (val == 0)
                bmpImg.UriSource = new Uri(path + @"\pitch\players\gray.png", UriKind.Absolute);
            else if (val == 5)
                bmpImg.UriSource = new Uri(path + @"\pitch\players\yellow.png", UriKind.Absolute);
            else if (val == 10)
                bmpImg.UriSource = new Uri(path + @"\pitch\players\orange.png", UriKind.Absolute);
            else if (val == 15)
                bmpImg.UriSource = new Uri(path + @"\pitch\players\weakGreen.png", UriKind.Absolute);
            else if (val == 20)
                bmpImg.UriSource = new Uri(path + @"\pitch\players\green.png", UriKind.Absolute);

            bmpImg.EndInit();


            // Only the image element of the given position is replaced, and positions without a
            // case here are ignored.
            switch (pos)
            {
                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.GK:
                    imgGK.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.SW:
                    imgSW.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.DC:
                    imgDC.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.DL:
                    imgDL.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.DR:
                    imgDR.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.DMC:
                    imgDMC.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.WBL:
                    imgWBL.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.WBR:
                    imgWBR.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.MC:
                    imgMC.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.ML:
                    imgML.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.MR:
                    imgMR.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.AMC:
                    imgAM.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.AML:
                    imgAML.Source = bmpImg;
                    break;

                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.AMR:
                    imgAMR.Source = bmpImg;
                    break;

                // FS and TS both draw on the same image element, the one tied to posFC.
                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.FS:
                case NORVATEC_Framework.GameObjects.EnumPlayerPositions.TS:
                    imgFC.Source = bmpImg;
                    break;

            }
        }


        /// <summary>
        /// Only redraws from the current level fields.
        /// </summary>
        internal void savePositions()
        {

            reloadImages();
        }


        private void btnFC_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posFC);
        }

        /// <summary>
        /// The level is passed by reference so one method can step whichever position field the
        /// clicked button owns. Example: 15 becomes 20, and 20 wraps to 0; any value of 20 or more
        /// also resets to 0.
        /// </summary>
        private void incrementPos(ref sbyte value)
        {
            if (readOnly) return;
            if (value < 20)
                value += 5;
            else
                value = 0;

            // Redraws right away so the image and tooltip show the new level after each click.
            reloadImages();
        }

        private void btnAMR_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posAMR);
        }

        private void btnAM_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posAM);
        }

        private void btnAML_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posAML);
        }

        private void btnML_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posML);
        }

        private void btnMC_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posMC);
        }

        private void btnMR_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posMR);
        }

        private void btnDMC_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posDMC);
        }

        private void btnWBR_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posWBR);
        }

        private void btnWBL_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posWBL);
        }

        private void btnDR_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posDR);
        }

        private void btnDC_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posDC);
        }

        private void btnDL_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posDL);
        }

        private void btnSW_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posSW);
        }

        private void btnGK_Click(object sender, RoutedEventArgs e)
        {
            incrementPos(ref posGK);
        }
    }

}
