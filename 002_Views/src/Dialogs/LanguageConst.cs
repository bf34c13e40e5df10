namespace FMRTE_GUI.UtilitiesClasses
{
    /// <summary>
    /// Paths in the language file of the texts the notifications list asks for through
    /// mainFrm.getString when entries are deleted.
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
    }
}
