using System;
using FMRTE_Framework.GameObjects;

namespace GarsaNia.Managers
{
    /// <summary>
    /// Which posts of a person a staff swap moves: the club job, the national-team job, both or none.
    /// </summary>
    public enum SwapMode
    {
        None,
        Club,
        NationalTeam,
        Both
    }

    public enum ExceptionKind
    {
        SETTINGS_NOT_LOADED,
        PARSE_ERROR,
        STATE
    }

    /// <summary>
    /// A swap that can't be done, with the kind of problem and a code shown to the user.
    /// </summary>
    public class SwapException : Exception
    {
        public ExceptionKind ExceptionType { get; private set; }
        public int Code { get; private set; }

        public SwapException(ExceptionKind kind, int code)
            : base(kind.ToString())
        {
            ExceptionType = kind;
            Code = code;
        }
    }

    /// <summary>
    /// Two staff members and the posts each gives up; Swap moves the contracts between them in
    /// game memory.
    /// </summary>
    internal class StaffRules
    {
        public Staff StaffA { get; set; }
        public Staff StaffB { get; set; }
        public SwapMode SwapTypeLeft { get; set; }
        public SwapMode SwapTypeRight { get; set; }

        /// <summary>
        /// Club against club or national team against national team exchanges those contracts; a
        /// club post against a national-team post hands each person the other's post; Both
        /// against Both exchanges everything; None against Both lets the first take over all the
        /// posts of the second, who is left without them; None against None moves nothing. Any other
        /// pairing is refused.
        /// </summary>
        public bool Swap(Staff a, Staff b, SwapMode left, SwapMode right)
        {
            uint clubA = a.OtherContractsAddress, clubB = b.OtherContractsAddress;
            uint nationA = a.NationalTeamContractAddress, nationB = b.NationalTeamContractAddress;

            if (left == SwapMode.Both && right == SwapMode.Both)
            {
                a.SwapContracts(b);
            }
            else if (left == SwapMode.Club && right == SwapMode.Club)
            {
                a.OtherContractsAddress = clubB;
                b.OtherContractsAddress = clubA;
            }
            else if (left == SwapMode.NationalTeam && right == SwapMode.NationalTeam)
            {
                a.NationalTeamContractAddress = nationB;
                b.NationalTeamContractAddress = nationA;
            }
            else if (left == SwapMode.Club && right == SwapMode.NationalTeam)
            {
                b.NationalTeamContractAddress = 0;
                a.NationalTeamContractAddress = nationB;
                a.OtherContractsAddress = 0;
                b.OtherContractsAddress = clubA;
            }
            else if (left == SwapMode.NationalTeam && right == SwapMode.Club)
            {
                return Swap(b, a, right, left);
            }
            else if (left == SwapMode.None && right == SwapMode.Both)
            {
                b.NationalTeamContractAddress = 0;
                a.NationalTeamContractAddress = nationB;
                a.OtherContractsAddress = clubB;
                b.OtherContractsAddress = 0;
            }
            else if (left == SwapMode.Both && right == SwapMode.None)
            {
                return Swap(b, a, right, left);
            }
            else if (left == SwapMode.None && right == SwapMode.None)
            {
                return false;
            }
            else
            {
                throw new SwapException(ExceptionKind.STATE, (int)left * 10 + (int)right);
            }
            return true;
        }
    }
}
