/*
 * Edits four page margins stored as strings in the current user's registry. Each margin has its
 * own value name, label and NumericUpDown, kept together by a shared index. Load copies the stored
 * values into the controls; Zapisz writes all four back and closes the dialog with OK.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Program
{
    /// <summary>
    /// Page setup of the prints: the page margins (in inches) that the print window's browser uses, kept where
    /// Drukuj reads them, HKCU\Software\Microsoft\Internet Explorer\PageSetup margin_left/right/top/bottom.
    /// </summary>
    public class drukujUstawieniaStrony : Form
    {
        private const string kluczStrony = @"Software\Microsoft\Internet Explorer\PageSetup";
        private static readonly string[] nazwy = { "margin_left", "margin_right", "margin_top", "margin_bottom" };
        private static readonly string[] opisy = { "Margines lewy [cal]:", "Margines prawy [cal]:", "Margines górny [cal]:", "Margines dolny [cal]:" };
        /// <summary>
        /// The index i links marginesy[i] to nazwy[i] and opisy[i], in the order left, right, top,
        /// bottom.
        /// </summary>
        private NumericUpDown[] marginesy = new NumericUpDown[4];
        private Button btZapisz;
        private Button btAnuluj;

        public drukujUstawieniaStrony()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < 4; i++)
            {
                Label opis = new Label { AutoSize = true, Location = new System.Drawing.Point(12, 17 + i * 30), Text = opisy[i] };
                marginesy[i] = new NumericUpDown
                {
                    DecimalPlaces = 3,
                    Increment = 0.1M,
                    Maximum = 5M,
                    Location = new System.Drawing.Point(160, 15 + i * 30),
                    Name = nazwy[i],
                    Size = new System.Drawing.Size(80, 20),
                    TabIndex = i,
                    Value = 0.75M
                };
                this.Controls.Add(opis);
                this.Controls.Add(marginesy[i]);
            }
            this.btZapisz = new System.Windows.Forms.Button();
            this.btAnuluj = new System.Windows.Forms.Button();
            // 
            // btZapisz
            // 
            this.btZapisz.Location = new System.Drawing.Point(60, 140);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(85, 26);
            this.btZapisz.TabIndex = 4;
            this.btZapisz.Text = "Zapisz";
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btAnuluj.Location = new System.Drawing.Point(155, 140);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(85, 26);
            this.btAnuluj.TabIndex = 5;
            this.btAnuluj.Text = "Anuluj";
            // 
            // drukujUstawieniaStrony
            // 
            this.AcceptButton = this.btZapisz;
            this.CancelButton = this.btAnuluj;
            this.ClientSize = new System.Drawing.Size(260, 180);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drukujUstawieniaStrony";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia strony wydruku";
            this.Load += new System.EventHandler(this.drukujUstawieniaStrony_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void drukujUstawieniaStrony_Load(object sender, EventArgs e)
        {
            // CreateSubKey opens the key or creates it, so Load also works when the key does not
            // exist yet.
            RegistryKey strona = Registry.CurrentUser.CreateSubKey(kluczStrony);
            for (int i = 0; i < 4; i++)
            {
                try
                {
                    // A missing value (null has no ToString) or one above the control's maximum of
                    // 5 throws. The empty catch then keeps 0.75 for that margin only.
                    marginesy[i].Value = Convert.ToDecimal(strona.GetValue(nazwy[i]).ToString(), CultureInfo.InvariantCulture);
                }
                catch { }
            }
            strona.Close();
        }

        private void btZapisz_Click(object sender, EventArgs e)
        {
            RegistryKey strona = Registry.CurrentUser.CreateSubKey(kluczStrony);
            for (int i = 0; i < 4; i++)
            {
                // Always six decimals with a dot, whatever the UI culture, e.g. 0.75 is stored as
                // "0.000000"-style text "0.750000".
                strona.SetValue(nazwy[i], marginesy[i].Value.ToString("0.000000", CultureInfo.InvariantCulture), RegistryValueKind.String);
            }
            strona.Close();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
