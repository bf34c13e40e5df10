namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of the official (referee) record; Official.cs reads them as Hex. No version in the tree
    /// gives their values, so every field stays 0.
    /// </summary>
    public sealed class OfficialOffsets
    {
        public static int AllowingFlowOffset;
        public static int BornOffset;
        public static int CityOfBirthOffset;
        public static int CommonNameOffset;
        public static int CurrentAbilityOffset;
        public static int ContinentalCategoryLevelOffset;
        public static int DisciplineOffset;
        public static int EuropeanCategoryOffset;
        public static int FirstNameOffset;
        public static int IDOffset;
        public static int ImportantMatchesOffset;
        public static int LastNameOffset;
        public static int NationalCategoryLevelOffset;
        public static int NationalityOffset;
        public static int PersonOffset;
        public static int PotentialAbilityOffset;
        public static int PressureOffset;
        public static int RefereeingOffset;
        public static int ReputationOffset;
        public static int RunningLineOffset;
        public static int TimeKeepingOffset;
    }
}
