/*
 * Wraps a transfer record and its date, flattening them into read-only values. The name properties
 * fall back to an empty string when any link in their chain is null.
 */
using System;
using FMRTE_Framework.GameObjects;

namespace Norvatec.Windows.Wpf.Pages
{
    internal sealed class StaticTransfer
    {
        #region Конструкторы

        internal StaticTransfer(TransferInfo tinfo, TransferDate tdate)
        {
            Info = tinfo;
            Date = tdate;
        }

        #endregion

        #region Свойства

        internal TransferInfo Info { get; set; }

        internal TransferDate Date { get; set; }

        #endregion

        #region Открытые свойства

        public string DisplayedName =>
            Info?.Player?.DisplayedName ?? string.Empty;

        public string SellerTeam =>
            Info?.SellerTeam?.Club?.Name ?? string.Empty;

        public string BuyerTeam =>
            Info?.BuyerTeam?.Club?.Name ?? string.Empty;

        /// <summary>
        /// Info is read directly, with no null check as in the name properties above, so Info must
        /// be set before Value or TransferType is read; likewise Date for TransferDate.
        /// </summary>
        public long Value =>
            Info.Value;

        public DateTime TransferDate =>
            Date.Date;

        public TransferType TransferType => Info.TransferType;

        #endregion
    }
}
