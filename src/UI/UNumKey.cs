/*
 * An on-screen keypad that types into one bound TextBox. Digits and the dot are appended, ←
 * removes the last character, and C clears the box. 确认 raises EnterKeyPress whether or not a box
 * is bound.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// 数字键盘：数字、小数点、退格、清除、确认
    /// </summary>
    public class UNumKey : UserControl
    {
        /// <summary>
        /// Key_Click matches the button text against these same strings, so renaming a key here
        /// needs the same change there.
        /// </summary>
        private static readonly string[] KeyTexts = { "7", "8", "9", "←", "4", "5", "6", "C", "1", "2", "3", "确认", "0", "." };

        private TextBox _target;

        /// <summary>
        /// 按下确认键
        /// </summary>
        public event Action<object> EnterKeyPress;

        public UNumKey()
        {
            Size = new Size(362, 255);
            for (int i = 0; i < KeyTexts.Length; i++)
            {
                Button key = new Button();
                key.Text = KeyTexts[i];
                key.Size = new Size(84, 58);
                // Four keys per row: index i sits in column i % 4 and row i / 4. For example, 确认
                // at index 11 lands at (271, 128), and the dot at index 13 lands at (93, 190).
                key.Location = new Point(4 + (i % 4) * 89, 4 + (i / 4) * 62);
                key.Click += Key_Click;
                Controls.Add(key);
            }
        }

        /// <summary>
        /// 绑定输入框
        /// </summary>
        public void BindControl(TextBox textBox)
        {
            _target = textBox;
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "确认")
            {
                if (EnterKeyPress != null)
                {
                    EnterKeyPress(this);
                }
                return;
            }
            // Keys other than 确认 do nothing until BindControl has been called.
            if (_target == null)
            {
                return;
            }
            if (key == "C")
            {
                _target.Text = string.Empty;
            }
            else if (key == "←")
            {
                if (_target.Text.Length > 0)
                {
                    _target.Text = _target.Text.Substring(0, _target.Text.Length - 1);
                }
            }
            else
            {
                // Text is always appended at the end regardless of the caret, and the text is not
                // checked, so a second dot is accepted.
                _target.Text += key;
            }
            // Focus returns to the box and the caret moves to the end, so typing on a real
            // keyboard continues after the appended text.
            _target.Focus();
            _target.SelectionStart = _target.Text.Length;
        }
    }
}
