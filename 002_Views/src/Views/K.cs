namespace Views;

/// <summary>
/// The keys of the UI texts the personality page builds its levels from.
/// </summary>
internal static class K
{
    public const string ABOVE_AVERAGE = nameof(ABOVE_AVERAGE);
    public const string BELOW_AVERAGE = nameof(BELOW_AVERAGE);
    public const string BUDGET_A_BIT = nameof(BUDGET_A_BIT);
    public const string FORMATION_ROLE_A_LOWLY = nameof(FORMATION_ROLE_A_LOWLY);
    public const string FORMATION_ROLE_A_STRONG = nameof(FORMATION_ROLE_A_STRONG);
    public const string GENERATED_CONTROVERSY_1_LEVEL = nameof(GENERATED_CONTROVERSY_1_LEVEL);
    public const string GENERATED_CONTROVERSY_1_QUALIFIER = nameof(GENERATED_CONTROVERSY_1_QUALIFIER);
    public const string GENERATED_CONTROVERSY_2_LEVEL = nameof(GENERATED_CONTROVERSY_2_LEVEL);
    public const string GENERATED_CONTROVERSY_2_QUALIFIER = nameof(GENERATED_CONTROVERSY_2_QUALIFIER);
    public const string GENERATED_CONTROVERSY_4_QUALIFIER = nameof(GENERATED_CONTROVERSY_4_QUALIFIER);
    public const string GENERATED_CONTROVERSY_5_LEVEL = nameof(GENERATED_CONTROVERSY_5_LEVEL);
    public const string GENERATED_CONTROVERSY_5_QUALIFIER = nameof(GENERATED_CONTROVERSY_5_QUALIFIER);
    public const string POTENTIAL_NORMAL = nameof(POTENTIAL_NORMAL);
    public const string SKILL_AVERAGE = nameof(SKILL_AVERAGE);
    public const string SKILL_LOWLY = nameof(SKILL_LOWLY);
    public const string VERY = nameof(VERY);
    public const string WATCH_LIST_QUERIES_QUERY_TYPE_A_BIT = nameof(WATCH_LIST_QUERIES_QUERY_TYPE_A_BIT);
}
