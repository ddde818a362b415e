namespace Program
{
    partial class zlecenieCzasPracy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(zlecenieCzasPracy));
            this.cbmechanik1 = new System.Windows.Forms.ComboBox();
            this.cbmechanik5 = new System.Windows.Forms.ComboBox();
            this.cbmechanik4 = new System.Windows.Forms.ComboBox();
            this.cbmechanik3 = new System.Windows.Forms.ComboBox();
            this.cbmechanik2 = new System.Windows.Forms.ComboBox();
            this.nrMech5Stawka = new System.Windows.Forms.NumericUpDown();
            this.nrMech4Stawka = new System.Windows.Forms.NumericUpDown();
            this.nrMech3Stawka = new System.Windows.Forms.NumericUpDown();
            this.nrMech2Stawka = new System.Windows.Forms.NumericUpDown();
            this.nrMech1Stawka = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_1GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_1GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_1GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_1GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_1GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_2GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_2GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_2GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_2GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_2GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_3GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_3GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_3GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_3GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_3GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_4GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_4GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_4GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_4GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_4GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_5GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_5GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_5GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_5GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_5GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_6GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_6GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_6GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_6GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_6GP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_sumGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_sumGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_sumGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_sumGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_sumGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech5_wartGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech4_wartGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech3_wartGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech2_wartGP = new System.Windows.Forms.NumericUpDown();
            this.nrMech1_wartGP = new System.Windows.Forms.NumericUpDown();
            this.dtMech1_1 = new System.Windows.Forms.DateTimePicker();
            this.dtMech1_2 = new System.Windows.Forms.DateTimePicker();
            this.dtMech1_3 = new System.Windows.Forms.DateTimePicker();
            this.dtMech1_4 = new System.Windows.Forms.DateTimePicker();
            this.dtMech1_5 = new System.Windows.Forms.DateTimePicker();
            this.dtMech1_6 = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nrMechSum_sumGP = new System.Windows.Forms.NumericUpDown();
            this.nrMechSum_wartGP = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btZapisz = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.rDodaj = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5Stawka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4Stawka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3Stawka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2Stawka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1Stawka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_1GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_1GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_1GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_1GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_1GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_2GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_2GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_2GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_2GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_2GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_3GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_3GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_3GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_3GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_3GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_4GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_4GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_4GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_4GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_4GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_5GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_5GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_5GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_5GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_5GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_6GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_6GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_6GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_6GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_6GP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_sumGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_sumGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_sumGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_sumGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_sumGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_wartGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_wartGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_wartGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_wartGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_wartGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMechSum_sumGP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMechSum_wartGP)).BeginInit();
            this.SuspendLayout();
            // 
            // cbmechanik1
            // 
            this.cbmechanik1.FormattingEnabled = true;
            this.cbmechanik1.Location = new System.Drawing.Point(31, 45);
            this.cbmechanik1.Name = "cbmechanik1";
            this.cbmechanik1.Size = new System.Drawing.Size(228, 21);
            this.cbmechanik1.TabIndex = 133;
            // 
            // cbmechanik5
            // 
            this.cbmechanik5.FormattingEnabled = true;
            this.cbmechanik5.Location = new System.Drawing.Point(31, 149);
            this.cbmechanik5.Name = "cbmechanik5";
            this.cbmechanik5.Size = new System.Drawing.Size(228, 21);
            this.cbmechanik5.TabIndex = 137;
            // 
            // cbmechanik4
            // 
            this.cbmechanik4.FormattingEnabled = true;
            this.cbmechanik4.Location = new System.Drawing.Point(31, 123);
            this.cbmechanik4.Name = "cbmechanik4";
            this.cbmechanik4.Size = new System.Drawing.Size(228, 21);
            this.cbmechanik4.TabIndex = 136;
            // 
            // cbmechanik3
            // 
            this.cbmechanik3.FormattingEnabled = true;
            this.cbmechanik3.Location = new System.Drawing.Point(31, 97);
            this.cbmechanik3.Name = "cbmechanik3";
            this.cbmechanik3.Size = new System.Drawing.Size(228, 21);
            this.cbmechanik3.TabIndex = 135;
            // 
            // cbmechanik2
            // 
            this.cbmechanik2.FormattingEnabled = true;
            this.cbmechanik2.Location = new System.Drawing.Point(31, 71);
            this.cbmechanik2.Name = "cbmechanik2";
            this.cbmechanik2.Size = new System.Drawing.Size(228, 21);
            this.cbmechanik2.TabIndex = 134;
            // 
            // nrMech5Stawka
            // 
            this.nrMech5Stawka.AllowDrop = true;
            this.nrMech5Stawka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nrMech5Stawka.DecimalPlaces = 2;
            this.nrMech5Stawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5Stawka.Location = new System.Drawing.Point(706, 148);
            this.nrMech5Stawka.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech5Stawka.Name = "nrMech5Stawka";
            this.nrMech5Stawka.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5Stawka.Size = new System.Drawing.Size(78, 20);
            this.nrMech5Stawka.TabIndex = 163;
            this.nrMech5Stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5Stawka.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4Stawka
            // 
            this.nrMech4Stawka.AllowDrop = true;
            this.nrMech4Stawka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nrMech4Stawka.DecimalPlaces = 2;
            this.nrMech4Stawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4Stawka.Location = new System.Drawing.Point(706, 123);
            this.nrMech4Stawka.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech4Stawka.Name = "nrMech4Stawka";
            this.nrMech4Stawka.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4Stawka.Size = new System.Drawing.Size(78, 20);
            this.nrMech4Stawka.TabIndex = 162;
            this.nrMech4Stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4Stawka.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3Stawka
            // 
            this.nrMech3Stawka.AllowDrop = true;
            this.nrMech3Stawka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nrMech3Stawka.DecimalPlaces = 2;
            this.nrMech3Stawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3Stawka.Location = new System.Drawing.Point(706, 96);
            this.nrMech3Stawka.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech3Stawka.Name = "nrMech3Stawka";
            this.nrMech3Stawka.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3Stawka.Size = new System.Drawing.Size(78, 20);
            this.nrMech3Stawka.TabIndex = 161;
            this.nrMech3Stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3Stawka.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2Stawka
            // 
            this.nrMech2Stawka.AllowDrop = true;
            this.nrMech2Stawka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nrMech2Stawka.DecimalPlaces = 2;
            this.nrMech2Stawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2Stawka.Location = new System.Drawing.Point(706, 70);
            this.nrMech2Stawka.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech2Stawka.Name = "nrMech2Stawka";
            this.nrMech2Stawka.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2Stawka.Size = new System.Drawing.Size(78, 20);
            this.nrMech2Stawka.TabIndex = 160;
            this.nrMech2Stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2Stawka.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1Stawka
            // 
            this.nrMech1Stawka.AllowDrop = true;
            this.nrMech1Stawka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.nrMech1Stawka.DecimalPlaces = 2;
            this.nrMech1Stawka.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1Stawka.Location = new System.Drawing.Point(706, 45);
            this.nrMech1Stawka.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech1Stawka.Name = "nrMech1Stawka";
            this.nrMech1Stawka.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1Stawka.Size = new System.Drawing.Size(78, 20);
            this.nrMech1Stawka.TabIndex = 159;
            this.nrMech1Stawka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1Stawka.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_1GP
            // 
            this.nrMech5_1GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech5_1GP.DecimalPlaces = 2;
            this.nrMech5_1GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_1GP.Location = new System.Drawing.Point(265, 148);
            this.nrMech5_1GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech5_1GP.Name = "nrMech5_1GP";
            this.nrMech5_1GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_1GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech5_1GP.TabIndex = 158;
            this.nrMech5_1GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5_1GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4_1GP
            // 
            this.nrMech4_1GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech4_1GP.DecimalPlaces = 2;
            this.nrMech4_1GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_1GP.Location = new System.Drawing.Point(265, 123);
            this.nrMech4_1GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech4_1GP.Name = "nrMech4_1GP";
            this.nrMech4_1GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_1GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech4_1GP.TabIndex = 157;
            this.nrMech4_1GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4_1GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3_1GP
            // 
            this.nrMech3_1GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech3_1GP.DecimalPlaces = 2;
            this.nrMech3_1GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_1GP.Location = new System.Drawing.Point(265, 97);
            this.nrMech3_1GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech3_1GP.Name = "nrMech3_1GP";
            this.nrMech3_1GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_1GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech3_1GP.TabIndex = 156;
            this.nrMech3_1GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3_1GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2_1GP
            // 
            this.nrMech2_1GP.AllowDrop = true;
            this.nrMech2_1GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech2_1GP.DecimalPlaces = 2;
            this.nrMech2_1GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_1GP.Location = new System.Drawing.Point(265, 71);
            this.nrMech2_1GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech2_1GP.Name = "nrMech2_1GP";
            this.nrMech2_1GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_1GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech2_1GP.TabIndex = 155;
            this.nrMech2_1GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2_1GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1_1GP
            // 
            this.nrMech1_1GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech1_1GP.DecimalPlaces = 2;
            this.nrMech1_1GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_1GP.Location = new System.Drawing.Point(265, 45);
            this.nrMech1_1GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech1_1GP.Name = "nrMech1_1GP";
            this.nrMech1_1GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_1GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech1_1GP.TabIndex = 154;
            this.nrMech1_1GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1_1GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_2GP
            // 
            this.nrMech5_2GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech5_2GP.DecimalPlaces = 2;
            this.nrMech5_2GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_2GP.Location = new System.Drawing.Point(327, 148);
            this.nrMech5_2GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech5_2GP.Name = "nrMech5_2GP";
            this.nrMech5_2GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_2GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech5_2GP.TabIndex = 168;
            this.nrMech5_2GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5_2GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4_2GP
            // 
            this.nrMech4_2GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech4_2GP.DecimalPlaces = 2;
            this.nrMech4_2GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_2GP.Location = new System.Drawing.Point(327, 123);
            this.nrMech4_2GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech4_2GP.Name = "nrMech4_2GP";
            this.nrMech4_2GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_2GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech4_2GP.TabIndex = 167;
            this.nrMech4_2GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4_2GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3_2GP
            // 
            this.nrMech3_2GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech3_2GP.DecimalPlaces = 2;
            this.nrMech3_2GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_2GP.Location = new System.Drawing.Point(327, 97);
            this.nrMech3_2GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech3_2GP.Name = "nrMech3_2GP";
            this.nrMech3_2GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_2GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech3_2GP.TabIndex = 166;
            this.nrMech3_2GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3_2GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2_2GP
            // 
            this.nrMech2_2GP.AllowDrop = true;
            this.nrMech2_2GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech2_2GP.DecimalPlaces = 2;
            this.nrMech2_2GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_2GP.Location = new System.Drawing.Point(327, 71);
            this.nrMech2_2GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech2_2GP.Name = "nrMech2_2GP";
            this.nrMech2_2GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_2GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech2_2GP.TabIndex = 165;
            this.nrMech2_2GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2_2GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1_2GP
            // 
            this.nrMech1_2GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech1_2GP.DecimalPlaces = 2;
            this.nrMech1_2GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_2GP.Location = new System.Drawing.Point(327, 45);
            this.nrMech1_2GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech1_2GP.Name = "nrMech1_2GP";
            this.nrMech1_2GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_2GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech1_2GP.TabIndex = 164;
            this.nrMech1_2GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1_2GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_3GP
            // 
            this.nrMech5_3GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech5_3GP.DecimalPlaces = 2;
            this.nrMech5_3GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_3GP.Location = new System.Drawing.Point(389, 148);
            this.nrMech5_3GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech5_3GP.Name = "nrMech5_3GP";
            this.nrMech5_3GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_3GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech5_3GP.TabIndex = 173;
            this.nrMech5_3GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5_3GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4_3GP
            // 
            this.nrMech4_3GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech4_3GP.DecimalPlaces = 2;
            this.nrMech4_3GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_3GP.Location = new System.Drawing.Point(389, 123);
            this.nrMech4_3GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech4_3GP.Name = "nrMech4_3GP";
            this.nrMech4_3GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_3GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech4_3GP.TabIndex = 172;
            this.nrMech4_3GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4_3GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3_3GP
            // 
            this.nrMech3_3GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech3_3GP.DecimalPlaces = 2;
            this.nrMech3_3GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_3GP.Location = new System.Drawing.Point(389, 97);
            this.nrMech3_3GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech3_3GP.Name = "nrMech3_3GP";
            this.nrMech3_3GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_3GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech3_3GP.TabIndex = 171;
            this.nrMech3_3GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3_3GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2_3GP
            // 
            this.nrMech2_3GP.AllowDrop = true;
            this.nrMech2_3GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech2_3GP.DecimalPlaces = 2;
            this.nrMech2_3GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_3GP.Location = new System.Drawing.Point(389, 71);
            this.nrMech2_3GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech2_3GP.Name = "nrMech2_3GP";
            this.nrMech2_3GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_3GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech2_3GP.TabIndex = 170;
            this.nrMech2_3GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2_3GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1_3GP
            // 
            this.nrMech1_3GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech1_3GP.DecimalPlaces = 2;
            this.nrMech1_3GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_3GP.Location = new System.Drawing.Point(389, 45);
            this.nrMech1_3GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech1_3GP.Name = "nrMech1_3GP";
            this.nrMech1_3GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_3GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech1_3GP.TabIndex = 169;
            this.nrMech1_3GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1_3GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_4GP
            // 
            this.nrMech5_4GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech5_4GP.DecimalPlaces = 2;
            this.nrMech5_4GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_4GP.Location = new System.Drawing.Point(451, 148);
            this.nrMech5_4GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech5_4GP.Name = "nrMech5_4GP";
            this.nrMech5_4GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_4GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech5_4GP.TabIndex = 178;
            this.nrMech5_4GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5_4GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4_4GP
            // 
            this.nrMech4_4GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech4_4GP.DecimalPlaces = 2;
            this.nrMech4_4GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_4GP.Location = new System.Drawing.Point(451, 123);
            this.nrMech4_4GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech4_4GP.Name = "nrMech4_4GP";
            this.nrMech4_4GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_4GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech4_4GP.TabIndex = 177;
            this.nrMech4_4GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4_4GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3_4GP
            // 
            this.nrMech3_4GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech3_4GP.DecimalPlaces = 2;
            this.nrMech3_4GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_4GP.Location = new System.Drawing.Point(451, 97);
            this.nrMech3_4GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech3_4GP.Name = "nrMech3_4GP";
            this.nrMech3_4GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_4GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech3_4GP.TabIndex = 176;
            this.nrMech3_4GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3_4GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2_4GP
            // 
            this.nrMech2_4GP.AllowDrop = true;
            this.nrMech2_4GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech2_4GP.DecimalPlaces = 2;
            this.nrMech2_4GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_4GP.Location = new System.Drawing.Point(451, 71);
            this.nrMech2_4GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech2_4GP.Name = "nrMech2_4GP";
            this.nrMech2_4GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_4GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech2_4GP.TabIndex = 175;
            this.nrMech2_4GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2_4GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1_4GP
            // 
            this.nrMech1_4GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech1_4GP.DecimalPlaces = 2;
            this.nrMech1_4GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_4GP.Location = new System.Drawing.Point(451, 45);
            this.nrMech1_4GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech1_4GP.Name = "nrMech1_4GP";
            this.nrMech1_4GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_4GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech1_4GP.TabIndex = 174;
            this.nrMech1_4GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1_4GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_5GP
            // 
            this.nrMech5_5GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech5_5GP.DecimalPlaces = 2;
            this.nrMech5_5GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_5GP.Location = new System.Drawing.Point(513, 148);
            this.nrMech5_5GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech5_5GP.Name = "nrMech5_5GP";
            this.nrMech5_5GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_5GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech5_5GP.TabIndex = 183;
            this.nrMech5_5GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5_5GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4_5GP
            // 
            this.nrMech4_5GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech4_5GP.DecimalPlaces = 2;
            this.nrMech4_5GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_5GP.Location = new System.Drawing.Point(513, 123);
            this.nrMech4_5GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech4_5GP.Name = "nrMech4_5GP";
            this.nrMech4_5GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_5GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech4_5GP.TabIndex = 182;
            this.nrMech4_5GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4_5GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3_5GP
            // 
            this.nrMech3_5GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech3_5GP.DecimalPlaces = 2;
            this.nrMech3_5GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_5GP.Location = new System.Drawing.Point(513, 97);
            this.nrMech3_5GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech3_5GP.Name = "nrMech3_5GP";
            this.nrMech3_5GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_5GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech3_5GP.TabIndex = 181;
            this.nrMech3_5GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3_5GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2_5GP
            // 
            this.nrMech2_5GP.AllowDrop = true;
            this.nrMech2_5GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech2_5GP.DecimalPlaces = 2;
            this.nrMech2_5GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_5GP.Location = new System.Drawing.Point(513, 71);
            this.nrMech2_5GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech2_5GP.Name = "nrMech2_5GP";
            this.nrMech2_5GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_5GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech2_5GP.TabIndex = 180;
            this.nrMech2_5GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2_5GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1_5GP
            // 
            this.nrMech1_5GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech1_5GP.DecimalPlaces = 2;
            this.nrMech1_5GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_5GP.Location = new System.Drawing.Point(513, 45);
            this.nrMech1_5GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech1_5GP.Name = "nrMech1_5GP";
            this.nrMech1_5GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_5GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech1_5GP.TabIndex = 179;
            this.nrMech1_5GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1_5GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_6GP
            // 
            this.nrMech5_6GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech5_6GP.DecimalPlaces = 2;
            this.nrMech5_6GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_6GP.Location = new System.Drawing.Point(575, 148);
            this.nrMech5_6GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech5_6GP.Name = "nrMech5_6GP";
            this.nrMech5_6GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_6GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech5_6GP.TabIndex = 188;
            this.nrMech5_6GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech5_6GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech4_6GP
            // 
            this.nrMech4_6GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech4_6GP.DecimalPlaces = 2;
            this.nrMech4_6GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_6GP.Location = new System.Drawing.Point(575, 123);
            this.nrMech4_6GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech4_6GP.Name = "nrMech4_6GP";
            this.nrMech4_6GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_6GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech4_6GP.TabIndex = 187;
            this.nrMech4_6GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech4_6GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech3_6GP
            // 
            this.nrMech3_6GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech3_6GP.DecimalPlaces = 2;
            this.nrMech3_6GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_6GP.Location = new System.Drawing.Point(575, 97);
            this.nrMech3_6GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech3_6GP.Name = "nrMech3_6GP";
            this.nrMech3_6GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_6GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech3_6GP.TabIndex = 186;
            this.nrMech3_6GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech3_6GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech2_6GP
            // 
            this.nrMech2_6GP.AllowDrop = true;
            this.nrMech2_6GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech2_6GP.DecimalPlaces = 2;
            this.nrMech2_6GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_6GP.Location = new System.Drawing.Point(575, 71);
            this.nrMech2_6GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech2_6GP.Name = "nrMech2_6GP";
            this.nrMech2_6GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_6GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech2_6GP.TabIndex = 185;
            this.nrMech2_6GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech2_6GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech1_6GP
            // 
            this.nrMech1_6GP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.nrMech1_6GP.DecimalPlaces = 2;
            this.nrMech1_6GP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_6GP.Location = new System.Drawing.Point(575, 45);
            this.nrMech1_6GP.Maximum = new decimal(new int[] { 9999, 0, 0, 131072 });
            this.nrMech1_6GP.Name = "nrMech1_6GP";
            this.nrMech1_6GP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_6GP.Size = new System.Drawing.Size(56, 20);
            this.nrMech1_6GP.TabIndex = 184;
            this.nrMech1_6GP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nrMech1_6GP.ValueChanged += new System.EventHandler(this.nrMech1_1GP_ValueChanged);
            // 
            // nrMech5_sumGP
            // 
            this.nrMech5_sumGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nrMech5_sumGP.DecimalPlaces = 2;
            this.nrMech5_sumGP.Enabled = false;
            this.nrMech5_sumGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_sumGP.Location = new System.Drawing.Point(637, 148);
            this.nrMech5_sumGP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nrMech5_sumGP.Name = "nrMech5_sumGP";
            this.nrMech5_sumGP.ReadOnly = true;
            this.nrMech5_sumGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_sumGP.Size = new System.Drawing.Size(63, 20);
            this.nrMech5_sumGP.TabIndex = 193;
            this.nrMech5_sumGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech4_sumGP
            // 
            this.nrMech4_sumGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nrMech4_sumGP.DecimalPlaces = 2;
            this.nrMech4_sumGP.Enabled = false;
            this.nrMech4_sumGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_sumGP.Location = new System.Drawing.Point(637, 123);
            this.nrMech4_sumGP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nrMech4_sumGP.Name = "nrMech4_sumGP";
            this.nrMech4_sumGP.ReadOnly = true;
            this.nrMech4_sumGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_sumGP.Size = new System.Drawing.Size(63, 20);
            this.nrMech4_sumGP.TabIndex = 192;
            this.nrMech4_sumGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech3_sumGP
            // 
            this.nrMech3_sumGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nrMech3_sumGP.DecimalPlaces = 2;
            this.nrMech3_sumGP.Enabled = false;
            this.nrMech3_sumGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_sumGP.Location = new System.Drawing.Point(637, 97);
            this.nrMech3_sumGP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nrMech3_sumGP.Name = "nrMech3_sumGP";
            this.nrMech3_sumGP.ReadOnly = true;
            this.nrMech3_sumGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_sumGP.Size = new System.Drawing.Size(63, 20);
            this.nrMech3_sumGP.TabIndex = 191;
            this.nrMech3_sumGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech2_sumGP
            // 
            this.nrMech2_sumGP.AllowDrop = true;
            this.nrMech2_sumGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nrMech2_sumGP.DecimalPlaces = 2;
            this.nrMech2_sumGP.Enabled = false;
            this.nrMech2_sumGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_sumGP.Location = new System.Drawing.Point(637, 71);
            this.nrMech2_sumGP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nrMech2_sumGP.Name = "nrMech2_sumGP";
            this.nrMech2_sumGP.ReadOnly = true;
            this.nrMech2_sumGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_sumGP.Size = new System.Drawing.Size(63, 20);
            this.nrMech2_sumGP.TabIndex = 190;
            this.nrMech2_sumGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech1_sumGP
            // 
            this.nrMech1_sumGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nrMech1_sumGP.DecimalPlaces = 2;
            this.nrMech1_sumGP.Enabled = false;
            this.nrMech1_sumGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_sumGP.Location = new System.Drawing.Point(637, 45);
            this.nrMech1_sumGP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nrMech1_sumGP.Name = "nrMech1_sumGP";
            this.nrMech1_sumGP.ReadOnly = true;
            this.nrMech1_sumGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_sumGP.Size = new System.Drawing.Size(63, 20);
            this.nrMech1_sumGP.TabIndex = 189;
            this.nrMech1_sumGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech5_wartGP
            // 
            this.nrMech5_wartGP.AllowDrop = true;
            this.nrMech5_wartGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.nrMech5_wartGP.DecimalPlaces = 2;
            this.nrMech5_wartGP.Enabled = false;
            this.nrMech5_wartGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech5_wartGP.Location = new System.Drawing.Point(790, 148);
            this.nrMech5_wartGP.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech5_wartGP.Name = "nrMech5_wartGP";
            this.nrMech5_wartGP.ReadOnly = true;
            this.nrMech5_wartGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech5_wartGP.Size = new System.Drawing.Size(78, 20);
            this.nrMech5_wartGP.TabIndex = 198;
            this.nrMech5_wartGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech4_wartGP
            // 
            this.nrMech4_wartGP.AllowDrop = true;
            this.nrMech4_wartGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.nrMech4_wartGP.DecimalPlaces = 2;
            this.nrMech4_wartGP.Enabled = false;
            this.nrMech4_wartGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech4_wartGP.Location = new System.Drawing.Point(790, 123);
            this.nrMech4_wartGP.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech4_wartGP.Name = "nrMech4_wartGP";
            this.nrMech4_wartGP.ReadOnly = true;
            this.nrMech4_wartGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech4_wartGP.Size = new System.Drawing.Size(78, 20);
            this.nrMech4_wartGP.TabIndex = 197;
            this.nrMech4_wartGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech3_wartGP
            // 
            this.nrMech3_wartGP.AllowDrop = true;
            this.nrMech3_wartGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.nrMech3_wartGP.DecimalPlaces = 2;
            this.nrMech3_wartGP.Enabled = false;
            this.nrMech3_wartGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech3_wartGP.Location = new System.Drawing.Point(790, 96);
            this.nrMech3_wartGP.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech3_wartGP.Name = "nrMech3_wartGP";
            this.nrMech3_wartGP.ReadOnly = true;
            this.nrMech3_wartGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech3_wartGP.Size = new System.Drawing.Size(78, 20);
            this.nrMech3_wartGP.TabIndex = 196;
            this.nrMech3_wartGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech2_wartGP
            // 
            this.nrMech2_wartGP.AllowDrop = true;
            this.nrMech2_wartGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.nrMech2_wartGP.DecimalPlaces = 2;
            this.nrMech2_wartGP.Enabled = false;
            this.nrMech2_wartGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech2_wartGP.Location = new System.Drawing.Point(790, 70);
            this.nrMech2_wartGP.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech2_wartGP.Name = "nrMech2_wartGP";
            this.nrMech2_wartGP.ReadOnly = true;
            this.nrMech2_wartGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech2_wartGP.Size = new System.Drawing.Size(78, 20);
            this.nrMech2_wartGP.TabIndex = 195;
            this.nrMech2_wartGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMech1_wartGP
            // 
            this.nrMech1_wartGP.AllowDrop = true;
            this.nrMech1_wartGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.nrMech1_wartGP.DecimalPlaces = 2;
            this.nrMech1_wartGP.Enabled = false;
            this.nrMech1_wartGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMech1_wartGP.Location = new System.Drawing.Point(790, 45);
            this.nrMech1_wartGP.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMech1_wartGP.Name = "nrMech1_wartGP";
            this.nrMech1_wartGP.ReadOnly = true;
            this.nrMech1_wartGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMech1_wartGP.Size = new System.Drawing.Size(78, 20);
            this.nrMech1_wartGP.TabIndex = 194;
            this.nrMech1_wartGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dtMech1_1
            // 
            this.dtMech1_1.CustomFormat = "MM-dd";
            this.dtMech1_1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMech1_1.Location = new System.Drawing.Point(265, 6);
            this.dtMech1_1.Name = "dtMech1_1";
            this.dtMech1_1.Size = new System.Drawing.Size(56, 20);
            this.dtMech1_1.TabIndex = 199;
            // 
            // dtMech1_2
            // 
            this.dtMech1_2.CustomFormat = "MM-dd";
            this.dtMech1_2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMech1_2.Location = new System.Drawing.Point(327, 6);
            this.dtMech1_2.Name = "dtMech1_2";
            this.dtMech1_2.Size = new System.Drawing.Size(56, 20);
            this.dtMech1_2.TabIndex = 200;
            // 
            // dtMech1_3
            // 
            this.dtMech1_3.CustomFormat = "MM-dd";
            this.dtMech1_3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMech1_3.Location = new System.Drawing.Point(389, 6);
            this.dtMech1_3.Name = "dtMech1_3";
            this.dtMech1_3.Size = new System.Drawing.Size(56, 20);
            this.dtMech1_3.TabIndex = 201;
            // 
            // dtMech1_4
            // 
            this.dtMech1_4.CustomFormat = "MM-dd";
            this.dtMech1_4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMech1_4.Location = new System.Drawing.Point(451, 6);
            this.dtMech1_4.Name = "dtMech1_4";
            this.dtMech1_4.Size = new System.Drawing.Size(56, 20);
            this.dtMech1_4.TabIndex = 202;
            // 
            // dtMech1_5
            // 
            this.dtMech1_5.CustomFormat = "MM-dd";
            this.dtMech1_5.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMech1_5.Location = new System.Drawing.Point(513, 6);
            this.dtMech1_5.Name = "dtMech1_5";
            this.dtMech1_5.Size = new System.Drawing.Size(56, 20);
            this.dtMech1_5.TabIndex = 203;
            // 
            // dtMech1_6
            // 
            this.dtMech1_6.CustomFormat = "MM-dd";
            this.dtMech1_6.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtMech1_6.Location = new System.Drawing.Point(575, 6);
            this.dtMech1_6.Name = "dtMech1_6";
            this.dtMech1_6.Size = new System.Drawing.Size(56, 20);
            this.dtMech1_6.TabIndex = 204;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label9.ForeColor = System.Drawing.Color.Navy;
            this.label9.Location = new System.Drawing.Point(647, 29);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 205;
            this.label9.Text = "Suma h.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(715, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 206;
            this.label1.Text = "Stawka za h.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(821, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 207;
            this.label2.Text = "Wartość";
            // 
            // nrMechSum_sumGP
            // 
            this.nrMechSum_sumGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.nrMechSum_sumGP.DecimalPlaces = 2;
            this.nrMechSum_sumGP.Enabled = false;
            this.nrMechSum_sumGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMechSum_sumGP.Location = new System.Drawing.Point(614, 174);
            this.nrMechSum_sumGP.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nrMechSum_sumGP.Name = "nrMechSum_sumGP";
            this.nrMechSum_sumGP.ReadOnly = true;
            this.nrMechSum_sumGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMechSum_sumGP.Size = new System.Drawing.Size(86, 20);
            this.nrMechSum_sumGP.TabIndex = 208;
            this.nrMechSum_sumGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nrMechSum_wartGP
            // 
            this.nrMechSum_wartGP.AllowDrop = true;
            this.nrMechSum_wartGP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.nrMechSum_wartGP.DecimalPlaces = 2;
            this.nrMechSum_wartGP.Enabled = false;
            this.nrMechSum_wartGP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.nrMechSum_wartGP.Location = new System.Drawing.Point(766, 174);
            this.nrMechSum_wartGP.Maximum = new decimal(new int[] { 99999999, 0, 0, 131072 });
            this.nrMechSum_wartGP.Name = "nrMechSum_wartGP";
            this.nrMechSum_wartGP.ReadOnly = true;
            this.nrMechSum_wartGP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.nrMechSum_wartGP.Size = new System.Drawing.Size(102, 20);
            this.nrMechSum_wartGP.TabIndex = 209;
            this.nrMechSum_wartGP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(565, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 210;
            this.label3.Text = "Razem:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(28, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 211;
            this.label4.Text = "Wykonał:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Location = new System.Drawing.Point(229, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(30, 13);
            this.label5.TabIndex = 212;
            this.label5.Text = "daty:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.ForeColor = System.Drawing.Color.Navy;
            this.label6.Location = new System.Drawing.Point(5, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 13);
            this.label6.TabIndex = 213;
            this.label6.Text = "1.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.ForeColor = System.Drawing.Color.Navy;
            this.label7.Location = new System.Drawing.Point(5, 74);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(16, 13);
            this.label7.TabIndex = 214;
            this.label7.Text = "2.";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label8.ForeColor = System.Drawing.Color.Navy;
            this.label8.Location = new System.Drawing.Point(5, 98);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(16, 13);
            this.label8.TabIndex = 215;
            this.label8.Text = "3.";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label10.ForeColor = System.Drawing.Color.Navy;
            this.label10.Location = new System.Drawing.Point(5, 126);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(16, 13);
            this.label10.TabIndex = 216;
            this.label10.Text = "4.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label11.ForeColor = System.Drawing.Color.Navy;
            this.label11.Location = new System.Drawing.Point(5, 152);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(16, 13);
            this.label11.TabIndex = 217;
            this.label11.Text = "5.";
            // 
            // btZapisz
            // 
            this.btZapisz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btZapisz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btZapisz.Location = new System.Drawing.Point(725, 209);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.Size = new System.Drawing.Size(75, 23);
            this.btZapisz.TabIndex = 219;
            this.btZapisz.Text = "Zapisz (F12)";
            this.btZapisz.UseVisualStyleBackColor = false;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Location = new System.Drawing.Point(806, 209);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(55, 23);
            this.button8.TabIndex = 218;
            this.button8.Text = "Anuluj";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label12.ForeColor = System.Drawing.Color.Navy;
            this.label12.Location = new System.Drawing.Point(269, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(52, 13);
            this.label12.TabIndex = 220;
            this.label12.Text = "czas w h.";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label13.ForeColor = System.Drawing.Color.Navy;
            this.label13.Location = new System.Drawing.Point(331, 29);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(52, 13);
            this.label13.TabIndex = 221;
            this.label13.Text = "czas w h.";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label14.ForeColor = System.Drawing.Color.Navy;
            this.label14.Location = new System.Drawing.Point(393, 29);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(52, 13);
            this.label14.TabIndex = 222;
            this.label14.Text = "czas w h.";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label15.ForeColor = System.Drawing.Color.Navy;
            this.label15.Location = new System.Drawing.Point(455, 29);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 13);
            this.label15.TabIndex = 223;
            this.label15.Text = "czas w h.";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label16.ForeColor = System.Drawing.Color.Navy;
            this.label16.Location = new System.Drawing.Point(517, 29);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(52, 13);
            this.label16.TabIndex = 224;
            this.label16.Text = "czas w h.";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label17.ForeColor = System.Drawing.Color.Navy;
            this.label17.Location = new System.Drawing.Point(579, 29);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(52, 13);
            this.label17.TabIndex = 225;
            this.label17.Text = "czas w h.";
            // 
            // rDodaj
            // 
            this.rDodaj.Location = new System.Drawing.Point(31, 173);
            this.rDodaj.Name = "rDodaj";
            this.rDodaj.Size = new System.Drawing.Size(265, 96);
            this.rDodaj.TabIndex = 226;
            this.rDodaj.Text = resources.GetString("rDodaj.Text");
            this.rDodaj.Visible = false;
            // 
            // zlecenieCzasPracy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(872, 239);
            this.Controls.Add(this.rDodaj);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nrMechSum_wartGP);
            this.Controls.Add(this.nrMechSum_sumGP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dtMech1_6);
            this.Controls.Add(this.dtMech1_5);
            this.Controls.Add(this.dtMech1_4);
            this.Controls.Add(this.dtMech1_3);
            this.Controls.Add(this.dtMech1_2);
            this.Controls.Add(this.dtMech1_1);
            this.Controls.Add(this.nrMech5_wartGP);
            this.Controls.Add(this.nrMech4_wartGP);
            this.Controls.Add(this.nrMech3_wartGP);
            this.Controls.Add(this.nrMech2_wartGP);
            this.Controls.Add(this.nrMech1_wartGP);
            this.Controls.Add(this.nrMech5_sumGP);
            this.Controls.Add(this.nrMech4_sumGP);
            this.Controls.Add(this.nrMech3_sumGP);
            this.Controls.Add(this.nrMech2_sumGP);
            this.Controls.Add(this.nrMech1_sumGP);
            this.Controls.Add(this.nrMech5_6GP);
            this.Controls.Add(this.nrMech4_6GP);
            this.Controls.Add(this.nrMech3_6GP);
            this.Controls.Add(this.nrMech2_6GP);
            this.Controls.Add(this.nrMech1_6GP);
            this.Controls.Add(this.nrMech5_5GP);
            this.Controls.Add(this.nrMech4_5GP);
            this.Controls.Add(this.nrMech3_5GP);
            this.Controls.Add(this.nrMech2_5GP);
            this.Controls.Add(this.nrMech1_5GP);
            this.Controls.Add(this.nrMech5_4GP);
            this.Controls.Add(this.nrMech4_4GP);
            this.Controls.Add(this.nrMech3_4GP);
            this.Controls.Add(this.nrMech2_4GP);
            this.Controls.Add(this.nrMech1_4GP);
            this.Controls.Add(this.nrMech5_3GP);
            this.Controls.Add(this.nrMech4_3GP);
            this.Controls.Add(this.nrMech3_3GP);
            this.Controls.Add(this.nrMech2_3GP);
            this.Controls.Add(this.nrMech1_3GP);
            this.Controls.Add(this.nrMech5_2GP);
            this.Controls.Add(this.nrMech4_2GP);
            this.Controls.Add(this.nrMech3_2GP);
            this.Controls.Add(this.nrMech2_2GP);
            this.Controls.Add(this.nrMech1_2GP);
            this.Controls.Add(this.nrMech5Stawka);
            this.Controls.Add(this.nrMech4Stawka);
            this.Controls.Add(this.nrMech3Stawka);
            this.Controls.Add(this.nrMech2Stawka);
            this.Controls.Add(this.nrMech1Stawka);
            this.Controls.Add(this.nrMech5_1GP);
            this.Controls.Add(this.nrMech4_1GP);
            this.Controls.Add(this.nrMech3_1GP);
            this.Controls.Add(this.nrMech2_1GP);
            this.Controls.Add(this.nrMech1_1GP);
            this.Controls.Add(this.cbmechanik1);
            this.Controls.Add(this.cbmechanik5);
            this.Controls.Add(this.cbmechanik4);
            this.Controls.Add(this.cbmechanik3);
            this.Controls.Add(this.cbmechanik2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(888, 278);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(888, 278);
            this.Name = "zlecenieCzasPracy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Czas pracy";
            this.Load += new System.EventHandler(this.zlecenieCzasPracy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5Stawka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4Stawka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3Stawka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2Stawka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1Stawka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_1GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_1GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_1GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_1GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_1GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_2GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_2GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_2GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_2GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_2GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_3GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_3GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_3GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_3GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_3GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_4GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_4GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_4GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_4GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_4GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_5GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_5GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_5GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_5GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_5GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_6GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_6GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_6GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_6GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_6GP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_sumGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_sumGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_sumGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_sumGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_sumGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech5_wartGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech4_wartGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech3_wartGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech2_wartGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMech1_wartGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMechSum_sumGP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrMechSum_wartGP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ComboBox cbmechanik1;
        public System.Windows.Forms.ComboBox cbmechanik5;
        public System.Windows.Forms.ComboBox cbmechanik4;
        public System.Windows.Forms.ComboBox cbmechanik3;
        public System.Windows.Forms.ComboBox cbmechanik2;
        public System.Windows.Forms.NumericUpDown nrMech5Stawka;
        public System.Windows.Forms.NumericUpDown nrMech4Stawka;
        public System.Windows.Forms.NumericUpDown nrMech3Stawka;
        public System.Windows.Forms.NumericUpDown nrMech2Stawka;
        public System.Windows.Forms.NumericUpDown nrMech1Stawka;
        public System.Windows.Forms.NumericUpDown nrMech5_1GP;
        public System.Windows.Forms.NumericUpDown nrMech4_1GP;
        public System.Windows.Forms.NumericUpDown nrMech3_1GP;
        public System.Windows.Forms.NumericUpDown nrMech2_1GP;
        public System.Windows.Forms.NumericUpDown nrMech1_1GP;
        public System.Windows.Forms.NumericUpDown nrMech5_2GP;
        public System.Windows.Forms.NumericUpDown nrMech4_2GP;
        public System.Windows.Forms.NumericUpDown nrMech3_2GP;
        public System.Windows.Forms.NumericUpDown nrMech2_2GP;
        public System.Windows.Forms.NumericUpDown nrMech1_2GP;
        public System.Windows.Forms.NumericUpDown nrMech5_3GP;
        public System.Windows.Forms.NumericUpDown nrMech4_3GP;
        public System.Windows.Forms.NumericUpDown nrMech3_3GP;
        public System.Windows.Forms.NumericUpDown nrMech2_3GP;
        public System.Windows.Forms.NumericUpDown nrMech1_3GP;
        public System.Windows.Forms.NumericUpDown nrMech5_4GP;
        public System.Windows.Forms.NumericUpDown nrMech4_4GP;
        public System.Windows.Forms.NumericUpDown nrMech3_4GP;
        public System.Windows.Forms.NumericUpDown nrMech2_4GP;
        public System.Windows.Forms.NumericUpDown nrMech1_4GP;
        public System.Windows.Forms.NumericUpDown nrMech5_5GP;
        public System.Windows.Forms.NumericUpDown nrMech4_5GP;
        public System.Windows.Forms.NumericUpDown nrMech3_5GP;
        public System.Windows.Forms.NumericUpDown nrMech2_5GP;
        public System.Windows.Forms.NumericUpDown nrMech1_5GP;
        public System.Windows.Forms.NumericUpDown nrMech5_6GP;
        public System.Windows.Forms.NumericUpDown nrMech4_6GP;
        public System.Windows.Forms.NumericUpDown nrMech3_6GP;
        public System.Windows.Forms.NumericUpDown nrMech2_6GP;
        public System.Windows.Forms.NumericUpDown nrMech1_6GP;
        public System.Windows.Forms.NumericUpDown nrMech5_sumGP;
        public System.Windows.Forms.NumericUpDown nrMech4_sumGP;
        public System.Windows.Forms.NumericUpDown nrMech3_sumGP;
        public System.Windows.Forms.NumericUpDown nrMech2_sumGP;
        public System.Windows.Forms.NumericUpDown nrMech1_sumGP;
        public System.Windows.Forms.NumericUpDown nrMech5_wartGP;
        public System.Windows.Forms.NumericUpDown nrMech4_wartGP;
        public System.Windows.Forms.NumericUpDown nrMech3_wartGP;
        public System.Windows.Forms.NumericUpDown nrMech2_wartGP;
        public System.Windows.Forms.NumericUpDown nrMech1_wartGP;
        private System.Windows.Forms.DateTimePicker dtMech1_1;
        private System.Windows.Forms.DateTimePicker dtMech1_2;
        private System.Windows.Forms.DateTimePicker dtMech1_3;
        private System.Windows.Forms.DateTimePicker dtMech1_4;
        private System.Windows.Forms.DateTimePicker dtMech1_5;
        private System.Windows.Forms.DateTimePicker dtMech1_6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.NumericUpDown nrMechSum_sumGP;
        public System.Windows.Forms.NumericUpDown nrMechSum_wartGP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.Button btZapisz;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RichTextBox rDodaj;
    }
}
