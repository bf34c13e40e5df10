namespace Norvatec.Framework.IO
{
    /// <summary>
    /// Where a game record lies in the game's memory, as the framework's objects name it
    /// (their MemoryAddress); 0 is no record.
    /// </summary>
    public readonly struct Address
    {
        public static readonly Address Undefined = new Address(0);

        public Address(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public static bool operator ==(Address left, Address right) => left.Value == right.Value;

        public static bool operator !=(Address left, Address right) => left.Value != right.Value;

        public override bool Equals(object obj) => obj is Address other && other.Value == Value;

        public override int GetHashCode() => Value;
    }
}
