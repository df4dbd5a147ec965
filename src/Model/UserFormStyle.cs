/*
 * Sizes for the compact payment window: window, row and button sizes as ints and font sizes as
 * floats. The example till passes 900 by 750.
 */
namespace JALVINO.GarnoNix.Model
{
    /// <summary>
    /// 简版支付界面的尺寸
    /// </summary>
    public class UserFormStyle
    {
        public int FormWidth { get; set; }

        public int FormHeight { get; set; }

        public float TopFontSize { get; set; }

        public float FontSize { get; set; }

        public int RowHeight { get; set; }

        public int ButtonWidth { get; set; }

        public int ButtonHeight { get; set; }
    }
}
