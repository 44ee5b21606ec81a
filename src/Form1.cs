/*
 * Main window: an otherwise empty form titled OCR3_4.
 */
using System.Windows.Forms;

namespace OCR3_4
{
    /// <summary>
    /// 主視窗
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            Text = "OCR3_4";
        }
    }
}
