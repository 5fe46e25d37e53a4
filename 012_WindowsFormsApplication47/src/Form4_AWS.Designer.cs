namespace WindowsFormsApplication47
{
    partial class Form4_AWS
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "Form4_AWS";
            this.Text = "Form4_AWS";
            this.Load += new System.EventHandler(this.Form4_AWS_Load);
            this.ResumeLayout(false);
        }
    }
}
