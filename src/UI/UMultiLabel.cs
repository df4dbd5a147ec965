/*
 * A fixed 370-by-28 row with a 120-wide title label on the left and a 246-wide content label 4
 * pixels to its right. Their texts are read and written through Title and Content.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 标题与内容两列的一行
    /// </summary>
    public class UMultiLabel : UserControl
    {
        private Label _title = new Label();
        private Label _content = new Label();

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Content
        {
            get { return _content.Text; }
            set { _content.Text = value; }
        }

        public UMultiLabel()
        {
            // The content label ends at x 370 (124 + 246), the control's full width. Resizing the
            // control does not move or stretch the labels.
            Size = new Size(370, 28);
            _title.Location = new Point(0, 4);
            _title.Size = new Size(120, 22);
            _content.Location = new Point(124, 4);
            _content.Size = new Size(246, 22);
            Controls.Add(_title);
            Controls.Add(_content);
        }
    }
}
