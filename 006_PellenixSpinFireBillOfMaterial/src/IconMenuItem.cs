using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pellenix.SF.Utils.Extensions
{
    /// <summary>
    /// Menu item that draws an icon beside its text.
    /// </summary>
    public class IconMenuItem : MenuItem
    {
        #region private Fields

        /// <summary>
        /// Size of the icon box at the left of the item.
        /// </summary>
        private const int IconSize = 16;
        private const int IconMargin = 3;

        /// <summary>
        /// The icon of the item; null draws the text only.
        /// </summary>
        private Icon _icon;

        #endregion

        #region public Constructors

        /// <summary>
        /// Constructor for an item with an icon.
        /// </summary>
        public IconMenuItem(string text, Icon icon, EventHandler onClick) : base(text, onClick)
        {
            _icon = icon;
            OwnerDraw = true;
        }

        /// <summary>
        /// Constructor for an item without an icon, drawn in line with the items that have one.
        /// </summary>
        public IconMenuItem(string text, EventHandler onClick) : this(text, null, onClick) { }

        #endregion

        #region owner draw

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            Size textSize = TextRenderer.MeasureText(Text.Replace("&", ""), SystemInformation.MenuFont);
            e.ItemWidth = IconSize + 2 * IconMargin + textSize.Width;
            e.ItemHeight = Math.Max(IconSize + 2 * IconMargin, textSize.Height + 2 * IconMargin);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Menu, e.Bounds);

            if (_icon != null)
                e.Graphics.DrawIcon(_icon, new Rectangle(e.Bounds.Left + IconMargin, e.Bounds.Top + (e.Bounds.Height - IconSize) / 2, IconSize, IconSize));

            Rectangle textBounds = new Rectangle(e.Bounds.Left + IconSize + 2 * IconMargin, e.Bounds.Top, e.Bounds.Width - IconSize - 2 * IconMargin, e.Bounds.Height);
            Color textColor = !Enabled ? SystemColors.GrayText : selected ? SystemColors.HighlightText : SystemColors.MenuText;
            TextRenderer.DrawText(e.Graphics, Text, SystemInformation.MenuFont, textBounds, textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        #endregion
    }
}
