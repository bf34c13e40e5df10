using System;

namespace FMRTE_Framework.DataManagment.MemoryDumper
{
    /// <summary>
    /// The ByteDump object represents a byte and its offset
    /// </summary>
    public class ByteDump
    {
        // Value of the byte
        private byte _value;

        // Offset of the byte
        private int _offset;

        #region Methods

        #region Constructor

        /// <summary>
		/// Creates a new ByteDump object
		/// </summary>
		public ByteDump()
		{}
		#endregion
		
		#endregion
			
		#region Properties
		#region getters and setters
		/// <summary>
		/// The value of the byte
		/// </summary>
		public byte Value
        {
			// Value and Offset take any value. Offset is not checked and may be negative.
			get {return this._value;}
			set {this._value = value;}
		}

        /// <summary>
        /// The offset of the byte
        /// </summary>
		public int Offset
        {
			get {return this._offset;}
			set {this._offset = value;}
		}
		#endregion
		#endregion

        /// <summary>
        /// The format of the byte's value & offset to String
        /// </summary>
        /// <returns>String containing the info</returns>
        public override string ToString()
        {
            // Both numbers are printed in decimal. For example, Value 255 and Offset 16 give
            // "Value : 255, Offset : 16".
            return String.Format("Value : {0}, Offset : {1}", this.Value, this.Offset);
        }

    }
}
