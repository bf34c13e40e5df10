/*
 * Holds, in static fields shared by the whole process, the byte offsets of clause properties
 * within a clause object plus three integer flag values. Version classes overwrite them during
 * setup, so whatever setup ran last decides what every reader sees.
 */
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Classe responsavel por guardar os enderecos de memoria de todas as propriedades das Clausulas.
    /// </summary>
    public sealed class PlayerClauseOffsets
    {

        /// <summary>
        /// Byte-typed, so every offset here must stay within 0 to 255.
        /// </summary>
        public static byte PlayerUID = 0x4;    
        public static byte App_ClubAddress = 0x8;	
        public static byte App_ValueAddress = 0xC;	
        public static byte TotalLeagueAppAddress = 0x10;	
        public static byte LeagueAppAddress = 0x11;	
        public static byte IsInternationalAppsAddress = 0x12;	
        public static byte PercentageAddress = 0x15;	
        /// <summary>
        /// The buy-back pair reverses the appearance order: value at 0x8, club at 0xC.
        /// </summary>
        public static byte BuyBack_ClubAddress = 0xC;	
        public static byte BuyBack_ValueAddress = 0x8;	
        public static int flagAppearenceMoney = (29164556);
        public static int flagPlayerBuyBack = (29164484);
        public static int flagSellOnClause = (28547220);

        public static void setDefaultValues()
        {     
        }

        public static void setFM_10_2_0()
        {	
        }

        /// <summary>
        /// Define os enderecos de memoria das propriedades da versao 11.0.0.
        /// </summary>
        public static void setFM_11_0_0()
        {
            // Writes the same nine values as the initializers and leaves the three flags alone, so
            // flags set by a version class survive this call.
            PlayerUID = 0x4;
            App_ClubAddress = 0x8;
            App_ValueAddress = 0xC;
            TotalLeagueAppAddress = 0x10;
            LeagueAppAddress = 0x11;
            IsInternationalAppsAddress = 0x12;
            PercentageAddress = 0x15;
            BuyBack_ClubAddress = 0xC;
            BuyBack_ValueAddress = 0x8;

        }
    }
}
