using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CaldeBex
{
    // Icons of attachment files for the preview's attachment list, one per file type.
    public class FileIcons
    {
        public readonly ImageList Images = new ImageList();

        public string AddFileIcon(string filePath)
        {
            string key = Path.GetExtension(filePath).ToLowerInvariant();
            if (!Images.Images.ContainsKey(key))
            {
                Images.Images.Add(key, Icon.ExtractAssociatedIcon(filePath));
            }
            return key;
        }
    }
}
