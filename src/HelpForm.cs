using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace POSRest
{
    /// <summary>
    /// Help window of the listed images and links; its callers use it to load the program's
    /// embedded images ("POSRest.Resources.&lt;file&gt;").
    /// </summary>
    class HelpForm : Form
    {
        public HelpForm(string[] imageFilePath, Form owner, string[] url)
        {
        }

        public Image GetImageByName(string prefix, string imageName)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(prefix + imageName))
                return new Bitmap(Image.FromStream(stream));
        }
    }
}
