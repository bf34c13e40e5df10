/*
 * Converts staff attributes to and from 1–7 star ratings for goalkeeping and tactics. Each getter
 * adds Coa, Cao and Cac to fifteen times one weighted attribute (Cas or Judging_Ability) and maps
 * the total onto seven bands. Each setter writes one fixed preset to those four attributes, but
 * only when a lookup in StaffData.AllStaff yields StaffData.CurrentStaff. Both ratings read Coa,
 * Cao and Cac, so setting either one changes the other's inputs.
 */
namespace FMRTE_Framework.GameObjects
{
    internal partial class Staff : Person
    {

        [ShowInGUI(false)]
        public byte Stars_Goalkeeper
        {
            get
            {
                int stars = Coa + Cao + Cac;
                // Cas counts fifteen times as much as each other attribute; with all four at 10
                // the total is 30 + 150 = 180, just under 181, so the rating is 4.
                int ca = Cas * 15 + stars;
                // The bands are about 45 points wide, so a total of 0 gives 1 star and any total
                // of 271 or more gives 7.
                if (ca < 45) return (byte)1;
                else if (ca < 91) return (byte)2;
                else if (ca < 136) return (byte)3;
                else if (ca < 181) return (byte)4;
                else if (ca < 226) return (byte)5;
                else if (ca < 271) return (byte)6;
                else return (byte)7;
            }
            set
            {
                // The assignment only takes effect when the staff matched by
                // MatchesGoalkeeperStaff is the current staff; otherwise it is ignored.
                if (StaffData.AllStaff.Find(MatchesGoalkeeperStaff) == StaffData.CurrentStaff)
                {
                    // Each preset reads back as the star value that was set; for example, all at 7
                    // gives 21 + 105 = 126, which is 3. Values outside 1–7 change nothing.
                    if (value == (byte)1)
                    {
                        Coa = 0; Cao = 0; Cac = 0; Cas = 0;
                    }
                    else if(value == (byte)2)
                    {
                        Coa = 5; Cao = 5; Cac = 5; Cas = 5;
                    }
                    else if (value == (byte)3)
                    {
                        Coa = 7; Cao = 7; Cac = 7; Cas = 7;
                    }
                    else if (value == (byte)4)
                    {
                        Coa = 10; Cao = 10; Cac = 10; Cas = 10;
                    }
                    else if (value == (byte)5)
                    {
                        Coa = 12; Cao = 12; Cac = 12; Cas = 12;
                    }
                    else if (value == (byte)6)
                    {
                        Coa = 14; Cao = 14; Cac = 14; Cas = 14;
                    }
                    else if (value == (byte)7)
                    {
                        Coa = 20; Cao = 20; Cac = 20; Cas = 20;
                    }
                }
            }
        }

        [ShowInGUI(false)]
        public byte Stars_Tactics
        {
            get
            {
                int stars = Coa + Cao + Cac;
                // The bands are the same as for goalkeeping, with Judging_Ability taking the
                // weight of 15.
                int ca = Judging_Ability * 15 + stars;
                if (ca < 45) return (byte)1;
                else if (ca < 91) return (byte)2;
                else if (ca < 136) return (byte)3;
                else if (ca < 181) return (byte)4;
                else if (ca < 226) return (byte)5;
                else if (ca < 271) return (byte)6;
                else return (byte)7;
            }
            set
            {
                // This uses the same current-staff guard as goalkeeping, with MatchesTacticsStaff
                // as the lookup.
                if (StaffData.AllStaff.Find(MatchesTacticsStaff) == StaffData.CurrentStaff)
                {
                    if (value == (byte)1)
                    {
                        // These presets also overwrite Coa, Cao and Cac, which Stars_Goalkeeper
                        // reads.
                        Coa = 0; Cao = 0; Cac = 0; Judging_Ability = 0;
                    }
                    else if (value == (byte)2)
                    {
                        Coa = 5; Cao = 5; Cac = 5; Judging_Ability = 5;
                    }
                    else if (value == (byte)3)
                    {
                        Coa = 7; Cao = 7; Cac = 7; Judging_Ability = 7;
                    }
                    else if (value == (byte)4)
                    {
                        Coa = 10; Cao = 10; Cac = 10; Judging_Ability = 10;
                    }
                    else if (value == (byte)5)
                    {
                        Coa = 12; Cao = 12; Cac = 12; Judging_Ability = 12;
                    }
                    else if (value == (byte)6)
                    {
                        Coa = 14; Cao = 14; Cac = 14; Judging_Ability = 14;
                    }
                    else if (value == (byte)7)
                    {
                        Coa = 20; Cao = 20; Cac = 20; Judging_Ability = 20;
                    }
                }
            }
        }
    }
}
