/*
 * Shows a player's fifteen pitch positions as coloured dot images and lets each click step that
 * position's rating through 0, 5, 10, 15 and 20. The ratings live in public sbyte fields, and the
 * images and tooltips are redrawn from those fields by reloadImages. Callers either set the fields
 * and then call reloadImages or savePositions, or call loadPositions to zero every field. Each
 * button handler passes its own field by reference to incrementPos, which changes the field unless
 * readOnly is set and then redraws everything.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userPlayerPositions.xaml
    /// </summary>
    partial class userPlayerPositions : UserControl
    {
        // now treat images as buttons, where every click changes the value, see the button clicks under
        // Events

        #region Variable definitions
        public sbyte posAM = 0;
        /// <summary>
        /// Each field holds one position rating; setPosition can only draw the values 0, 5, 10, 15
        /// and 20.
        /// </summary>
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
        public Positions positions = null;
        /// <summary>
        /// When true, incrementPos returns at once, so clicks change neither the fields nor the
        /// images, while loading and reloading still work.
        /// </summary>
        public bool readOnly = false;
        #endregion

        #region Constructor
        public userPlayerPositions()
        {
            // The named image and button elements are created here, so init must run afterwards
            // because resetImages touches them.
            InitializeComponent();

            init();
        }
        #endregion

        #region Initialize
        public void init() {

            // The images stay blank until a caller sets the fields and calls reloadImages or
            // loadPositions.
            resetImages();
        
        }
        #endregion

        #region Reset Helper Functions

        /// <summary>
        /// Zero is drawn as the grey dot, so after this every position looks unrated.
        /// </summary>
        private void resetPositionsValues() {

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

        /// <summary>
        /// Clears every image so that a failed or skipped setPosition call leaves that spot blank
        /// rather than showing an old dot.
        /// </summary>
        private void resetImages() {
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
        #endregion

        #region Other Functions
        public void reloadImages() {

            // The order is clear, then tooltips, then images, so tooltips show the current field
            // values even if an image load throws.
            resetImages();

            reloadToolTips();

            setPosition(EnumPlayerPositions.GK, posGK);
            setPosition(EnumPlayerPositions.SW, posSW);
            setPosition(EnumPlayerPositions.DC, posDC);
            setPosition(EnumPlayerPositions.DL, posDL);
            setPosition(EnumPlayerPositions.DR, posDR);
            setPosition(EnumPlayerPositions.DMC, posDMC);
            setPosition(EnumPlayerPositions.WBL, posWBL);
            setPosition(EnumPlayerPositions.WBR, posWBR);
            setPosition(EnumPlayerPositions.MC, posMC);
            setPosition(EnumPlayerPositions.ML, posML);
            setPosition(EnumPlayerPositions.MR, posMR);
            // posAM is drawn under the AMC enum member.
            setPosition(EnumPlayerPositions.AMC, posAM);
            setPosition(EnumPlayerPositions.AML, posAML);
            setPosition(EnumPlayerPositions.AMR, posAMR);
            // posFC is drawn under FS; setPosition also sends TS to the same image.
            setPosition(EnumPlayerPositions.FS, posFC);
        }

        /// <summary>
        /// reload the tooltips for the images
        /// </summary>
        private void reloadToolTips() {

            // Each tooltip is the text returned by mainFrm.getString, then ": " and the number, so
            // posFC at 15 gives that text followed by ": 15".
            btnFC.ToolTip = mainFrm.getString("Forward") + ": " + posFC;
            btnAM.ToolTip = mainFrm.getString("Attacking") + ": " + posAM;
            btnAML.ToolTip = mainFrm.getString("Attacking") + ": " + posAML;
            btnAMR.ToolTip = mainFrm.getString("Attacking") + ": " + posAMR;

            btnMC.ToolTip = mainFrm.getString("MC") + ": " + posMC;
            btnML.ToolTip = mainFrm.getString("ML") + ": " + posML;
            btnMR.ToolTip = mainFrm.getString("MR") + ": " + posMR;
            btnDMC.ToolTip = mainFrm.getString("Defensive Mid") + ": " + posDMC;
            // The wing-back buttons look up the "DL" and "DR" keys, so their label text matches
            // the full-back buttons.
            btnWBL.ToolTip = mainFrm.getString("DL") + ": " + posWBL;
            btnWBR.ToolTip = mainFrm.getString("DR") + ": " + posWBR;

            btnDC.ToolTip = mainFrm.getString("Defender") + ": " + posDC;
            btnDL.ToolTip = mainFrm.getString("DL") + ": " + posDL;
            btnDR.ToolTip = mainFrm.getString("DR") + ": " + posDR;

            btnSW.ToolTip = mainFrm.getString("DS") + ": " + posSW;

            btnGK.ToolTip = mainFrm.getString("Goalkeeper") + ": " + posGK;
        }

        /// <summary>
        /// reset the position values and reload the images and tooltips
        /// </summary>
        public void loadPositions() {
            // resetImages is called from reloadImages
            resetPositionsValues();
            // Every field is now 0, so this redraws all fifteen positions as grey dots.
            reloadImages();
        }

        private void setPosition(EnumPlayerPositions pos, sbyte val) {

            // The theme path is joined directly to the file name and must form an absolute URI, or
            // the Uri constructor throws.
            string p = mainFrm.getFullThemePath;
            
            BitmapImage img = new BitmapImage();

            // UriSource has to be set between BeginInit and EndInit so the bitmap loads from it
            // when EndInit runs.
            img.BeginInit();
            // Only five exact values choose a file. Any other value leaves UriSource unset, and
            // EndInit then throws, so ratings must stay on the five-step scale.
            if (val == 0) {
                img.UriSource = new Uri (p + "greyDot.png", UriKind.Absolute);
            } else if (val == 5) {
                img.UriSource = new Uri (p + "redDot.png", UriKind.Absolute);
            } else if (val == 10) {
                img.UriSource = new Uri (p + "yellowDot.png", UriKind.Absolute);
            } else if (val == 15) {
                img.UriSource = new Uri (p + "lightGreenDot.png", UriKind.Absolute);
            } else if (val == 20) {
                img.UriSource = new Uri (p + "darkGreenDot.png", UriKind.Absolute);
            }
            img.EndInit();

            // Puts the new bitmap into the matching image; enum members not listed here are
            // ignored.
            switch(pos) {
                case EnumPlayerPositions.GK: imgGK.Source = img;
                    break;
                case EnumPlayerPositions.SW: imgSW.Source = img;
                    break;
                case EnumPlayerPositions.DC: imgDC.Source = img;
                    break;
                case EnumPlayerPositions.DL: imgDL.Source = img;
                    break;
                case EnumPlayerPositions.DR: imgDR.Source = img;
                    break;
                case EnumPlayerPositions.DMC: imgDMC.Source = img;
                    break;
                case EnumPlayerPositions.WBL: imgWBL.Source = img;
                    break;
                case EnumPlayerPositions.WBR: imgWBR.Source = img;
                    break;
                case EnumPlayerPositions.MC: imgMC.Source = img;
                    break;
                case EnumPlayerPositions.ML: imgML.Source = img;
                    break;
                case EnumPlayerPositions.MR: imgMR.Source = img;
                    break;
                case EnumPlayerPositions.AMC: imgAM.Source = img;
                    break;
                case EnumPlayerPositions.AML: imgAML.Source = img;
                    break;
                case EnumPlayerPositions.AMR: imgAMR.Source = img;
                    break;
                case EnumPlayerPositions.TS:
                // TS falls through to FS, so both share the forward image.
                case EnumPlayerPositions.FS: imgFC.Source = img;
                    break;
            }
        }

        internal void savePositions() {
            // Saving only redraws from the fields; nothing here writes the values anywhere else.
            reloadImages();
        }
        #endregion

        #region Events

        #region Image Events
        
        private void btnFC_Click(object sender, RoutedEventArgs e)
        {
            // Passing the field by reference lets incrementPos change the stored rating itself,
            // not a copy.
            incrementPos(ref posFC);
        }

        private void incrementPos(ref sbyte value)
        {
            // Checked before any change, so a read-only control keeps both its values and its
            // images.
            if (readOnly) return;
            // Cycles the rating: 0 to 5, 10, 15, 20, and 20 wraps back to 0; anything above 20
            // also resets to 0.
            if (value < 20) {
                value += 5;
            } else {
                value = 0;
            }
            // Redraws every image and tooltip, not just the clicked one, so the tooltip numbers
            // stay in step with the fields.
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
        #endregion
        #endregion
    }
}
