/*
 * Derives a staff member's Ball Control star rating from two coaching skills and three mental
 * attributes. A rating can also be written back, which overwrites those same five fields with a
 * fixed preset. Both directions take their weights, thresholds, ratings and presets from
 * ConstantTable by key, so the numbers are not in this code. The getter and setter share only the
 * Coaching and Attributes fields. The getter recomputes from them on every read, so a read after a
 * write reflects whichever preset was stored.
 */
using System;
using FMRTE_Framework.GameObjects;
using System.Xml.Serialization;

namespace FMRTE_Framework.GameObjects
{
    partial class Staff : Person
    {
        /// <summary>
        /// The amount of stars a staff member possesses in Ball Control
        /// </summary>
        [ShowInGUI(false)]
        public byte Stars_Ball_Control
        {
            // Computed on each read; nothing is cached between calls.
            get
            {
                // The three mental attributes share one weight, so they are added first, with the
                // sum held in an int.
                int mentalSum = this.Attributes.Determination + this.Attributes.Discipline + this.Attributes.Motivating;
                // The score is Technical times one table weight, plus Mental times a second, plus
                // the mental sum times a third. For example, with weights w1, w2 and w3, Technical
                // 10, Mental 8 and a mental sum of 30, the score is 10·w1 + 8·w2 + 30·w3.
                int techniques = this.Coaching.Technical * ConstantTable.Get(46084) + this.Coaching.Mental * ConstantTable.Get(46088) +
                    mentalSum * ConstantTable.Get(46092);

                // Each test turns "score below threshold" into 1 or 0 and compares it with a table
                // flag. The first branch that matches returns its rating, so the order of these
                // branches decides the result, and a score that matches none falls through to the
                // final rating.
                if ((techniques < ConstantTable.Get(46096) ? 1 : 0) == ConstantTable.Get(46100)) return (byte)ConstantTable.Get(46104);
                else if ((techniques < ConstantTable.Get(46108) ? 1 : 0) == ConstantTable.Get(46112)) return (byte)ConstantTable.Get(46116);
                else if ((techniques < ConstantTable.Get(46120) ? 1 : 0) == ConstantTable.Get(46124)) return (byte)ConstantTable.Get(46128);
                else if ((techniques < ConstantTable.Get(46132) ? 1 : 0) == ConstantTable.Get(46136)) return (byte)ConstantTable.Get(46140);
                else if ((techniques < ConstantTable.Get(46144) ? 1 : 0) == ConstantTable.Get(46148)) return (byte)ConstantTable.Get(46152);
                else if ((techniques < ConstantTable.Get(46156) ? 1 : 0) == ConstantTable.Get(46160)) return (byte)ConstantTable.Get(46164);
                else return (byte)ConstantTable.Get(46168);
            }
            // Nothing is stored when the role check fails or when the value equals none of the
            // seven table ratings, so such a write has no effect.
            set
            {
                // The role check looks at the first entry of GameDatabase.StaffList accepted by
                // IsCurrentStaff, not at this instance directly, while the assignments below go to
                // this instance's fields.
                if (StaffRoles.Has(GameDatabase.StaffList.Find(new Predicate<Staff>(IsCurrentStaff)), StaffRole.Coach))
                {
                    // Each branch sets all five inputs of the getter together. If two table
                    // ratings were equal, only the earlier branch would ever run.
                    if (value == ConstantTable.Get(46172))
                    {
                        Coaching.Technical = (sbyte)ConstantTable.Get(46176);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46180);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46184);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46188);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46192);
                    }
                    else if (value == ConstantTable.Get(46196))
                    {
                        Coaching.Technical = (sbyte)ConstantTable.Get(46200);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46204);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46208);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46212);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46216);
                    }
                    else if (value == ConstantTable.Get(46220))
                    {
                        Coaching.Technical = (sbyte)ConstantTable.Get(46224);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46228);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46232);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46236);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46240);
                    }
                    else if (value == ConstantTable.Get(46244))
                    {
                        Coaching.Technical = (sbyte)ConstantTable.Get(46248);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46252);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46256);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46260);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46264);
                    }
                    else if (value == ConstantTable.Get(46268))
                    {
                        Coaching.Technical = (sbyte)ConstantTable.Get(46272);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46276);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46280);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46284);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46288);
                    }
                    else if (value == ConstantTable.Get(46292))
                    {
                        Coaching.Technical = (sbyte)ConstantTable.Get(46296);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46300);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46304);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46308);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46312);
                    }
                    else if (value == ConstantTable.Get(46316))
                    {
                        // Every preset writes the same five fields in the same order. Because the
                        // getter reads only these fields, changing a preset here changes the
                        // rating read back after that value is set.
                        Coaching.Technical = (sbyte)ConstantTable.Get(46320);
                        Coaching.Mental = (sbyte)ConstantTable.Get(46324);
                        Attributes.Determination = (sbyte)ConstantTable.Get(46328);
                        Attributes.Discipline = (sbyte)ConstantTable.Get(46332);
                        Attributes.Motivating = (sbyte)ConstantTable.Get(46336);
                    }
                }
            }
        }
    }
}
