namespace FMRTE_GUI
{
    /// <summary>
    /// The texts the main window joins around the values of the person shown in its top bar.
    /// </summary>
    internal static class Lang
    {
        public const string mainFrmMessSearchErro = "Could not list the search results: ";
        public const string mainFrmPrimitiveInfoNumber = ". ";
        public const string mainFrmPrimitiveInfoAndValue = ", age ";
        public const string mainFrmPrimitiveInfoAndTall = ", age ";
        public const string mainFrmPrimitiveInfoAge = " - ";
        public const string mainFrmPrimitiveInfoID = "";
    }
}
