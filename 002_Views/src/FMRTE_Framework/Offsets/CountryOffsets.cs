namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of the nation record and of the records its lists hold (kits, languages, agreements,
    /// coefficients, transfer preferences, tax rules, work-permit rules). No version in the tree gives their values, so every
    /// field stays 0 and the setFM_ methods the version files call set nothing. An Offset of 0 marks a
    /// list the layout does not have.
    /// </summary>
    public sealed class CountryOffsets
    {
        public static int Capital;
        public static int Continent;
        public static int Development;
        public static int Economy;
        public static int FIFAPosition;
        public static int FIFAPoints;
        public static int Importance;
        public static int LeagueImportancy;
        public static int YearsToGainNationality;
        public static int GainNationalityType;
        public static int YearOfJoiningFIFA;
        public static int YearOfJoiningFederation;
        public static int YearAssociationFormed;
        public static int FaPatience;
        public static int YouthRating;
        public static int ForgeinManagerLikelihood;
        public static int FaFinancialPower;
        public static int X, Y, Z;
        public static int PrimaryNation;
        public static int EuroMember;

        public static class Kits { public static int Offset, NumberOfKits, Length; }
        public static class Languages { public static int Offset, Length; }
        public static class NationalityAgreements { public static int Offset; }
        public static class AgreementInfo { public static int Length; }
        public static class NationsTreatedAsUE { public static int Offset; }
        public static class TreatedAsUEInfo { public static int Length; }
        public static class EuroCoefficients { public static int Offset; }
        public static class EuroCoefficient { public static int Length; }
        public static class NationTransferPreferences { public static int Offset, Length; }
        public static class ContinentTransferPreferences { public static int Offset, Length; }
        public static class RegionTransferPreferences { public static int Offset, Length; }
        public static class TaxRules { public static int Offset, Length; }
        public static class WorkPermitRules { public static int Offset, Length; }

        public static int GeneratedPlayers;
        public static int NgpTemperament;
        public static int NgpControversy;
        public static int NgpAdaptability;
        public static int NgpSportsmanship;
        public static int NgpProfessionalism;
        public static int NgpAmbition;
        public static int NgpPressure;
        public static int NgpLoyalty;
        public static int NtpNationId;
        public static int NtpRating;
        public static int NtpScoutingKnowledge;
        public static int NtpMinimumAge;
        public static int NtpMaximumAge;
        public static int CtpContinentId;
        public static int CtpRating;
        public static int CtpMinimumAge;
        public static int CtpMaximumAge;
        public static int RtpRegionId;
        public static int RtpRating;
        public static int RtpMinimumAge;
        public static int RtpMaximumAge;
        public static int TaxRuleLowerAmount;
        public static int TaxRuleUpperAmount;
        public static int TaxRuleCappedAmount;
        public static int TaxRuleTaxYear;
        public static int TaxRuleTaxType;
        public static int TaxRuleTaxPersonType;
        public static int TaxRuleRate;
        public static int Code;
        public static int WprRuleType;
        public static int WprDecisionDate;
        public static int WprDecisionType;
        public static int WprThreshold;
        public static int WprDaysPolicyWillHoldFull;

        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
        public static void setFM_10_3_0() { }
        public static void setFM_11_1_0() { }
    }
}
