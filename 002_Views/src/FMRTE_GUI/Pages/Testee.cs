namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Plain holder of three strings with no behaviour.
    /// </summary>
    public class Testee
    {
        public string Name1 { get; set; }

        public string Name2 { get; set; }

        public string Name3 { get; set; }

        public Testee(int nameId)
        {
            Name1 = EncryptedStrings.Get(nameId);
        }
    }
}
