namespace Prog
{
    partial class FrmIndicatorAlertManager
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
            // 
            // FrmIndicatorAlertManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 204);
            this.Name = "FrmIndicatorAlertManager";
            this.Text = "FrmIndicatorAlertManager";
            this.ResumeLayout(false);
        }
    }
}
