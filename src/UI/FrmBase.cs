/*
 * Base window for the library's dialogs. The constructor centres the window, removes the maximize
 * and minimize boxes and sets a fixed font. Protected helpers add labels, text boxes and buttons
 * at computed positions. Buttons stack right to left on a row 40 pixels above the bottom, and text
 * boxes fill the width to the right of a 110-pixel label column. The helpers read ClientSize when
 * called, so a subclass sets ClientSize before adding controls, as FrmConfirmPay does.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 客至窗体基类
    /// </summary>
    public class FrmBase : Form
    {
        /// <summary>
        /// 窗体回调
        /// </summary>
        public delegate T FormFunc<T>(KZEventArgs e);

        public FrmBase()
        {
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            // Set in the constructor so that controls added by subclasses inherit this font unless
            // they set their own.
            Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        public void SetTitle(string text)
        {
            Text = text;
        }

        /// <summary>
        /// 在窗体底部右侧依次添加按钮
        /// </summary>
        protected Button AddButton(string name, string text, DialogResult result)
        {
            // Starts 10 pixels in from the right edge and moves left past each button already on
            // the bottom row, leaving 10 pixels between buttons. With width 400, the first button
            // spans 300 to 390 and the second 200 to 290.
            int right = ClientSize.Width - 10;
            foreach (Control c in Controls)
            {
                // A button counts as on the row only if its Top equals ClientSize.Height - 40
                // exactly, so buttons added after ClientSize changes start a new row.
                if (c is Button && c.Top == ClientSize.Height - 40)
                {
                    right = System.Math.Min(right, c.Left - 10);
                }
            }
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.DialogResult = result;
            button.Size = new Size(90, 30);
            button.Location = new Point(right - button.Width, ClientSize.Height - 40);
            // Anchoring keeps the button at the same distance from the bottom right corner when
            // the window is resized.
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// 添加一行标题与输入框
        /// </summary>
        protected TextBox AddTextBox(string name, string label, int y)
        {
            // The label sits 4 pixels below the box's top. The box starts at x 120, to the right
            // of the 110-wide label at x 10, and ends 10 pixels before the right edge.
            AddLabel(name + "Label", label, 10, y + 4, 110);
            TextBox box = new TextBox();
            box.Name = name;
            box.Location = new Point(120, y);
            box.Width = ClientSize.Width - 130;
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// 添加红字提示、确认按钮（执行onConfirm）与取消按钮
        /// </summary>
        protected Label AddConfirmButtons(string name, string text, int messageY, System.EventHandler onConfirm)
        {
            Label message = AddLabel("lblMessage", string.Empty, 10, messageY, ClientSize.Width - 20);
            message.ForeColor = Color.Red;
            // DialogResult.None keeps the window open on click or Enter, so onConfirm can check
            // the input and show an error in the returned label; closing is left to that handler.
            Button confirm = AddButton(name, text, DialogResult.None);
            confirm.Click += onConfirm;
            AcceptButton = confirm;
            // Cancel is added second, so it sits to the left of the confirm button. Esc triggers
            // it and closes the window with DialogResult.Cancel.
            CancelButton = AddButton("btnCancel", "取消", DialogResult.Cancel);
            return message;
        }

        /// <summary>
        /// 添加一行文字
        /// </summary>
        protected Label AddLabel(string name, string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.Location = new Point(x, y);
            // The height is fixed at 24. Callers that need more set Height on the returned label,
            // as FrmConfirmPay does.
            label.Size = new Size(width, 24);
            Controls.Add(label);
            return label;
        }
    }
}
