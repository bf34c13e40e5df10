/*
 * Reads and edits one wage-contribution record in game memory, which links a paying club, a
 * receiving club, a player, an amount and an end date. Every property goes straight to memory at
 * the record offset plus a field offset, so nothing is cached between calls. The player is stored
 * as a row number and is resolved through the object cache's player list. The clubs are stored as
 * pointers and are resolved through the cache. The amount and end date sit after an extra version
 * shift, and ToString joins all four parts for display.
 */
using System;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Services;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class WageContribution
        : BaseObject
    {
        public WageContribution(uint offset)
            : base(offset)
        {
        }

        /// <summary>
        /// Holds the player's row number rather than a pointer; Player maps it back to a cached
        /// player.
        /// </summary>
        public int PersonRowNumber
        {
            get { return MemoryService.ReadInt(GameAddresses.WageContributions_Row_Offset + _offset); }
            set { MemoryService.WriteInt(value, GameAddresses.WageContributions_Row_Offset + _offset); }
        }
        public Player Player
        {
            get
            {
                // Copied to a local so memory is read once rather than once per player compared;
                // with no match, FirstOrDefault gives null, not the NULL placeholder.
                var rowNumber = PersonRowNumber;
                return GameObjectCache.Instance.Players.FirstOrDefault(o => o.RowNumber == rowNumber);
            }
            set
            {
                // Assigning the NULL placeholder is ignored, so the stored row stays as it was.
                if (value == GameObjectCache.NULL) return;
                PersonRowNumber = value.RowNumber;
            }
        }

        public Club PayingClub
        {
            get
            {
                // A pointer of 0 means no paying club is set, and the NULL placeholder is
                // returned.
                var clubOffset = MemoryService.ReadPointer(GameAddresses.WageContributions_ClubToPayID_Offset + _offset);
                return clubOffset != 0 ? GameObjectCache.Instance.GetClub(clubOffset) : GameObjectCache.NULL;
            }
            set
            {
                if (value == GameObjectCache.NULL) return;
                // Stores the club's own memory offset as the pointer, the reverse of the getter's
                // lookup.
                MemoryService.WritePointer(value._offset, GameAddresses.WageContributions_ClubToPayID_Offset + _offset);
            }
        }

        public Club ReceivingClub
        {
            get
            {
                // Same scheme as PayingClub, at the receiving club's field.
                var clubOffset = MemoryService.ReadPointer(GameAddresses.WageContributions_Club_Offset + _offset);
                return clubOffset != 0 ? GameObjectCache.Instance.GetClub(clubOffset) : GameObjectCache.NULL;
            }
            set
            {
                if (value == GameObjectCache.NULL) return;
                MemoryService.WritePointer(value._offset, GameAddresses.WageContributions_Club_Offset + _offset);
            }
        }

        public int Amount
        {
            // The stored integer goes through currency conversion on read and the inverse
            // conversion on write; both addresses add the version LoansOffset.
            get { return DataConversionService.FromCurrency(MemoryService.ReadInt(GameAddresses.WageContributions_Amount_Offset + _offset + FMVersionCache.CurrentFMVersionOffset.LoansOffset), ThemeService.IsUKCurrency); }
            set { MemoryService.WriteInt(DataConversionService.ToCurrency(value, ThemeService.IsUKCurrency), GameAddresses.WageContributions_Amount_Offset + _offset + FMVersionCache.CurrentFMVersionOffset.LoansOffset); }
        }

        public DateTime EndDate
        {
            // The same LoansOffset shift applies here; the date is kept in the game's date format.
            get { return ProcessManager.ReadDateTime(GameAddresses.WageContributions_EndDate_Offset + _offset + FMVersionCache.CurrentFMVersionOffset.LoansOffset); }
            set { ProcessManager.WriteDateTime(value, GameAddresses.WageContributions_EndDate_Offset + _offset + FMVersionCache.CurrentFMVersionOffset.LoansOffset); }
        }

        public override string ToString()
        {
            // Each property is read once into a local, since every access reads memory again.
            var payingClub = PayingClub;
            var receivingClub = ReceivingClub;
            var player = Player;

            // Both null, from a player with no cache match, and the NULL placeholder print as
            // No_Selection.
            var payingClubString = payingClub == null || payingClub == GameObjectCache.NULL ? FMRTE_Framework.Properties.Resources.No_Selection : payingClub.ToString();
            var receivingClubString = receivingClub == null || receivingClub == GameObjectCache.NULL ? FMRTE_Framework.Properties.Resources.No_Selection : receivingClub.ToString();
            var playerString = player == null || player == GameObjectCache.NULL ? FMRTE_Framework.Properties.Resources.No_Selection : player.ToString();

            var toString = FMRTE_Framework.Properties.Resources.WageContribution_To_String;

            // Argument order fixes the placeholders: {0} is the paying club, {1} the receiving
            // club, {2} the amount and {3} the player.
            return string.Format(toString, payingClubString, receivingClubString, Amount, playerString);
        }
    
        /// <summary>
        /// A wage-contribution record's fields (README, "Tables without values").
        /// </summary>
        private static class GameAddresses
        {
            public static uint WageContributions_Row_Offset, WageContributions_ClubToPayID_Offset, WageContributions_Club_Offset,
                WageContributions_Amount_Offset, WageContributions_EndDate_Offset;
        }

        /// <summary>
        /// Supplies the version shift added to the amount and end-date addresses.
        /// </summary>
        private static class FMVersionCache
        {
            internal static class CurrentFMVersionOffset
            {
                public static uint LoansOffset;
            }
        }

        /// <summary>
        /// Money between the game and the editor, as ValueConverter: amounts always go through the
        /// currency conversion, which leaves pounds as they are.
        /// </summary>
        private static class DataConversionService
        {
            public static int FromCurrency(int gameValue, bool isUKCurrency) { return isUKCurrency ? gameValue : ValueConverter.FromGameValue(gameValue, true); }
            public static int ToCurrency(int value, bool isUKCurrency) { return isUKCurrency ? value : ValueConverter.ToGameValue(value, true); }
        }

        private static class ThemeService
        {
            /// <summary>
            /// Because this is the constant false, the conversion helpers take the ValueConverter
            /// branch.
            /// </summary>
            public const bool IsUKCurrency = false;
        }
    }
}
