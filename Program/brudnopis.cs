using System.Windows.Forms;

namespace Program
{
    /// <summary>
    /// Scratch pad opened with F11 from the print window: a free text note, kept only while the window is open.
    /// </summary>
    public partial class brudnopis : Form
    {
        public brudnopis()
        {
            InitializeComponent();
        }

        private void brudnopis_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
