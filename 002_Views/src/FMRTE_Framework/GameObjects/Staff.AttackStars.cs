/*
 * Derives a one-to-seven attack star level for a staff member from a weighted sum of coaching,
 * motivating and three rating values. Setting a level writes one shared number into all five of
 * those values, but only when CoachRatings holds an entry whose KEY_UID equals this staff member's
 * UID.
 */
namespace FMRTE_Framework.GameObjects
{
    partial class Staff : Person
    {
        [ShowInGUI(false)]
        public byte Stars_Attack
        {
            get
            {
                // These three ratings share the weight of 23, so they are summed once before
                // weighting.
                var lol = PlayerRating + StatusRating + LeadershipRating;

                // Coaching and the three ratings count 23 per point and Motivating counts 22, so
                // Coaching_Ability 1 and Motivating 1 with the other ratings at 0 give 45.
                var rating = ((short)Coaching_Ability * 23) + ((short)Motivating * 22) + (lol * 23);

                // Bands are 26 wide and checked in rising order, so 45 fails the first test and
                // passes the second, giving 2 stars; anything from 156 up gives 7.
                if (rating < 26) return 1;
                if (rating < 52) return 2;
                if (rating < 78) return 3;
                if (rating < 104) return 4;
                if (rating < 130) return 5;
                if (rating < 156) return 6;
                return 7;
            }
            set
            {
                // Without a matching CoachRatings entry the setter changes nothing.
                if (CoachRatings.Find(x => x.KEY_UID == UID) != null)
                {
                    // Levels 1 to 7 map to the values 1, 5, 7, 9, 11, 13 and 15; any other value
                    // leaves all five fields unchanged.
                    if (value == 1)
                    {
                        Coaching_Ability = 1;
                        Motivating = 1;
                        LeadershipRating = 1;
                        PlayerRating = 1;
                        StatusRating = 1;
                    }
                    else if (value == 2)
                    {
                        Coaching_Ability = 5;
                        Motivating = 5;
                        LeadershipRating = 5;
                        PlayerRating = 5;
                        StatusRating = 5;
                    }
                    else if(value == 3)
                    {
                        Coaching_Ability = 7;
                        Motivating = 7;
                        LeadershipRating = 7;
                        PlayerRating = 7;
                        StatusRating = 7;
                    }
                    else if (value == 4)
                    {
                        Coaching_Ability = 9;
                        Motivating = 9;
                        LeadershipRating = 9;
                        PlayerRating = 9;
                        StatusRating = 9;
                    }
                    else if (value == 5)
                    {
                        Coaching_Ability = 11;
                        Motivating = 11;
                        LeadershipRating = 11;
                        PlayerRating = 11;
                        StatusRating = 11;
                    }
                    else if (value == 6)
                    {
                        Coaching_Ability = 13;
                        Motivating = 13;
                        LeadershipRating = 13;
                        PlayerRating = 13;
                        StatusRating = 13;
                    }
                    else if (value == 7)
                    {
                        Coaching_Ability = 15;
                        Motivating = 15;
                        LeadershipRating = 15;
                        PlayerRating = 15;
                        StatusRating = 15;
                    }
                }
            }
        }
    }
}
