/*
 * Exposes a staff member's coaching attributes as properties that read and write the running
 * game's memory directly. Every property turns the inherited Offset plus a field offset from
 * AttributeOffsets into an address through AddressResolver, then reads or writes one signed byte
 * through ProcessMemory. Nothing is cached in this class, so each get shows the value in memory at
 * that moment and each set takes effect at once. All properties except WorkingWithYoungsters pass
 * through Utils' 3-bit scale conversions.
 */
#region using directives
using System;
#endregion

namespace FMRTE_Framework.GameObjects {
    /// <summary>Coaching attributes</summary>
    internal sealed class CoachingAttributes : BaseObject {
        #region constructors
        /// <summary>
        /// Only hands framework_id to BaseObject; the Offset used by every property comes from
        /// there, so an instance must be built with the right id before any property is touched.
        /// </summary>
        public CoachingAttributes (UInt32 framework_id) : base (framework_id) {}
        #endregion

        #region properties
        /// <summary>
        /// The getter resolves Offset plus the field offset to an address, reads a signed byte
        /// there and converts it with Convert3BitScaleToStandard. The setter runs the reverse
        /// order: it converts the caller's standard-scale value with ConvertStandardTo3BitScale
        /// first, then writes the result. So callers always work on the standard scale, never the
        /// stored one. The properties down to ManManagement follow this same pattern.
        /// </summary>
        public SByte Attacking {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Attacking))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Attacking)); }
        }

        public SByte Experience {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Experience))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Experience)); }
        }

        public SByte Defending {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Defending))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Defending)); }
        }

        public SByte Fitness {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Fitness))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Fitness)); }
        }

        public SByte Goalkeepers {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Goalkeepers))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Goalkeepers)); }
        }

        public SByte Mental {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Mental))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Mental)); }
        }

        public SByte Player {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Player))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Player)); }
        }

        public SByte Tactical {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Tactical))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Tactical)); }
        }

        public SByte Technical {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Technical))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Technical)); }
        }

        /// <summary>
        /// Like the properties above, a get followed by a set of the same value goes through both
        /// Utils conversions, so whether the stored byte stays unchanged depends on those two
        /// conversions matching.
        /// </summary>
        public SByte ManManagement {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.ManManagement))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.ManManagement)); }
        }

        /// <summary>
        /// Unlike the other properties in this class, this one reads and writes the raw stored byte
        /// with no scale conversion. Values given to the setter are written exactly as passed.
        /// </summary>
        public SByte WorkingWithYoungsters {
            get { return ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.WorkingWithYoungsters)); }
            set { ProcessMemory.WriteSByte (value, AddressResolver.Resolve (this.Offset + AttributeOffsets.WorkingWithYoungsters)); }
        }
        #endregion
    }
}
