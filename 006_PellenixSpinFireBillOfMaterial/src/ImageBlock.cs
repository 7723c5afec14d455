using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Pellenix.SpinFire.BillOfMaterial
{
    /// <summary>
    /// A report block that draws a single image from disk, scaled to fit its area.
    /// </summary>
    internal class ImageBlock : ReportBlock
    {
        #region protected Fields

        /// <summary>
        /// Full relative path to image on disk.
        /// </summary>
        protected string _imageRelativePath;

        #endregion

        #region public Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="name"></param>
        public ImageBlock(string name) : base(name)
        {
            // No padding by default, so the image can fill the whole block area.
            this._padding = new Padding(0, 0, 0, 0);
        }

        #endregion

        #region internal Properties

        /// <summary>
        /// Sets the relative path to the image on disk.
        /// </summary>
        internal string ImagePath
        {
            set { _imageRelativePath = value; }
        }

        #endregion

        #region internal functions

        /// <summary>
        /// Print the image as a report block.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageArea"></param>
        internal override void Print(Graphics g, int currentPage, Rectangle pageArea)
        {
            // Only a leading ".\" is meaningful: it is replaced with the module folder.
            Rectangle blockArea = CalculateBlockArea(pageArea);

            // get an absolute path to the image...
            string path = _imageRelativePath.StartsWith(@".\") ? StartupPath.ModulePath + '\\' + _imageRelativePath.Substring(2) : _imageRelativePath;

            Image img = null;
            // A missing file leaves the block empty without raising an error.
            if (File.Exists(path))
                img = new Bitmap(path);
            if (img != null)
            {
                // determine our scale based on our available image area.
                RectangleF drawRec = new RectangleF((float)(blockArea.Left + _padding.Left), (float)(blockArea.Top + _padding.Top),
                    (float)(blockArea.Width - _padding.Left - _padding.Right), (float)(blockArea.Height - _padding.Top - _padding.Bottom));

                using (img)
                {
                    float xScale = drawRec.Width / img.Width;
                    float yScale = drawRec.Height / img.Height;
                    // The smaller scale keeps the aspect ratio; a 200x100 image in a 100x100 area
                    // scales by 0.5 to 100x50, drawn at the top left.
                    float minScale = Math.Min(xScale, yScale);

                    drawRec.Height = img.Height * minScale;
                    drawRec.Width = img.Width * minScale;

                    g.DrawImage(img, drawRec);
                }
            }
        }

        /// <summary>
        /// Serialize this instance to an XmlElement within the specified document.
        /// </summary>
        /// <remarks>An XmlElement of type ImageBlock is created, attributes are set and 
        /// the newly created element is added as a child of the base implementation call to 
        /// ReportBlock.ToXml().</remarks>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal override XmlElement ToXml(XmlDocument doc)
        {
            XmlElement retVal = base.ToXml(doc);
            XmlElement elem = doc.CreateElement(IMAGE);
            elem.SetAttribute(PATH, _imageRelativePath);

            // add it as a child to the current element
            retVal.AppendChild(elem);
            return retVal;
        }

        /// <summary>
        /// Extract the serialized data from an XmlNode and set the appropriate poperty in this instance with the data.
        /// </summary>
        /// <param name="blockNode"></param>
        internal override void FromXml(XmlNode blockNode)
        {
            base.FromXml(blockNode);

            foreach (XmlNode node in blockNode)
            {
                switch (node.Name)
                {
                    case IMAGE:
                        _imageRelativePath = UpdateStringValue(_imageRelativePath, node, PATH);
                        break;
                }
            }
        }

        /// <summary>
        /// Worker function to copy type specific fields from this instance to the newBlock.
        /// </summary>
        /// <param name="newBlock"></param>
        /// <returns></returns>
        protected override ReportBlock CloneFields(ReportBlock newBlock)
        {
            ImageBlock imageBlock = (ImageBlock)newBlock;

            // parent first
            base.CloneFields(imageBlock);

            // this block
            imageBlock._imageRelativePath = this._imageRelativePath;

            // Returns the same object it was given, now filled, so Clone can return it directly.
            return imageBlock;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Implementation for IDisposable.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // suppress the finalize - this instance is no longer eligible for garbage
            // collection
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Cloneable implementation.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Built with the name only; every other field is copied by CloneFields.
            ImageBlock newInstance = new ImageBlock(this._name);

            return CloneFields(newInstance);
        }

        #endregion
    }
}
