/*
 * Predicates that match agreement entries whose agreement ID equals 1, plus one that matches a
 * nation holding such an entry.
 */
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_serach.xaml
    /// </summary>
    partial class wnd_serach : Window
    {
        #region Check Fields Conditions

        private static bool FilterAgreementInUse(AgreementInfo agr)
        {
            // A null agr or Agreement throws here.
            return agr.Agreement.ID == 1;
        }

        private static bool FilterAgreementInUse2(AgreementInfo agr)
        {
            return agr.Agreement.ID == 1;
        }

        private static bool FilterAgreementInUse3(Nation nat)
        {
            // A null Agreements list makes the result false instead of throwing.
            return nat.Agreements?.Find(FilterAgreementInUse2) != null;
        }
        private static bool FilterAgreementInUse4(AgreementInfo agr)
        {
            return agr.Agreement.ID == 1;
        }

        #endregion

    }
}
