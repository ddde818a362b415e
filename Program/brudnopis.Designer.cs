namespace Program
{
    partial class brudnopis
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
            this.textBrudnopis = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBrudnopis
            // 
            this.textBrudnopis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBrudnopis.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.textBrudnopis.Multiline = true;
            this.textBrudnopis.Name = "textBrudnopis";
            this.textBrudnopis.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBrudnopis.TabIndex = 0;
            // 
            // brudnopis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.textBrudnopis);
            this.KeyPreview = true;
            this.Name = "brudnopis";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Brudnopis";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.brudnopis_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBrudnopis;
    }
}
