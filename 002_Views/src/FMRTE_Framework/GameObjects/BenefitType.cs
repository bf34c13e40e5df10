/*
 * Kinds of benefit, with Unknown as a catch-all; Local is 0 and is the default, and Unknown is 6.
 */
using FMRTE_Framework.ProcessFunctions;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    public enum BenefitType
    {
        Local,
        National,
        International,
        FirstOption,
        AvoidWorkPermit,
        FinancialBenefit,

        Unknown
    } 
}
