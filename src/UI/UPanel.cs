/*
 * Draws a one-pixel border in BorderColor along only the sides flagged in BorderSide, on top of
 * the normal panel painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 可指定边框颜色与边的面板
    /// </summary>
    public class UPanel : Panel
    {
        public Color BorderColor { get; set; }

        /// <summary>
        /// Starts with no sides set, so no border is drawn until one is assigned. Changing this
        /// value or the color shows only at the next repaint.
        /// </summary>
        public ToolStripStatusLabelBorderSides BorderSide { get; set; }

        public UPanel()
        {
            BorderColor = Color.Gray;
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(BorderColor))
            {
                // Uses the last pixel column and row, so the right and bottom lines fall inside
                // the control.
                int r = Width - 1, b = Height - 1;
                if ((BorderSide & ToolStripStatusLabelBorderSides.Left) != 0) e.Graphics.DrawLine(pen, 0, 0, 0, b);
                if ((BorderSide & ToolStripStatusLabelBorderSides.Top) != 0) e.Graphics.DrawLine(pen, 0, 0, r, 0);
                if ((BorderSide & ToolStripStatusLabelBorderSides.Right) != 0) e.Graphics.DrawLine(pen, r, 0, r, b);
                if ((BorderSide & ToolStripStatusLabelBorderSides.Bottom) != 0) e.Graphics.DrawLine(pen, 0, b, r, b);
            }
        }
    }
}
