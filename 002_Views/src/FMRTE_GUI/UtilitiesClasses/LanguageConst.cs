namespace FMRTE_GUI.UtilitiesClasses
{
    /// <summary>
    /// Paths in the language file of the texts the notifications list asks for through
    /// mainFrm.getString when entries are deleted, and of the staff swap window's refusal.
    /// </summary>
    internal static class LanguageConst
    {
        public const string STR_ST_ARE_U_SURE = "/MainWindow/Common/AreYouSure/@Name";
        public const string DELETE_NOTIFICATION_SINGLE = "/MainWindow/Notifications/DeleteSingle/@Name";
        public const string DELETE_NOTIFICATION_MULTIPLE = "/MainWindow/Notifications/DeleteMultiple/@Name";
        /// <summary>
        /// Holds {RecordsNumber} and {RecordsType}, which the list replaces.
        /// </summary>
        public const string DELETE_NOTIFICATION_CONFIRM = "/MainWindow/Notifications/DeleteConfirm/@Name";
        /// <summary>
        /// The staff swap window's refusal when the two people can't swap jobs.
        /// </summary>
        public const string CANT_SWAP_PERSON_WITH = "/MainWindow/Swap/CantSwapPersonWith/@Name";
    }
}
