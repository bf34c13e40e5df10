/*
 * Fifteen periods are numbered 1 to 15 without gaps; Sunday is 3 while Monday to Saturday run 10
 * to 15, and zero has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum MediaPeriod
    {
        Anytime = 1,
        WeekdayMorning = 2,
        Sunday = 3,
        Weekly = 4,
        Monthly = 5,
        BiMonthly = 6,
        Quarterly = 7,
        Yearly = 8,
        WeekdayEvening = 9,
        Monday = 10,
        Tuesday = 11,
        Wednesdays = 12,
        Thursday = 13,
        Friday = 14,
        Saturday = 15
    }
}
