/*
 * Plain record for one rotating sponsor entry: a display name, the link opened when its button is
 * clicked, a duration that NextSponsor hands back, and an image file name looked up under the
 * sponsor resources. The constructor sets all four fields, and each property reads or replaces one
 * field without any checks.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace FMRTE_GUI.UserControls
{
    public class RealSponsor
    {
        private string name, url, imageName;
        private int duration;

        public RealSponsor(string n, string url, int duration, string img)
        {
            name = n;
            this.url = url;
            this.duration = duration;
            this.imageName = img;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public string ImageName
        {
            get { return imageName; }
            set { imageName = value; }
        }
    }
}
