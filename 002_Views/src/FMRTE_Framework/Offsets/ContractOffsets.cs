namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Byte offsets within a contract record. The project holds no values for this table: the
    /// version methods the supported versions call set nothing (README, "Tables without values").
    /// </summary>
    public sealed class ContractOffsets
    {
        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
        public static void setFM_11_0_0() { }

        public static int STRUCT_OFFSET;
        public static int CONTRACT_FLAG;
        public static int Club;
        public static int Team;
        public static int JobType;
        public static int ContractStarted;
        public static int ContractExpiryDate;
        public static int Wage;
        public static int SquadNumber;
        public static int CurrentInformation;
        public static int Value;
        public static int ContractType;
        public static int TeamStatus;
        public static int PersonPointer;
        public static int Happiness;
        public static int NumberOfUnhappinessMotives;
        public static int Clausules;
        public static int ClausuleSize;
        public static int Bonus;
        public static int BonusSize;
        public static int TransferStatus;
        public static int Unhappiness;
        public static int UnhappinessSize;
    }
}
