/*
 * Exposes a staff member's mental and judging attributes as properties over the running game's
 * memory. Each property adds a field offset from AttributeOffsets to the inherited Offset,
 * resolves that through AddressResolver and reads or writes a single signed byte with
 * ProcessMemory. Most of them convert between the stored 3-bit scale and the standard scale
 * through Utils. LevelOfDiscipline is kept raw, and Discipline is only a second name for it, so
 * both reach the same byte.
 */
#region using directives
using System;
#endregion

namespace FMRTE_Framework.GameObjects {
    /// <summary>Mental attributes</summary>
    internal sealed class StaffMentalAttributes : BaseObject {
        #region constructors
        /// <summary>
        /// Only forwards framework_id to BaseObject; every property depends on the Offset set up
        /// there.
        /// </summary>
        public StaffMentalAttributes (UInt32 framework_id) : base (framework_id) {}
        #endregion

        #region properties
        /// <summary>
        /// The getter reads the stored byte and converts it with Convert3BitScaleToStandard. The
        /// setter converts the standard-scale value with ConvertStandardTo3BitScale before writing
        /// it. The address is resolved on every access, with no caching in this class.
        /// </summary>
        public SByte Adaptability {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Adaptability))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Adaptability)); }
        }

        public SByte Determination {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Determination))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Determination)); }
        }

        /// <summary>
        /// The level of discipline under the name the star ratings use.
        /// </summary>
        public SByte Discipline {
            // Forwards to LevelOfDiscipline, so it reads and writes the raw byte without the 3-bit
            // conversion the neighbouring properties apply. Any change to how LevelOfDiscipline is
            // stored also changes this property.
            get { return LevelOfDiscipline; }
            set { LevelOfDiscipline = value; }
        }

        /// <summary>
        /// Defense_R, Defense_K and Defense_U each have their own offset and follow the same
        /// pattern of converting on get and on set.
        /// </summary>
        public SByte Defense_R {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Defense_R))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Defense_R)); }
        }

        public SByte Defense_K {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Defense_K))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Defense_K)); }
        }

        public SByte Defense_U {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Defense_U))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Defense_U)); }
        }

        public SByte JudgingPlayerAbility {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.JudgingPlayerAbility))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.JudgingPlayerAbility)); }
        }

        public SByte JudgingPlayerPotential {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.JudgingPlayerPotential))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.JudgingPlayerPotential)); }
        }

        /// <summary>
        /// The only property in this class that skips the scale conversion. Values pass to and from
        /// memory unchanged, and Discipline depends on this.
        /// </summary>
        public SByte LevelOfDiscipline {
            get { return ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.LevelOfDiscipline)); }
            set { ProcessMemory.WriteSByte (value, AddressResolver.Resolve (this.Offset + AttributeOffsets.LevelOfDiscipline)); }
        }

        public SByte Motivating {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Motivating))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Motivating)); }
        }

        public SByte Physiotherapy {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.Physiotherapy))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.Physiotherapy)); }
        }

        /// <summary>
        /// This is the last property and uses the same pattern as Adaptability: it converts on get
        /// and on set, and resolves the address again on each call.
        /// </summary>
        public SByte TacticalKnowledge {
            get { return Utils.Convert3BitScaleToStandard (ProcessMemory.ReadSByte (AddressResolver.Resolve (this.Offset + AttributeOffsets.TacticalKnowledge))); }
            set { ProcessMemory.WriteSByte (Utils.ConvertStandardTo3BitScale (value), AddressResolver.Resolve (this.Offset + AttributeOffsets.TacticalKnowledge)); }
        }
        #endregion
    }
}
