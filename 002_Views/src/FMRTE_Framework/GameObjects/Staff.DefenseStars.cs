/*
 * Derives a one-to-seven defensive star rating for a staff member from experience, the defending
 * skill and three defense attributes. It also lets the rating be written back by setting those
 * five values to fixed presets chosen so that the getter reads the same star count again.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    internal partial class Staff : Person
    {
        [ShowInGUI(false)]
        public byte Stars_Defense
        {
            get
            {
                int sum = Attributes.Defense_R + Attributes.Defense_K + Attributes.Defense_U; //Convert to int to avoid byte overflow
                // Experience counts 600 per point and each other input 100 per point; for example,
                // Experience 50 with the other four inputs at 100 gives 30000 + 40000 = 70000.
                int raw = Skills.Experience * 600 + (Skills.Defending + sum) * 100;
                // Bands are 12000 wide up to 90000, then 10000 wide, so a raw score of 70000 falls
                // in the third band and returns 3.
                if (raw < 54000) return 1;
                else if (raw < 66000) return 2;
                else if (raw < 78000) return 3;
                else if (raw < 90000) return 4;
                else if (raw < 100000) return 5;
                else if (raw < 110000) return 6;
                else return 7;
            }
            set
            {
                // The setter only writes when the entry Find returns for Matcher is the selected
                // staff; otherwise it changes nothing, and it also changes nothing for values
                // outside 1 to 7.
                if (UserInterface.Technical_FFBStaff.Find(Matcher) == Editor.SelectedStaff)
                {
                    if (value == 1)
                    {
                        // Each preset sets the other four inputs to 100 and varies only
                        // Experience; here 10 gives 6000 + 40000 = 46000, which reads back as one
                        // star.
                        Skills.Experience = 10;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                    else if (value == 2)
                    {
                        Skills.Experience = 30;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                    else if (value == 3)
                    {
                        Skills.Experience = 50;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                    else if (value == 4)
                    {
                        Skills.Experience = 70;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                    else if (value == 5)
                    {
                        Skills.Experience = 90;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                    else if (value == 6)
                    {
                        Skills.Experience = 110;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                    else if (value == 7)
                    {
                        // Experience 120 gives 72000 + 40000 = 112000, which is above 110000, so
                        // the getter returns seven stars.
                        Skills.Experience = 120;
                        Skills.Defending = 100;
                        Attributes.Defense_R = 100;
                        Attributes.Defense_K = 100;
                        Attributes.Defense_U = 100;
                    }
                }
            }
        }
    }
}
