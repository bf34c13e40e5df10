/*
 * Turns enum values into display text for WPF bindings through the IValueConverter contract.
 * Convert checks the runtime enum type. Some types go to a dedicated Format helper, some build a
 * lookup key from a table prefix plus the member name, and the rest fall to a generic path. That
 * path tries a key qualified by the binding parameter, then the bare name, then text built from
 * the name. Every lookup goes through Translate. When a helper returns an empty string, Convert
 * moves on to the generic path instead of showing blank text. ConvertBack hands the value back
 * unchanged.
 */
using Norvatec.Framework.Facepacks;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.GameObjects.Contracts;
using FMRTE_Framework.GameObjects.Relations.Enums;
using Norvatec.Framework.Presets;
using Norvatec.Framework.Settings;
using Fmrte.Mvvm.ViewModels.AdvancedSearch.Enums;
using Fmrte.Mvvm.ViewModels.Presets;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Data;

#region

#pragma warning disable CS8602

#endregion

namespace Views
{
#pragma warning disable S3459
    /// <summary>
    /// Holds no state except the IsEnabled flag. The Format helpers are private and are called only
    /// from Convert's type switch.
    /// </summary>
    internal class LocalizedEnumConverter : IValueConverter {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool isEnabled;

        /// <summary>
        /// When true, any value that is not a named member of its enum is replaced by the
        /// LocalizedText.Get result before any per-type handling. When false, such values go
        /// through the type switch and may reach the later undefined-value label.
        /// </summary>
        public bool IsEnabled {
            get => isEnabled;
            set => isEnabled = value;
        }

