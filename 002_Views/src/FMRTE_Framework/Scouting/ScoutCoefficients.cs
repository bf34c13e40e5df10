namespace FMRTE_Framework.Scouting
{
    /// <summary>
    /// The coefficients of the rating formulas in Scout. No file in the tree gives their values, so
    /// they are declared without them (README, "Tables without values").
    /// </summary>
    internal static class ScoutCoefficients
    {
        public static double pos_modifier;
        public static double neg_modifier;
        public static int gk_coef;
        public static int attribute_factor;
        public static double modifier_factor;
        public static int ratio_scale;
        public static double rating_min;
        public static double rating_max;
        public static int default_weight;
        public static double attribute_min;
        public static double rating_scale;
        public static double age_factor;
        public static double grade_base;
    }
}
