/*
 * Holds club financial offsets as shared static fields. Each set method overwrites a group of
 * them, so every reader sees whichever method ran last. None of the methods touch
 * AvgMatchTicketPrice, AvgSeasonTicketPrice, NumberOfSeasonTickerHolders or the zero-valued group,
 * so those keep their initial values.
 */
namespace FMRTE_Framework.Offsets
{
    public sealed class FinancialOffsets
    {
        public static byte Balance = 0x04;
        public static byte EmbargoStartDate = 0x40;
        public static byte EmbargoEndDate = 0x48;
        public static byte SugarDaddy = 0x34;
        public static byte SugarDaddyIncresesInitialFinances = 0x35;
        public static byte RemainingTransferBudget = 0x50;
        public static byte SeasonTransferBudget = 0x54;
        public static byte TransferRevenueMadeAvailable = 0x58;
        public static byte WageBudget = 0xCC;
        public static byte Wage = 0xBC;
        public static byte WageBudgetUsed = 0xD4;
        /// <summary>
        /// Declared short because 0x118 is above 0xFF, the largest value a byte can hold.
        /// </summary>
        public static short YoungWageBudget = 0x118;

        public static byte AvgMatchTicketPrice = 0x18;
        public static byte AvgSeasonTicketPrice = 0x28;
        public static short NumberOfSeasonTickerHolders = 0x108;
        /// <summary>
        /// Starts at -1, which a signed short can store. Only setFM_10_2_0 and setFM_11_0_0 give it
        /// an offset.
        /// </summary>
        public static short CorporateFacilities = -1;

        /// <summary>
        /// No version in the tree gives these values, so they stay 0.
        /// </summary>
        public static short Club, EmbargoAppealDate, StadiumRentalPerYear, JuniorCoaching, YouthRecruitment;


        /// <summary>
        /// Restores the same values the field initializers give. CorporateFacilities is not reset
        /// here, so after setFM_10_2_0 it stays at 0x38.
        /// </summary>
        public static void setDefaultValues()
        {
            FinancialOffsets.Balance = 0x04;
            FinancialOffsets.EmbargoStartDate = 0x40;
            FinancialOffsets.EmbargoEndDate = 0x48;
            FinancialOffsets.SugarDaddy = 0x34;
            FinancialOffsets.SugarDaddyIncresesInitialFinances = 0x35;
            FinancialOffsets.RemainingTransferBudget = 0x50;
            FinancialOffsets.SeasonTransferBudget = 0x54;
            FinancialOffsets.TransferRevenueMadeAvailable = 0x58;
            FinancialOffsets.WageBudget = 0xCC;
            FinancialOffsets.Wage = 0xBC;
            FinancialOffsets.WageBudgetUsed = 0xD4;
            FinancialOffsets.YoungWageBudget = 0x118;
        }

        /// <summary>
        /// Compared with the defaults, the transfer and wage offsets move up by 8. For example,
        /// RemainingTransferBudget goes from 0x50 to 0x58, WageBudget from 0xCC to 0xD4, and
        /// YoungWageBudget from 0x118 to 0x120. The offsets below 0x50 stay unchanged.
        /// </summary>
        public static void setFM_10_2_0()
        {
            FinancialOffsets.Balance = 0x04;
            FinancialOffsets.EmbargoStartDate = 0x40;
            FinancialOffsets.EmbargoEndDate = 0x48;
            FinancialOffsets.SugarDaddy = 0x34;
            FinancialOffsets.SugarDaddyIncresesInitialFinances = 0x35;
            FinancialOffsets.RemainingTransferBudget = 0x58;
            FinancialOffsets.SeasonTransferBudget = 0x5C;
            FinancialOffsets.TransferRevenueMadeAvailable = 0x60;
            FinancialOffsets.WageBudget = 0xD4;
            FinancialOffsets.Wage = 0xC4;
            FinancialOffsets.WageBudgetUsed = 0xDC;
            FinancialOffsets.YoungWageBudget = 0x120;
            FinancialOffsets.CorporateFacilities = 0x38;
        }

        /// <summary>
        /// Compared with the defaults, the transfer and wage offsets move up by 0xC (0x50 to 0x5C,
        /// 0x118 to 0x124). SugarDaddy and both embargo dates move up by 4 (0x34 to 0x38, 0x40 to
        /// 0x44).
        /// </summary>
        public static void setFM_11_0_0()
        {
            FinancialOffsets.Balance = 0x04;
            FinancialOffsets.SugarDaddy = 0x38;
            FinancialOffsets.SugarDaddyIncresesInitialFinances = 0x39;
            FinancialOffsets.CorporateFacilities = 0x3C;
            FinancialOffsets.EmbargoStartDate = 0x44;
            FinancialOffsets.EmbargoEndDate = 0x4C;
            FinancialOffsets.RemainingTransferBudget = 0x5C;
            FinancialOffsets.SeasonTransferBudget = 0x60;
            FinancialOffsets.TransferRevenueMadeAvailable = 0x64;
            FinancialOffsets.Wage = 0xC8;
            FinancialOffsets.WageBudget = 0xD8;
            FinancialOffsets.WageBudgetUsed = 0xE0;
            FinancialOffsets.YoungWageBudget = 0x124;
        }
    }
}
