/*
 * Reason is a raw byte, like the byte-based reason enums.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    interface IRelationReason
    {
        byte Reason { get; set; }

        Type GetReasonPickerType(bool reverse);
    }
}
