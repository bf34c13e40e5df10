/*
 * Shows how well a player suits each pitch position as a coloured circle on fifteen Image
 * controls. loadPositions stores a Positions object, and reloadImages clears every image and then
 * passes each of its sbyte ratings through setPosition. setGeneralPosition and
 * setPositionalPosition instead take a double score from the caller and set one or two images
 * directly. All three pick one of five circle files under the theme folder given by
 * mainFrm.getFullThemePath, or clear the image when the value falls outside the drawn range.
 * Images keep their last value until the next write or reset, so when methods are mixed each
 * control shows whatever was written to it last.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Imaging;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for usrControlPositions.xaml
    /// </summary>
    internal partial class usrControlPositions : UserControl
    {
        /// <summary>
        /// These are the ratings that reloadImages draws. It stays null until loadPositions assigns
        /// it, and reloadImages and savePositions read its properties directly, so it must be set
        /// before either of them runs.
        /// </summary>
        public Positions newPositions = null;
        public bool readOnly = false;

        public usrControlPositions()
        {
            InitializeComponent();

            // Clears every circle so the control starts out blank until ratings are loaded.
            init();
        }

        public void init()
        {
            resetImages();
        }

        /// <summary>
        /// A null Source hides the circle. Any control not written again afterwards stays empty
        /// instead of showing an earlier player's rating.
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
        /// Requires newPositions to be non-null. Each property is drawn on its own control, except
        /// Striker, which reaches imgFC through the FS case in setPosition.
        /// </summary>
        private void reloadImages()
        {
            resetImages();

            Positions pos = newPositions;
            setPosition(EnumPlayerPositions.GK, pos.Goalkeeper);
            setPosition(EnumPlayerPositions.SW, pos.Sweeper);
            setPosition(EnumPlayerPositions.DC, pos.DefenderCentral);
            setPosition(EnumPlayerPositions.DL, pos.DefenderLeft);
            setPosition(EnumPlayerPositions.DR, pos.DefenderRight);
            setPosition(EnumPlayerPositions.DMC, pos.DefensiveMidfielder);
            setPosition(EnumPlayerPositions.WBL, pos.WingBackLeft);
            setPosition(EnumPlayerPositions.WBR, pos.WingBackRight);
            setPosition(EnumPlayerPositions.MC, pos.MidfielderCentral);
            setPosition(EnumPlayerPositions.ML, pos.MidfielderLeft);
            setPosition(EnumPlayerPositions.MR, pos.MidfielderRight);
            setPosition(EnumPlayerPositions.AMC, pos.AttackingMidCentral);
            setPosition(EnumPlayerPositions.AML, pos.AttackingMidLeft);
            setPosition(EnumPlayerPositions.AMR, pos.AttackingMidRight);
            setPosition(EnumPlayerPositions.FS, pos.Striker);
        }

        /// <summary>
        /// Stores newPos as the ratings to draw and then redraws all circles from it.
        /// </summary>
        public void loadPositions(Positions pos, Positions newPos)
        {
            newPositions = newPos;

            reloadImages();
        }

        /// <summary>
        /// Maps an sbyte rating to a circle. Below 5 clears the image, 5 to 8 uses circle5, 9 uses
        /// circle4, 10 to 13 uses circle3, 14 to 19 uses circle2, and 20 or more uses circle1. For
        /// example, 12 fails both the &lt;=8 and &lt;=9 tests but passes &lt;14, so it gets
        /// circle3.
        /// </summary>
        private void setPosition(EnumPlayerPositions pos, sbyte val)
        {
            // The URIs below are built with UriKind.Absolute, so this path must be absolute;
            // otherwise the Uri constructor throws a UriFormatException.
            string imagesPath = mainFrm.getFullThemePath;

            BitmapImage img = new BitmapImage();
              if(val >= 5)
              {
                  // UriSource can only be set between BeginInit and EndInit, and EndInit starts
                  // loading the file.
                  img.BeginInit();

                  if (val <= 8)//excellent
                      img.UriSource = new Uri(imagesPath + @"/Resources/circle5.png", UriKind.Absolute);
                  else if (val <= 9)//vg
                      img.UriSource = new Uri(imagesPath + @"/Resources/circle4.png", UriKind.Absolute);
                  else if (val < 14)//good
                      img.UriSource = new Uri(imagesPath + @"/Resources/circle3.png", UriKind.Absolute);
                  else if (val < 20)//avg
                      img.UriSource = new Uri(imagesPath + @"/Resources/circle2.png", UriKind.Absolute);
                  else //poor
                      img.UriSource = new Uri(imagesPath + @"/Resources/circle1.png", UriKind.Absolute);

                  img.EndInit();
              }
              else
              {
                  // With a null reference, the switch below removes the circle for this position
                  // instead of assigning an uninitialised bitmap.
                  img = null;
              }

              // A position with no case leaves every image unchanged. FS and TS both draw on
              // imgFC, and AMC draws on imgAM.
              switch (pos)
              {
                  case EnumPlayerPositions.GK:
                      imgGK.Source = img;
                      break;
                  case EnumPlayerPositions.SW:
                      imgSW.Source = img;
                      break;
                  case EnumPlayerPositions.DC:
                      imgDC.Source = img;
                      break;
                  case EnumPlayerPositions.DL:
                      imgDL.Source = img;
                      break;
                  case EnumPlayerPositions.DR:
                      imgDR.Source = img;
                      break;
                  case EnumPlayerPositions.DMC:
                      imgDMC.Source = img;
                      break;
                  case EnumPlayerPositions.WBL:
                      imgWBL.Source = img;
                      break;
                  case EnumPlayerPositions.WBR:
                      imgWBR.Source = img;
                      break;
                  case EnumPlayerPositions.MC:
                      imgMC.Source = img;
                      break;
                  case EnumPlayerPositions.ML:
                      imgML.Source = img;
                      break;
                  case EnumPlayerPositions.MR:
                      imgMR.Source = img;
                      break;
                  case EnumPlayerPositions.AMC:
                      imgAM.Source = img;
                      break;
                  case EnumPlayerPositions.AML:
                      imgAML.Source = img;
                      break;
                  case EnumPlayerPositions.AMR:
                      imgAMR.Source = img;
                      break;
                  case EnumPlayerPositions.FS:
                  case EnumPlayerPositions.TS:
                      imgFC.Source = img;
                      break;
              }


        }

        private byte calcNewIncrement(byte val)
        {
            if(val < 4)
                val = 5;
            else if (val < 9)
                val = 10;
            else if (val < 14)
                val = 15;
            else if (val < 19)
                val = 20;
            else
                val = 1;

            return val;
        }

        /// <summary>
        /// Scores above 45 get a circle. Up to 50 uses circle4, below 68 uses circle3, below 75
        /// uses circle2, and anything higher uses circle1; 45 or less clears the image. For
        /// example, 60 is above 45 and 50 but below 68, so it gets circle3.
        /// </summary>
        public void setGeneralPosition(EnumPlayerGeneralPositions pos, double val)
        {
            // Any exception, such as a bad theme path or a failed image load, is shown in a
            // message box and logged through mainFrm.createErrorLog, so it never reaches the
            // caller.
            try
            {
                string imagesPath = mainFrm.getFullThemePath;

                BitmapImage img = new BitmapImage();
                if (val > 45d)
                {
                    img.BeginInit();

                    if (val <= 40d)//excellent
                        img.UriSource = new Uri(imagesPath + @"/Resources/circle5.png", UriKind.Absolute);
                    else if (val <= 50d)//vg
                        img.UriSource = new Uri(imagesPath + @"/Resources/circle4.png", UriKind.Absolute);
                    else if (val < 68d)//good
                        img.UriSource = new Uri(imagesPath + @"/Resources/circle3.png", UriKind.Absolute);
                    else if (val < 75d)//avg
                        img.UriSource = new Uri(imagesPath + @"/Resources/circle2.png", UriKind.Absolute);
                    else //poor
                        img.UriSource = new Uri(imagesPath + @"/Resources/circle1.png", UriKind.Absolute);

                    img.EndInit();
                }
                else
                {
                    img = null;
                }

                switch (pos)
                {
                    case EnumPlayerGeneralPositions.GK:
                        imgGK.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.SW:
                        imgSW.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.CB:
                        imgDC.Source = img;
                        break;
                    // A general wide position sets both side controls to the same BitmapImage
                    // instance.
                    case EnumPlayerGeneralPositions.FB:
                        imgDL.Source = img;
                        imgDR.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.DM:
                        imgDMC.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.WB:
                        imgWBL.Source = img;
                        imgWBR.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.M:
                        imgMC.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.WM:
                        imgML.Source = img;
                        imgMR.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.AM:
                        imgAM.Source = img;
                        break;
                    case EnumPlayerGeneralPositions.WG:
                        imgAML.Source = img;
                        imgAMR.Source = img;
                        break;
                    // Both striker kinds share the single centre-forward control.
                    case EnumPlayerGeneralPositions.FS:
                    case EnumPlayerGeneralPositions.TS:
                        imgFC.Source = img;
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex);
            }
            
        }

        /// <summary>
        /// Uses the same score thresholds as setGeneralPosition but targets one specific position.
        /// It has no try/catch, so a URI or image-loading exception propagates to the caller.
        /// </summary>
        public void setPositionalPosition(EnumPlayerPositions pos, double val)
        {
            string imagesPath = mainFrm.getFullThemePath;

            BitmapImage img = new BitmapImage();
            if (val > 45d)
            {
                img.BeginInit();

                if (val <= 40d)//excellent
                    img.UriSource = new Uri(imagesPath + @"/Resources/circle5.png", UriKind.Absolute);
                else if (val <= 50d)//vg
                    img.UriSource = new Uri(imagesPath + @"/Resources/circle4.png", UriKind.Absolute);
                else if (val < 68d)//good
                    img.UriSource = new Uri(imagesPath + @"/Resources/circle3.png", UriKind.Absolute);
                else if (val < 75d)//avg
                    img.UriSource = new Uri(imagesPath + @"/Resources/circle2.png", UriKind.Absolute);
                else //poor
                    img.UriSource = new Uri(imagesPath + @"/Resources/circle1.png", UriKind.Absolute);

                img.EndInit();
            }
            else
            {
                img = null;
            }

            switch (pos)
            {
                case EnumPlayerPositions.GK:
                    imgGK.Source = img;
                    break;
                case EnumPlayerPositions.SW:
                    imgSW.Source = img;
                    break;
                case EnumPlayerPositions.DC:
                    imgDC.Source = img;
                    break;
                case EnumPlayerPositions.DL:
                    imgDL.Source = img;
                    break;
                case EnumPlayerPositions.DR:
                    imgDR.Source = img;
                    break;
                case EnumPlayerPositions.DMC:
                    imgDMC.Source = img;
                    break;
                case EnumPlayerPositions.WBL:
                    imgWBL.Source = img;
                    break;
                case EnumPlayerPositions.WBR:
                    imgWBR.Source = img;
                    break;
                case EnumPlayerPositions.ML:
                    imgML.Source = img;
                    break;
                case EnumPlayerPositions.MC:
                    imgMC.Source = img;
                    break;
                case EnumPlayerPositions.MR:
                    imgMR.Source = img;
                    break;
                case EnumPlayerPositions.AML:
                    imgAML.Source = img;
                    break;
                case EnumPlayerPositions.AMC:
                    imgAM.Source = img;
                    break;
                case EnumPlayerPositions.AMR:
                    imgAMR.Source = img;
                    break;
                case EnumPlayerPositions.FS:
                case EnumPlayerPositions.TS:
                    imgFC.Source = img;
                    break;
            }
        }

        /// <summary>
        /// Redraws from newPositions, so loadPositions must have been called first.
        /// </summary>
        internal void savePositions()
        {
            reloadImages();
        }
    }
}
