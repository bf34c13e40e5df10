/*
 * Wraps a memory location that holds a pointer to an agreement, reading it as an Agreement object
 * and overwriting it with another agreement's BaseAddress.
 */
using System;

#pragma warning disable 1591

namespace FMRTE_Framework.GameObjects
{
	sealed class AgreementInfo : BaseObject
	{
        public AgreementInfo(int address) : this((uint)address) { }

        public AgreementInfo(UInt32 p_baseAddress) : base(p_baseAddress) { }

        public Agreement Agreement
        {
            get { return new Agreement(Game.RAMHandler.AddressFromPtr(BaseAddress)); }
            set { Game.RAMHandler.AddressToPtr(value.BaseAddress, BaseAddress); }
        }
    }
}
