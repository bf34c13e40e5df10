namespace FMRTE_GUI.Properties
{
    /// <summary>
    /// Fixed texts: the columns each search result tab shows (property paths of the game objects,
    /// split at ';'), the pieces the column headers and bindings are built from, the header
    /// templates of a sorted column, and the texts joined around the person in the top bar.
    /// </summary>
    internal static class Resources
    {
        public const string lblCityCols = "Name;Nation;LocalRegion;Altitude;Latitude;Longitude;";
        public const string lblCompetitionCols = "Name;Nation;Continent;Reputation;";
        public const string lblWeatherCols = "Name;";
        public const string lblStadiumCols = "Name;Capacity;SeatingCapacity;UsedCapacity;";
        public const string lblAgentCols = "DisplayedName;Nation;Age;NumberOfClients;";
        public const string lblOfficialCols = "DisplayedName;Nation;CA;PA;Reputation;";
        public const string lblInjuryCols = "Name;MinimumDays;ExtraDays;";
        public const string lblAwardCols = "Name;Nation;Reputation;";
        public const string lblMediaSourceCols = "Name;City;URL;";

        public const string lblStartInt = ".Name";
        public const string sampleCols = " (";
        public const string desc = " desc";
        public const string col_Value = "Value";
        public const string colValueCol = "Value";
        public const string managerPrefix = "Manager.";
        public const string managerSufix = "Manager/";
        public const string fullnamePartial = "Fullname.";
        public const string injuredPlayersTime = "Days";
        public const string LastContact = "LastContact";
        public const string MinimumFeeRelease = "MinimumFeeRelease";
        public const string Position = "Position";
        public const string textCapacity = "Capacity";
        public const string textStyle = "Style";
        public const string TextStatus = "Status";

        public const string idStaffColCol = "Copy UID";
        public const string lblNoDebugInfo = "Error";
        public const string lblExceptionSource = "\nSource: ";

        public const string DataGridSortUpTemplate = "HeaderTemplateArrowUp";
        public const string DataGridSortDownTemplate = "HeaderTemplateArrowDown";

        public const string mainFrmMessSearchErro = "Could not list the search results: ";
        public const string mainFrmPrimitiveInfoNumber = ". ";
        public const string mainFrmPrimitiveInfoAndValue = ", age ";
        public const string mainFrmPrimitiveInfoAndTall = ", age ";
        public const string mainFrmPrimitiveInfoAge = " - ";
        public const string mainFrmPrimitiveInfoID = "";
    }
}
