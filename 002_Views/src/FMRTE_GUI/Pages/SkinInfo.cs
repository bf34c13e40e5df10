namespace FMRTE_GUI.Pages
{
    #region Skins
    [System.Serializable]
    [System.Xml.Serialization.XmlRootAttribute("SkinInfo")]
    public class SkinInfo
    {
        private string author;
        private string version;
        private string contact;
        private string path;
        private string name;
        private string requiredFMRTEVersion;

        public SkinInfo()
        {

        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Author
        {
            get
            {
                return author;
            }

            set
            {
                author = value;
            }
        }

        public string Version
        {
            get
            {
                return version;
            }

            set
            {
                version = value;
            }
        }
        public string RequiredFMRTEVersion
        {
            get
            {
                return requiredFMRTEVersion;
            }

            set
            {
                requiredFMRTEVersion = value;
            }
        }

        public string Contact
        {
            get
            {
                return contact;
            }

            set
            {
                contact = value;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }

            set
            {
                path = value;
            }
        }

        /// <summary>
        /// cmbSkin has no DisplayMemberPath, so the combo shows this value.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
    #endregion
}