        /// <summary>
        /// Null gives null and a non-enum value gives an empty string. Enum values get text from
        /// the per-type cases or from the generic fallbacks below.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture) {
            if( value == null )
                return null;
            if( value is Enum E ) {
                if( IsEnabled && !Enum.IsDefined( E.GetType(), value ) )
                    return LocalizedText.Get( StringTable.Get( 21420 ), StringTable.Get( 21406 ), true );
                // K collects the per-type result. It stays empty for enum types with no case and
                // for an FmrteTheme value outside 0 to 3, so those continue to the generic path.
                var K = string.Empty;
                switch( value ) {
                    case ContractTransferStatus status: {
                        K = FormatContractTransferStatus( status );

                        break;
                    }
                    case KitTypes kitType: {
                        // The key is a table prefix followed by the member name, e.g. a member
                        // named X looks up prefix + "X". A missing translation leaves K empty and
                        // the generic path takes over.
                        K = Translate( StringTable.Get( 21380 ) + kitType );

                        break;
                    }
                    case PresetActionType actionType: {
                        K = FormatPresetActionType( actionType );

                        break;
                    }
                    case RelationType type: {
                        K = FormatRelationType( type );

                        break;
                    }
                    case RelationObjectType type: {
                        K = FormatRelationObjectType( type );

                        break;
                    }
                    case FormedAtPeriod period: {
                        K = FormatFormedAtPeriod( period );

                        break;
                    }
                    case PlayerCompetitionRegistrationType type: {
                        K = FormatRegistrationType( type );

                        break;
                    }
                    case CountryDevelopment development: {
                        K = FormatCountryDevelopment( development );

                        break;
                    }
                    case TransferStatusType status: {
                        K = FormatTransferStatus( status );

                        break;
                    }
                    case MoneyLoanedFrom from: {
                        K = FormatMoneyLoanedFrom( from );

                        break;
                    }
                    case AffiliationType type: {
                        K = FormatAffiliationType( type );

                        break;
                    }
                    case LoanPlayerPosition position: {
                        K = FormatLoanPlayerPosition( position );

                        break;
                    }
                    case FacepackPersonType personType: {
                        K = Translate( StringTable.Get( 21369 ) + personType );

                        break;
                    }
                    case FacepackInstallationMode installationMode: {
                        K = Translate( StringTable.Get( 21319 ) + installationMode );

                        break;
                    }
                    case FmrteTheme fmrteTheme: {
                        // The four known theme values return table strings directly, without
                        // Translate. Any other value breaks out with K still empty.
                        switch( fmrteTheme ) {
                            case (FmrteTheme)3:
                            return StringTable.Get( 21251 );
                            case (FmrteTheme)2:
                            return StringTable.Get( 44276 );
                            case (FmrteTheme)1:
                            return StringTable.Get( 44244 );
                            case (FmrteTheme)0:
                            return StringTable.Get( 44227 );
                        }

                        break;
                    }
                    case PresetActionTargetType actionTargetType: {
                        // This case returns directly instead of setting K. A failed prefix + name
                        // lookup is therefore replaced by text built from the name, and the
                        // generic path is never reached.
                        var T = actionTargetType.ToString();
                        var Q = Translate( StringTable.Get( 44209 ) + T );
                        if( string.IsNullOrEmpty( Q ) )
                            Q = TextCasing.ToTitleCase( TextSplitter.SplitWords( T, StringTable.Get( 44194 ) ) );
                        return Q;
                    }
                }
                // Any non-empty helper result wins. An empty one, for example
                // ContractTransferStatus 3, continues to the checks below.
                if( !string.IsNullOrEmpty( K ) )
                    return K;
                // Values with no named member, such as an integer cast to the enum, get a
                // translated label followed by E's text between two table strings. For a non-flags
                // enum, Enum.ToString gives the number here.
                if( !Enum.IsDefined( E.GetType(), E ) )
                    return Translate( StringTable.Get( 44915 ) ) + StringTable.Get( 44139 ) + E + StringTable.Get( 44146 );

                // A non-blank string ConverterParameter scopes the lookup: the key is parameter +
                // separator + member name. Only a non-blank translation is used, otherwise the
                // unscoped lookup follows.
                var P = parameter as string;
                var N = E.ToString();
                if( !string.IsNullOrWhiteSpace( P ) ) {
                    var L = Translate( P + StringTable.Get( 44898 ) + N );
                    if( !string.IsNullOrWhiteSpace( L ) )
                        return L;
                }
                // The last resort translates the bare member name. If that is blank, text is built
                // from the name through TextSplitter.SplitWords and TextCasing.ToTitleCase, so a
                // missing translation still yields output.
                var R = Translate( N );
                if( string.IsNullOrWhiteSpace( R ) )
                    R = TextCasing.ToTitleCase( TextSplitter.SplitWords( N, StringTable.Get( 44194 ) ) );

                return R;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the incoming value untouched, so a two-way binding writes back whatever the
        /// target supplies.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture) => value;

        /// <summary>
        /// Every lookup in this class passes through here, pairing the key with the result of
        /// CultureSource.p(). Callers treat a null or empty return as "no translation" and choose
        /// their own fallback.
        /// </summary>
        private static string Translate(string key) => ResourceLookup.p( CultureSource.p(), key );

        /// <summary>
        /// Values 0 to 12 are matched directly. Any other value is reduced by ArrayTable.GetInt(30)
        /// and matched on the difference: with table entry T, value V selects case V − T. Most
        /// labels join several translated parts, some with an untranslated table string on each
        /// side of the last part.
        /// </summary>
        private string FormatLoanPlayerPosition(LoanPlayerPosition G) {
            switch( G ) {
                case (LoanPlayerPosition)0:
                return Translate( StringTable.Get( 42508 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42578 ) ) + StringTable.Get( 42568 );
                case (LoanPlayerPosition)1:
                // Value 1 shows its raw member name with no translation.
                return G.ToString();
                case (LoanPlayerPosition)2:
                return Translate( StringTable.Get( 42984 ) ) + Translate( StringTable.Get( 42627 ) );
                case (LoanPlayerPosition)3:
                return Translate( StringTable.Get( 42984 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42627 ) ) + StringTable.Get( 42568 );
                case (LoanPlayerPosition)4:
                return Translate( StringTable.Get( 42984 ) ) + Translate( StringTable.Get( 42618 ) );
                case (LoanPlayerPosition)5:
                return Translate( StringTable.Get( 42984 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42578 ) ) + StringTable.Get( 42568 );
                case (LoanPlayerPosition)6:
                return Translate( StringTable.Get( 42984 ) ) + Translate( StringTable.Get( 42578 ) );
                case (LoanPlayerPosition)7:
                return Translate( StringTable.Get( 42900 ) ) + Translate( StringTable.Get( 42627 ) );
                case (LoanPlayerPosition)8:
                return Translate( StringTable.Get( 42900 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42627 ) ) + StringTable.Get( 42568 );
                case (LoanPlayerPosition)9:
                return Translate( StringTable.Get( 42900 ) ) + Translate( StringTable.Get( 42895 ) );
                case (LoanPlayerPosition)10:
                return Translate( StringTable.Get( 42900 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42578 ) ) + StringTable.Get( 42568 );
                case (LoanPlayerPosition)11:
                return Translate( StringTable.Get( 42900 ) ) + Translate( StringTable.Get( 42578 ) );
                case (LoanPlayerPosition)12:
                return Translate( StringTable.Get( 42688 ) );
            }
            // Differences 1 and 12, and any unmatched difference (including negative ones), fall
            // to default and show the member name.
            switch( (int)G - ArrayTable.GetInt( 30 ) ) {
                case 0:
                return Translate( StringTable.Get( 42701 ) );
                case 2:
                return Translate( StringTable.Get( 42665 ) ) + Translate( StringTable.Get( 42627 ) );
                case 3:
                return Translate( StringTable.Get( 42665 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42627 ) ) + StringTable.Get( 42568 );
                case 4:
                return Translate( StringTable.Get( 42665 ) ) + Translate( StringTable.Get( 42618 ) );
                case 5:
                return Translate( StringTable.Get( 42665 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42578 ) ) + StringTable.Get( 42568 );
                case 6:
                return Translate( StringTable.Get( 42665 ) ) + Translate( StringTable.Get( 42578 ) );
                case 7:
                return Translate( StringTable.Get( 42573 ) ) + Translate( StringTable.Get( 42627 ) );
                case 8:
                return Translate( StringTable.Get( 42535 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42627 ) ) + StringTable.Get( 42568 );
                case 9:
                return Translate( StringTable.Get( 42535 ) ) + Translate( StringTable.Get( 42618 ) );
                case 10:
                return Translate( StringTable.Get( 42535 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42578 ) ) + StringTable.Get( 42568 );
                case 11:
                return Translate( StringTable.Get( 42573 ) ) + Translate( StringTable.Get( 42578 ) );
                case 13:
                return Translate( StringTable.Get( 42508 ) ) + Translate( StringTable.Get( 42618 ) ) + StringTable.Get( 42570 ) + Translate( StringTable.Get( 42627 ) ) + StringTable.Get( 42568 );
                case 14:
                return Translate( StringTable.Get( 42508 ) ) + Translate( StringTable.Get( 42618 ) );
                default:
                return G.ToString();
            }
        }

        /// <summary>
        /// An undefined value gets one fixed translated label. A defined value translates prefix +
        /// member name, and an empty result sends Convert to its generic path.
        /// </summary>
        private string FormatAffiliationType(AffiliationType X) {
            if( !Enum.IsDefined( typeof( AffiliationType ), X ) )
                return Translate( StringTable.Get( 41173 ) );
            var V = X.ToString();
            return Translate( StringTable.Get( 48970 ) + V );
        }

        /// <summary>
        /// There is no defined check here, so an undefined value builds its key from the text that
        /// ToString returns for it.
        /// </summary>
        private string FormatMoneyLoanedFrom(MoneyLoanedFrom X) {
            var K = X.ToString();
            return Translate( StringTable.Get( 47345 ) + K );
        }

        /// <summary>
        /// Compares the numeric value with three ArrayTable entries. The first and third map to the
        /// same key. Any other value uses its member name, and the key is translated with no
        /// prefix.
        /// </summary>
        private string FormatRelationObjectType(RelationObjectType Y) {
            string K;
            var N = (int)Y;
            if( N == ArrayTable.GetInt( 5 ) )
                K = StringTable.Get( 47330 );
            else if( N == ArrayTable.GetInt( 9 ) )
                K = StringTable.Get( 47351 );
            else if( N == ArrayTable.GetInt( 15 ) )
                K = StringTable.Get( 47330 );
            else
                K = Y.ToString();
            // The ?? passes an empty key instead of null if the chosen table string was null.
            return Translate( K ?? string.Empty );
        }

        /// <summary>
        /// Only values 1 to 3 add a suffix. Any other value leaves K empty, so the lookup uses the
        /// prefix alone.
        /// </summary>
        private static string FormatCountryDevelopment(CountryDevelopment X) {
            var K = string.Empty;
            switch( X ) {
                case (CountryDevelopment)1: {
                    K = StringTable.Get( 47105 );

                    break;
                }
                case (CountryDevelopment)2: {
                    K = StringTable.Get( 47115 );

                    break;
                }
                case (CountryDevelopment)3: {
                    K = StringTable.Get( 47606 );

                    break;
                }
            }
            return Translate( StringTable.Get( 47585 ) + K );
        }

        /// <summary>
        /// Values 0 to 2 select a key. Any other value translates an empty key, and Convert then
        /// uses the result if it is non-empty, or its generic path if not.
        /// </summary>
        private static string FormatTransferStatus(TransferStatusType X) {
            var K = string.Empty;
            switch( X ) {
                case (TransferStatusType)0: {
                    K = StringTable.Get( 47598 );

                    break;
                }
                case (TransferStatusType)1: {
                    K = StringTable.Get( 47572 );

                    break;
                }
                case (TransferStatusType)2: {
                    K = StringTable.Get( 47565 );

                    break;
                }
            }
            return Translate( K ?? string.Empty );
        }

        /// <summary>
        /// An undefined value gets a translated label plus its integer between two table strings.
        /// Defined values split around ArrayTable.GetInt(5). Above it, entries 15 and 72 have set
        /// keys. At or below it, value 0 and the boundary value itself have set keys. Every other
        /// value uses its member name. The chosen part is appended to a prefix and translated. If
        /// that fails, text is built from the part itself.
        /// </summary>
        private static string FormatRegistrationType(PlayerCompetitionRegistrationType Y) {
            if( !Enum.IsDefined( Y ) )
                return Translate( StringTable.Get( 47483 ) ) + StringTable.Get( 47525 ) + (int)Y + StringTable.Get( 47493 );
            string V;
            var N = (int)Y;
            if( N > ArrayTable.GetInt( 5 ) ) {
                if( N == ArrayTable.GetInt( 15 ) )
                    V = StringTable.Get( 47451 );
                else if( N == ArrayTable.GetInt( 72 ) )
                    V = StringTable.Get( 47408 );
                else
                    V = Y.ToString();
            } else {
                if( Y == (PlayerCompetitionRegistrationType)0 )
                    V = StringTable.Get( 47466 );
                else if( N == ArrayTable.GetInt( 5 ) )
                    V = StringTable.Get( 47378 );
                else
                    V = Y.ToString();
            }
            var K = Translate( StringTable.Get( 47371 ) + V );
            if( string.IsNullOrEmpty( K ) )
                K = TextCasing.ToTitleCase( TextSplitter.SplitWords( V, StringTable.Get( 47844 ) ) );
            return K;
        }

        /// <summary>
        /// Undefined values get the same label-plus-integer form as registration types. Values
        /// above ArrayTable.GetInt(73) are compared with entries 68, 75 and 76. Values at or below
        /// it switch on N − 1, so value 1 is case 0 and value 10 is case 9.
        /// </summary>
        private static string FormatRelationType(RelationType Y) {
            if( !Enum.IsDefined( Y ) )
                return Translate( StringTable.Get( 48098 ) ) + StringTable.Get( 47631 ) + (int)Y + StringTable.Get( 47618 );
            string V;
            var N = (int)Y;
            if( N > ArrayTable.GetInt( 73 ) ) {
                if( N == ArrayTable.GetInt( 68 ) )
                    V = StringTable.Get( 47905 );
                else if( N == ArrayTable.GetInt( 75 ) )
                    V = StringTable.Get( 47962 );
                else if( N == ArrayTable.GetInt( 76 ) )
                    V = StringTable.Get( 47942 );
                else
                    V = Y.ToString();
            } else {
                switch( N - 1 ) {
                    case 0:
                    V = StringTable.Get( 48044 );
                    break;
                    case 1:
                    V = StringTable.Get( 48024 );
                    break;
                    case 2:
                    V = StringTable.Get( 48053 );
                    break;
                    case 3:
                    V = StringTable.Get( 48063 );
                    break;
                    case 4:
                    V = StringTable.Get( 46321 );
                    break;
                    case 5:
                    // Values 6 to 8 keep their member names as the key suffix.
                    case 6:
                    case 7:
                    V = Y.ToString();
                    break;
                    case 8:
                    V = StringTable.Get( 47994 );
                    break;
                    case 9:
                    V = StringTable.Get( 47897 );
                    break;
                    default:
                    // Values at or below the boundary outside 1 to 10, such as 0 or negatives, are
                    // compared with entries 74 and 73. Otherwise they use their member name.
                    if( N == ArrayTable.GetInt( 74 ) )
                        V = StringTable.Get( 47979 );
                    else if( N == ArrayTable.GetInt( 73 ) )
                        V = StringTable.Get( 48007 );
                    else
                        V = Y.ToString();
                    break;
                }
            }
            // Prefix + chosen part is translated. If the result is empty, text is built from the
            // part through SplitWords and ToTitleCase.
            var K = Translate( StringTable.Get( 46327 ) + V );
            if( string.IsNullOrEmpty( K ) )
                K = TextCasing.ToTitleCase( TextSplitter.SplitWords( V, StringTable.Get( 46306 ) ) );
            return K;
        }

        /// <summary>
        /// An undefined value gets a label with its integer. A defined value needs a non-blank
        /// GetPeriodKey, otherwise its member name is returned untranslated. The text starts with
        /// GetStartYear, a separator and a translated word, followed by the period key inside table
        /// strings. For a season, the closing string is replaced by one table string plus a second
        /// translated word.
        /// </summary>
        private static string FormatFormedAtPeriod(FormedAtPeriod Y) {
            if( !Enum.IsDefined( Y ) )
                return Translate( StringTable.Get( 46204 ) ) + StringTable.Get( 46223 ) + (int)Y + StringTable.Get( 46224 );
            var V = Y.GetPeriodKey();
            if( string.IsNullOrWhiteSpace( V ) )
                return Y.ToString();
            var W = Y.GetStartYear();
            var Q = Y.IsSeason();
            // The ?? replaces only a null translation. An empty string is kept and joined as is.
            var S = Translate( StringTable.Get( 46166 ) ) ?? StringTable.Get( 46147 );
            var F = W + StringTable.Get( 46555 ) + S;
            if( Q ) {
                // The same null-only fallback applies: if the translation is null, text is built
                // from a table string with SplitWords.
                var L = Translate( StringTable.Get( 46557 ) ) ?? TextSplitter.SplitWords( StringTable.Get( 46517 ), StringTable.Get( 46555 ) );
                return F + StringTable.Get( 46223 ) + V + StringTable.Get( 46493 ) + L;
            }
            return F + StringTable.Get( 46223 ) + V + StringTable.Get( 46224 );
        }

        /// <summary>
        /// A non-empty translation of prefix + member name wins. Otherwise values 0, 1, 3 and 4
        /// return untranslated table strings. Value 2 and any other value return empty, which sends
        /// Convert to its generic path.
        /// </summary>
        private static string FormatPresetActionType(PresetActionType Y) {
            var K = Translate( StringTable.Get( 46412 ) + Y.ToString() );
            if( !string.IsNullOrEmpty( K ) )
                return K;
            switch( Y ) {
                case (PresetActionType)0:
                return StringTable.Get( 46356 );
                case (PresetActionType)1:
                return StringTable.Get( 46346 );
                case (PresetActionType)3:
                return StringTable.Get( 46609 );
                case (PresetActionType)4:
                return StringTable.Get( 46620 );
                default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Values 0 and 4 share one key, and 1 and 2 share another. Values 3 and 5 to 7 return
        /// empty, so Convert falls back to naming them generically.
        /// </summary>
        private static string FormatContractTransferStatus(ContractTransferStatus Y) {
            switch( Y ) {
                case (ContractTransferStatus)0:
                return Translate( StringTable.Get( 46988 ) );
                case (ContractTransferStatus)1:
                return Translate( StringTable.Get( 47047 ) );
                case (ContractTransferStatus)2:
                return Translate( StringTable.Get( 47047 ) );
                case (ContractTransferStatus)3:
                case (ContractTransferStatus)5:
                case (ContractTransferStatus)6:
                case (ContractTransferStatus)7:
                return string.Empty;
                case (ContractTransferStatus)4:
                return Translate( StringTable.Get( 46988 ) );
                case (ContractTransferStatus)8:
                return Translate( StringTable.Get( 46972 ) );
            }
            // Values outside 0 to 8 are compared with ArrayTable entries 7 and 55. Anything else
            // returns empty and goes to Convert's generic path.
            if( (int)Y == ArrayTable.GetInt( 7 ) )
                return Translate( StringTable.Get( 46950 ) );
            if( (int)Y == ArrayTable.GetInt( 55 ) )
                return Translate( StringTable.Get( 46961 ) );
            return string.Empty;
        }
    }
#pragma warning restore S3459
}
