// Stand-in for Manina.Windows.Forms.ImageListView, which no package here serves: a small working
// control with only the members FormImageLibrary uses. It shows the files it is given as
// thumbnails that the user can select and double-click.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Manina.Windows.Forms
{
    public class ImageListView : Control
    {
        private readonly ListView listView = new ListView();
        private readonly ImageList thumbnails = new ImageList();

        public ImageListView()
        {
            thumbnails.ImageSize = new Size(96, 96);
            thumbnails.ColorDepth = ColorDepth.Depth32Bit;
            listView.LargeImageList = thumbnails;
            listView.View = View.LargeIcon;
            listView.MultiSelect = false;
            listView.Dock = DockStyle.Fill;
            listView.MouseDoubleClick += (sender, e) => OnMouseDoubleClick(e);
            Controls.Add(listView);
            Items = new ImageListViewItemCollection(this);
            SelectedItems = new ImageListViewSelectedItemCollection(listView);
        }

        public Image DefaultImage { get; set; }
        public Image ErrorImage { get; set; }
        /// <summary>
        /// This stub only stores HeaderFont and draws nothing with it, while ImageListView uses it
        /// for its column headers.
        /// </summary>
        public Font HeaderFont { get; set; }
        public ImageListViewItemCollection Items { get; private set; }
        public ImageListViewSelectedItemCollection SelectedItems { get; private set; }

        internal void Add(string fileName)
        {
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            Image thumbnail;
            try
            {
                // This stub makes each thumbnail at once on the calling thread as the file is
                // added, while ImageListView makes thumbnails on a background thread and shows
                // them when ready.
                using (Image image = Image.FromFile(fileName))
                    thumbnail = image.GetThumbnailImage(thumbnails.ImageSize.Width, thumbnails.ImageSize.Height, null, System.IntPtr.Zero);
            }
            catch (System.Exception)
            {
                thumbnail = ErrorImage ?? DefaultImage ?? new Bitmap(thumbnails.ImageSize.Width, thumbnails.ImageSize.Height);
            }
            thumbnails.Images.Add(fileName, thumbnail);
            ListViewItem item = new ListViewItem(Path.GetFileName(fileName), fileName);
            item.Tag = new ImageListViewItem(fileName);
            listView.Items.Add(item);
        }
    }

    public class ImageListViewItem
    {
        public ImageListViewItem(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public Image GetImage()
        {
            using (Image image = Image.FromFile(FileName))
                return new Bitmap(image);
        }
    }

    public class ImageListViewItemCollection
    {
        private readonly ImageListView owner;

        internal ImageListViewItemCollection(ImageListView owner)
        {
            this.owner = owner;
        }

        public void AddRange(string[] fileNames)
        {
            foreach (string fileName in fileNames)
                owner.Add(fileName);
        }
    }

    public class ImageListViewSelectedItemCollection
    {
        private readonly ListView listView;

        internal ImageListViewSelectedItemCollection(ListView listView)
        {
            this.listView = listView;
        }

        public int Count { get { return listView.SelectedItems.Count; } }

        public ImageListViewItem this[int index] { get { return (ImageListViewItem)listView.SelectedItems[index].Tag; } }
    }
}
