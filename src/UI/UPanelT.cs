/*
 * A clickable panel that draws DisplayText centred both ways in its client area, using its own
 * font and fore colour. Setting DisplayText repaints it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 居中显示文字的面板按钮
    /// </summary>
    public class UPanelT : Panel
    {
        private string _displayText = string.Empty;

        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                // A null value is stored as empty, so OnPaint never receives null.
                _displayText = value ?? string.Empty;
                Invalidate();
            }
        }

        public UPanelT()
        {
            Cursor = Cursors.Hand;
            Font = new Font("宋体", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only DisplayText is drawn; the inherited Text property is not shown.
            TextRenderer.DrawText(e.Graphics, _displayText, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
