/*
 * Narrows the editor's player and staff lists by running one range test per attribute, each
 * bounded by a pair of numeric input controls on this window. FilterPlayers and FilterStaff each
 * build one filter-state object. For every control pair they copy the pair's values into its
 * Minimum and Maximum, then keep only the list entries that the matching MatchesNN predicate
 * accepts. Passes run in a fixed order, each on the survivors of the one before, so an entry must
 * satisfy every narrowed range; a pair left at exactly 0 to 20 is skipped. Both methods replace
 * the caller's list through a ref parameter, and the remaining helpers test an sbyte, or a
 * rating's actual or potential value, against inclusive bounds.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;

namespace Dialogs
{
    internal sealed partial class SquadEditorWindow : Window, IComponentConnector
    {
        /// <summary>
        /// Runs up to 62 range passes over the players, reading each pair of bounds from two
        /// numeric inputs and handing them to the shared PlayerFilterState before calling one of
        /// its Matches01 to Matches62 predicates. The result is written back through the ref
        /// parameter, so the caller's variable ends up pointing at the narrowed list. The list
        /// object the caller passed in is never changed, since each pass builds a new list. With
        /// every pair at 0 and 20 no pass runs, and the caller keeps the very same list object.
        /// </summary>
        private void FilterPlayers(ref List<Player> players)
        {
            // One state object serves every pass. The predicates are instance methods of it, so
            // each pass sees whatever Minimum and Maximum hold at the moment its FindAll runs, and
            // those are overwritten just before each pass.
            PlayerFilterState filter = new PlayerFilterState();
            // Owner is assigned once, before any pass, and never changed afterwards, so every
            // predicate below runs on an object whose Owner is this window.
            filter.Owner = this;
            filter.Minimum = NumericInput045.Value;
            filter.Maximum = NumericInput046.Value;
            // A pair counts as untouched only at exactly 0 and 20; any other pair, even 0 to 19 or
            // 1 to 20, runs the pass. For example, Minimum 0 and Maximum 20 leave unfiltered true
            // and the list is kept as is, while Minimum 5 and Maximum 20 make it false and the
            // pass drops every player the predicate rejects.
            bool unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // List.FindAll calls the predicate on every element right away and returns a new
                // list of the accepted elements in their original order, leaving the old list as
                // it was. Because evaluation finishes here, changing Minimum and Maximum for the
                // next pass cannot alter which players this pass kept.
                players = players.FindAll(new Predicate<Player>(filter.Matches01));
            }
            // The bounds are replaced only after the previous FindAll has returned. Moving these
            // assignments above that call would make the earlier pass test against this pair's
            // values instead of its own.
            filter.Minimum = NumericInput023.Value;
            filter.Maximum = NumericInput024.Value;
            // The unfiltered flag is recomputed from scratch for every pair, so a skip decided for
            // one pair never carries over into the next.
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // This pass sees only the players left by the first, so the ranges combine as a
                // logical AND: a player kept at the end has passed every narrowed range. Example:
                // of 300 players, 120 fit the first range; this pass tests only those 120, and if
                // 45 of them fit, 45 go on.
                players = players.FindAll(new Predicate<Player>(filter.Matches02));
            }
            filter.Minimum = NumericInput025.Value;
            filter.Maximum = NumericInput026.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches03));
            }
            filter.Minimum = NumericInput027.Value;
            filter.Maximum = NumericInput028.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches04));
            }
            filter.Minimum = NumericInput039.Value;
            filter.Maximum = NumericInput040.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // The control pairs are not read in numeric order: 039 and 040 come after 027 and
                // 028. Which input pair narrows which MatchesNN is therefore fixed only by this
                // sequence, and renaming or reordering controls has to keep each pair beside its
                // predicate.
                players = players.FindAll(new Predicate<Player>(filter.Matches05));
            }
            filter.Minimum = NumericInput047.Value;
            filter.Maximum = NumericInput048.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // A Minimum above its Maximum is not the full span, so the pass still runs; which
                // players survive then depends entirely on what Matches06 does with those bounds.
                players = players.FindAll(new Predicate<Player>(filter.Matches06));
            }
            filter.Minimum = NumericInput029.Value;
            filter.Maximum = NumericInput030.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches07));
            }
            filter.Minimum = NumericInput031.Value;
            filter.Maximum = NumericInput032.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches08));
            }
            filter.Minimum = NumericInput049.Value;
            filter.Maximum = NumericInput050.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches09));
            }
            filter.Minimum = NumericInput033.Value;
            filter.Maximum = NumericInput034.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // An empty list stays empty. FindAll on an empty list returns a new empty list, so
                // later narrowed passes run but keep nothing, and the caller receives that new
                // empty list rather than the original object.
                players = players.FindAll(new Predicate<Player>(filter.Matches10));
            }
            filter.Minimum = NumericInput035.Value;
            filter.Maximum = NumericInput036.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches11));
            }
            filter.Minimum = NumericInput043.Value;
            filter.Maximum = NumericInput044.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // The 043/044 pair drives Matches12 and is read after 035/036; the pairs numbered
                // between them, 037 to 042, feed Matches13 and Matches14 further down.
                players = players.FindAll(new Predicate<Player>(filter.Matches12));
            }
            filter.Minimum = NumericInput037.Value;
            filter.Maximum = NumericInput038.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches13));
            }
            filter.Minimum = NumericInput041.Value;
            filter.Maximum = NumericInput042.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches14));
            }
            filter.Minimum = NumericInput051.Value;
            filter.Maximum = NumericInput052.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // If the caller passes a null list, the first narrowed pass throws a
                // NullReferenceException at its FindAll call. With every pair left at 0 and 20,
                // the null comes back unchanged.
                players = players.FindAll(new Predicate<Player>(filter.Matches15));
            }
            filter.Minimum = NumericInput053.Value;
            filter.Maximum = NumericInput054.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches16));
            }
            filter.Minimum = NumericInput055.Value;
            filter.Maximum = NumericInput056.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches17));
            }
            filter.Minimum = NumericInput057.Value;
            filter.Maximum = NumericInput058.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches18));
            }
            filter.Minimum = NumericInput059.Value;
            filter.Maximum = NumericInput060.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches19));
            }
            filter.Minimum = NumericInput061.Value;
            filter.Maximum = NumericInput062.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Both Value properties are read for every pair even when the pass is then
                // skipped; a full-span pair saves only the FindAll call and the predicate calls.
                players = players.FindAll(new Predicate<Player>(filter.Matches20));
            }
            filter.Minimum = NumericInput063.Value;
            filter.Maximum = NumericInput064.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches21));
            }
            filter.Minimum = NumericInput065.Value;
            filter.Maximum = NumericInput066.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches22));
            }
            filter.Minimum = NumericInput067.Value;
            filter.Maximum = NumericInput068.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches23));
            }
            filter.Minimum = NumericInput069.Value;
            filter.Maximum = NumericInput070.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Each narrowed pass scans the whole current list once, so the work grows with the
                // list size times the number of narrowed pairs. A pass late in the run is cheaper
                // when earlier passes have already removed most entries.
                players = players.FindAll(new Predicate<Player>(filter.Matches24));
            }
            filter.Minimum = NumericInput071.Value;
            filter.Maximum = NumericInput072.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches25));
            }
            filter.Minimum = NumericInput073.Value;
            filter.Maximum = NumericInput074.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches26));
            }
            filter.Minimum = NumericInput075.Value;
            filter.Maximum = NumericInput076.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches27));
            }
            filter.Minimum = NumericInput077.Value;
            filter.Maximum = NumericInput078.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches28));
            }
            filter.Minimum = NumericInput079.Value;
            filter.Maximum = NumericInput080.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches29));
            }
            filter.Minimum = NumericInput081.Value;
            filter.Maximum = NumericInput082.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches30));
            }
            filter.Minimum = NumericInput083.Value;
            filter.Maximum = NumericInput084.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches31));
            }
            filter.Minimum = NumericInput085.Value;
            filter.Maximum = NumericInput086.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches32));
            }
            filter.Minimum = NumericInput087.Value;
            filter.Maximum = NumericInput088.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches33));
            }
            filter.Minimum = NumericInput089.Value;
            filter.Maximum = NumericInput090.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches34));
            }
            filter.Minimum = NumericInput091.Value;
            filter.Maximum = NumericInput092.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches35));
            }
            filter.Minimum = NumericInput093.Value;
            filter.Maximum = NumericInput094.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches36));
            }
            filter.Minimum = NumericInput095.Value;
            filter.Maximum = NumericInput096.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches37));
            }
            filter.Minimum = NumericInput097.Value;
            filter.Maximum = NumericInput098.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches38));
            }
            filter.Minimum = NumericInput099.Value;
            filter.Maximum = NumericInput100.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches39));
            }
            filter.Minimum = NumericInput101.Value;
            filter.Maximum = NumericInput102.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches40));
            }
            filter.Minimum = NumericInput103.Value;
            filter.Maximum = NumericInput104.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches41));
            }
            // Pair 115 and 116 is read between 103/104 and 105/106 and feeds Matches42; the
            // position of a pair in this run, not its number, decides which predicate it drives.
            filter.Minimum = NumericInput115.Value;
            filter.Maximum = NumericInput116.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches42));
            }
            filter.Minimum = NumericInput105.Value;
            filter.Maximum = NumericInput106.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches43));
            }
            filter.Minimum = NumericInput107.Value;
            filter.Maximum = NumericInput108.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches44));
            }
            filter.Minimum = NumericInput109.Value;
            filter.Maximum = NumericInput110.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches45));
            }
            filter.Minimum = NumericInput111.Value;
            filter.Maximum = NumericInput112.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches46));
            }
            filter.Minimum = NumericInput113.Value;
            filter.Maximum = NumericInput114.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches47));
            }
            filter.Minimum = NumericInput117.Value;
            filter.Maximum = NumericInput118.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches48));
            }
            filter.Minimum = NumericInput119.Value;
            filter.Maximum = NumericInput120.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches49));
            }
            filter.Minimum = NumericInput121.Value;
            filter.Maximum = NumericInput122.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches50));
            }
            filter.Minimum = NumericInput123.Value;
            filter.Maximum = NumericInput124.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches51));
            }
            filter.Minimum = NumericInput143.Value;
            filter.Maximum = NumericInput144.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Pair 143/144 feeds Matches52 ahead of 125/126, another place where a pair's
                // number does not follow its position in the run.
                players = players.FindAll(new Predicate<Player>(filter.Matches52));
            }
            filter.Minimum = NumericInput145.Value;
            filter.Maximum = NumericInput146.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches53));
            }
            filter.Minimum = NumericInput125.Value;
            filter.Maximum = NumericInput126.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches54));
            }
            filter.Minimum = NumericInput127.Value;
            filter.Maximum = NumericInput128.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches55));
            }
            filter.Minimum = NumericInput129.Value;
            filter.Maximum = NumericInput130.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Example of a late pass: if the earlier passes left 3 players and this pair is
                // narrowed, Matches56 is called three times, not once for each player in the
                // original list.
                players = players.FindAll(new Predicate<Player>(filter.Matches56));
            }
            filter.Minimum = NumericInput131.Value;
            filter.Maximum = NumericInput132.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches57));
            }
            filter.Minimum = NumericInput135.Value;
            filter.Maximum = NumericInput136.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches58));
            }
            filter.Minimum = NumericInput137.Value;
            filter.Maximum = NumericInput138.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches59));
            }
            filter.Minimum = NumericInput139.Value;
            filter.Maximum = NumericInput140.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                players = players.FindAll(new Predicate<Player>(filter.Matches60));
            }
            filter.Minimum = NumericInput133.Value;
            filter.Maximum = NumericInput134.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Pair 133/134 is read after 139/140 and drives Matches61.
                players = players.FindAll(new Predicate<Player>(filter.Matches61));
            }
            filter.Minimum = NumericInput141.Value;
            filter.Maximum = NumericInput142.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // This is the last player pass; the list it leaves is what the caller's variable
                // refers to after the method returns. Duplicate entries in the input are kept or
                // dropped each on their own, because FindAll tests every element separately.
                players = players.FindAll(new Predicate<Player>(filter.Matches62));
            }
        }

        /// <summary>
        /// Applies the same pass-by-pass narrowing to staff, with up to 54 ranges tested by a
        /// StaffFilterState's Matches01 to Matches54. Like FilterPlayers, it replaces the caller's
        /// list reference only when at least one pair is narrowed, and it never changes the
        /// passed-in list in place.
        /// </summary>
        private void FilterStaff(ref List<Staff> staff)
        {
            // Staff passes use their own state object, so bounds left in the player filter never
            // reach these predicates. Minimum and Maximum are again rewritten before every pass,
            // and Owner is set once for the whole run.
            StaffFilterState filter = new StaffFilterState();
            filter.Owner = this;
            filter.Minimum = NumericInput269.Value;
            filter.Maximum = NumericInput270.Value;
            // The full-span rule is the same as for players: only exactly 0 and 20 skips the pass.
            // Example: a pair at 0 and 20 keeps all 80 staff, while setting the maximum to 15 runs
            // Matches01 over all 80.
            bool unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // FindAll builds a fresh list of the accepted staff before the next pair is read,
                // so later changes to the bounds leave this result alone.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches01));
            }
            filter.Minimum = NumericInput271.Value;
            filter.Maximum = NumericInput272.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // This pass runs only on the staff the first pass kept, so a staff member survives
                // only if every narrowed range holds for them.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches02));
            }
            filter.Minimum = NumericInput273.Value;
            filter.Maximum = NumericInput274.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches03));
            }
            filter.Minimum = NumericInput275.Value;
            filter.Maximum = NumericInput276.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches04));
            }
            filter.Minimum = NumericInput277.Value;
            filter.Maximum = NumericInput278.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches05));
            }
            filter.Minimum = NumericInput279.Value;
            filter.Maximum = NumericInput280.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches06));
            }
            filter.Minimum = NumericInput281.Value;
            filter.Maximum = NumericInput282.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches07));
            }
            filter.Minimum = NumericInput283.Value;
            filter.Maximum = NumericInput284.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches08));
            }
            filter.Minimum = NumericInput285.Value;
            filter.Maximum = NumericInput286.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches09));
            }
            filter.Minimum = NumericInput287.Value;
            filter.Maximum = NumericInput288.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches10));
            }
            filter.Minimum = NumericInput289.Value;
            filter.Maximum = NumericInput290.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches11));
            }
            // After 289/290 the run jumps back to 217/218 for Matches12, and later blocks jump
            // again to 203, 183 and 199. The mapping from input pair to predicate exists only in
            // this order.
            filter.Minimum = NumericInput217.Value;
            filter.Maximum = NumericInput218.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches12));
            }
            filter.Minimum = NumericInput219.Value;
            filter.Maximum = NumericInput220.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches13));
            }
            filter.Minimum = NumericInput221.Value;
            filter.Maximum = NumericInput222.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches14));
            }
            filter.Minimum = NumericInput223.Value;
            filter.Maximum = NumericInput224.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches15));
            }
            filter.Minimum = NumericInput225.Value;
            filter.Maximum = NumericInput226.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches16));
            }
            filter.Minimum = NumericInput227.Value;
            filter.Maximum = NumericInput228.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches17));
            }
            filter.Minimum = NumericInput229.Value;
            filter.Maximum = NumericInput230.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches18));
            }
            filter.Minimum = NumericInput231.Value;
            filter.Maximum = NumericInput232.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches19));
            }
            filter.Minimum = NumericInput233.Value;
            filter.Maximum = NumericInput234.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Even at this depth, an empty staff list stays empty through every later pass. A
                // null list throws at the first narrowed FindAll, but passes through untouched if
                // no pair is narrowed.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches20));
            }
            filter.Minimum = NumericInput235.Value;
            filter.Maximum = NumericInput236.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches21));
            }
            filter.Minimum = NumericInput237.Value;
            filter.Maximum = NumericInput238.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches22));
            }
            filter.Minimum = NumericInput239.Value;
            filter.Maximum = NumericInput240.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches23));
            }
            filter.Minimum = NumericInput241.Value;
            filter.Maximum = NumericInput242.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches24));
            }
            filter.Minimum = NumericInput243.Value;
            filter.Maximum = NumericInput244.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches25));
            }
            filter.Minimum = NumericInput245.Value;
            filter.Maximum = NumericInput246.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches26));
            }
            filter.Minimum = NumericInput247.Value;
            filter.Maximum = NumericInput248.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches27));
            }
            filter.Minimum = NumericInput249.Value;
            filter.Maximum = NumericInput250.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches28));
            }
            filter.Minimum = NumericInput251.Value;
            filter.Maximum = NumericInput252.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches29));
            }
            filter.Minimum = NumericInput203.Value;
            filter.Maximum = NumericInput204.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Pair 203/204 begins a new run of pairs here, feeding Matches30 through
                // Matches36.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches30));
            }
            filter.Minimum = NumericInput205.Value;
            filter.Maximum = NumericInput206.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches31));
            }
            filter.Minimum = NumericInput207.Value;
            filter.Maximum = NumericInput208.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches32));
            }
            filter.Minimum = NumericInput209.Value;
            filter.Maximum = NumericInput210.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches33));
            }
            filter.Minimum = NumericInput211.Value;
            filter.Maximum = NumericInput212.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches34));
            }
            filter.Minimum = NumericInput213.Value;
            filter.Maximum = NumericInput214.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches35));
            }
            filter.Minimum = NumericInput215.Value;
            filter.Maximum = NumericInput216.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Example: with 80 staff and only Matches05 and Matches36 narrowed, the first of
                // those tests all 80 and keeps, say, 30, and Matches36 then sees only those 30;
                // every other pass is skipped.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches36));
            }
            filter.Minimum = NumericInput183.Value;
            filter.Maximum = NumericInput184.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches37));
            }
            filter.Minimum = NumericInput185.Value;
            filter.Maximum = NumericInput186.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches38));
            }
            filter.Minimum = NumericInput187.Value;
            filter.Maximum = NumericInput188.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches39));
            }
            filter.Minimum = NumericInput189.Value;
            filter.Maximum = NumericInput190.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches40));
            }
            filter.Minimum = NumericInput199.Value;
            filter.Maximum = NumericInput200.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // Pair 199/200 is read out of sequence, between 189/190 and 191/192, and feeds
                // Matches41.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches41));
            }
            filter.Minimum = NumericInput191.Value;
            filter.Maximum = NumericInput192.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches42));
            }
            filter.Minimum = NumericInput193.Value;
            filter.Maximum = NumericInput194.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches43));
            }
            filter.Minimum = NumericInput195.Value;
            filter.Maximum = NumericInput196.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches44));
            }
            filter.Minimum = NumericInput197.Value;
            filter.Maximum = NumericInput198.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches45));
            }
            filter.Minimum = NumericInput201.Value;
            filter.Maximum = NumericInput202.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches46));
            }
            filter.Minimum = NumericInput101.Value;
            filter.Maximum = NumericInput102.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches47));
            }
            filter.Minimum = NumericInput103.Value;
            filter.Maximum = NumericInput104.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches48));
            }
            filter.Minimum = NumericInput115.Value;
            filter.Maximum = NumericInput116.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches49));
            }
            filter.Minimum = NumericInput105.Value;
            filter.Maximum = NumericInput106.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches50));
            }
            filter.Minimum = NumericInput107.Value;
            filter.Maximum = NumericInput108.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches51));
            }
            filter.Minimum = NumericInput109.Value;
            filter.Maximum = NumericInput110.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches52));
            }
            filter.Minimum = NumericInput111.Value;
            filter.Maximum = NumericInput112.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches53));
            }
            filter.Minimum = NumericInput113.Value;
            filter.Maximum = NumericInput114.Value;
            unfiltered = filter.Minimum == 0 && filter.Maximum == 20;
            if (!unfiltered)
            {
                // This is the last staff pass; its output is the list the caller's variable holds
                // on return.
                staff = staff.FindAll(new Predicate<Staff>(filter.Matches54));
            }
        }

        /// <summary>
        /// Tests whether an sbyte lies within inclusive bounds. The value is widened to int for
        /// both comparisons, so any int minimum or maximum can be given and the comparison itself
        /// cannot overflow.
        /// </summary>
        private bool IsWithinRange(sbyte value, int minimum, int maximum)
        {
            bool result;
            // Both ends count as inside: value 0 with bounds 0 and 20 gives true, and so does 20,
            // while 21 or -1 give false. If minimum is above maximum no value can pass; for
            // example, bounds 10 and 3 reject everything.
            bool flag = value >= minimum && value <= maximum;
            if (flag)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            // The result always equals the flag; the two branches add no other case.
            return result;
        }

        /// <summary>
        /// Checks one positional rating against inclusive bounds. It reads ActualRating when
        /// useActualRating is true and PotentialRating otherwise, and only the chosen value is
        /// compared, so the other may lie anywhere.
        /// </summary>
        private bool MatchesPositionalRating(PlayerPositionalRating rating, int minimum, int maximum, bool useActualRating)
        {
            bool result;
            bool flag;
            // The flag picks which of the two ratings is compared; no path checks both.
            if (useActualRating)
            {
                // Example: ActualRating 14 with bounds 10 and 15 passes, so the method returns
                // true at once. ActualRating 16 fails the maximum test, and control drops to the
                // final false.
                flag = rating.ActualRating <= maximum && rating.ActualRating >= minimum;
                if (flag)
                {
                    result = true;
                    return result;
                }
            }
            else
            {
                // Example: PotentialRating 18 with bounds 16 and 20 returns true, even when the
                // actual rating lies far below 16.
                flag = rating.PotentialRating <= maximum && rating.PotentialRating >= minimum;
                if (flag)
                {
                    result = true;
                    return result;
                }
            }
            // This is reached only when the chosen rating fell outside the bounds, because both
            // branches return true directly on a match.
            result = false;
            return result;
        }

        /// <summary>
        /// Runs the same test as MatchesPositionalRating, but on a PlayerRating: inclusive bounds,
        /// checked against the actual rating or the potential one as the flag selects.
        /// </summary>
        private bool MatchesRating(PlayerRating rating, int minimum, int maximum, bool useActualRating)
        {
            bool result;
            bool flag;
            if (useActualRating)
            {
                // Example: an actual rating of 12 passes with bounds 12 and 12, since both ends
                // are inclusive; the same rating with bounds 13 and 20 falls through to false.
                flag = rating.ActualRating <= maximum && rating.ActualRating >= minimum;
                if (flag)
                {
                    result = true;
                    return result;
                }
            }
            else
            {
                // With useActualRating false only PotentialRating counts, so a potential of 19
                // passes bounds 0 and 20 whatever the actual rating is.
                flag = rating.PotentialRating <= maximum && rating.PotentialRating >= minimum;
                if (flag)
                {
                    result = true;
                    return result;
                }
            }
            // Any chosen rating outside the range, below the minimum or above the maximum, ends
            // here.
            result = false;
            return result;
        }

        private void ApplyPositionFilter(ref sbyte position, ref List<Player> players)
        {
        }
    }
}
