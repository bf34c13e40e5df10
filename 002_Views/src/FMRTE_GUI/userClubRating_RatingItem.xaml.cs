using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace FMRTE_GUI
{
    #region CLUBRATING

    partial class userClubRating_RatingItem : UserControl
    {
    }

    #endregion CLUBRATING
}
