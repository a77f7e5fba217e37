namespace Login
{
    partial class chgpasswordUC
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtoldpw;
        private System.Windows.Forms.TextBox txtNewpw;
        private System.Windows.Forms.TextBox txtNewConfirmpw;
        private System.Windows.Forms.Button btnOKclick;
        private System.Windows.Forms.Label lblOldpassword;
        private System.Windows.Forms.Label lblNewpassword;
        private System.Windows.Forms.Label label3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.txtoldpw = new System.Windows.Forms.TextBox();
            this.txtNewpw = new System.Windows.Forms.TextBox();
            this.txtNewConfirmpw = new System.Windows.Forms.TextBox();
            this.btnOKclick = new System.Windows.Forms.Button();
            this.lblOldpassword = new System.Windows.Forms.Label();
            this.lblNewpassword = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtoldpw
            // 
            this.txtoldpw.Location = new System.Drawing.Point(141, 11);
            this.txtoldpw.Name = "txtoldpw";
            this.txtoldpw.PasswordChar = '*';
            this.txtoldpw.Size = new System.Drawing.Size(156, 20);
            this.txtoldpw.TabIndex = 0;
            // 
            // txtNewpw
            // 
            this.txtNewpw.Location = new System.Drawing.Point(141, 47);
            this.txtNewpw.Name = "txtNewpw";
            this.txtNewpw.PasswordChar = '*';
            this.txtNewpw.Size = new System.Drawing.Size(156, 20);
            this.txtNewpw.TabIndex = 1;
            // 
            // txtNewConfirmpw
            // 
            this.txtNewConfirmpw.Location = new System.Drawing.Point(141, 83);
            this.txtNewConfirmpw.Name = "txtNewConfirmpw";
            this.txtNewConfirmpw.PasswordChar = '*';
            this.txtNewConfirmpw.Size = new System.Drawing.Size(156, 20);
            this.txtNewConfirmpw.TabIndex = 2;
            // 
            // btnOKclick
            // 
            this.btnOKclick.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOKclick.Location = new System.Drawing.Point(237, 108);
            this.btnOKclick.Name = "btnOKclick";
            this.btnOKclick.Size = new System.Drawing.Size(60, 22);
            this.btnOKclick.TabIndex = 3;
            this.btnOKclick.Text = "OK";
            this.btnOKclick.UseVisualStyleBackColor = true;
            // 
            // lblOldpassword
            // 
            this.lblOldpassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblOldpassword.AutoSize = true;
            this.lblOldpassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOldpassword.Location = new System.Drawing.Point(55, 13);
            this.lblOldpassword.Name = "lblOldpassword";
            this.lblOldpassword.Size = new System.Drawing.Size(80, 14);
            this.lblOldpassword.TabIndex = 5;
            this.lblOldpassword.Text = "Old Password";
            this.lblOldpassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNewpassword
            // 
            this.lblNewpassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNewpassword.AutoSize = true;
            this.lblNewpassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewpassword.Location = new System.Drawing.Point(48, 47);
            this.lblNewpassword.Name = "lblNewpassword";
            this.lblNewpassword.Size = new System.Drawing.Size(87, 14);
            this.lblNewpassword.TabIndex = 6;
            this.lblNewpassword.Text = "New Password";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "Confirm New Password";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chgpasswordUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblNewpassword);
            this.Controls.Add(this.lblOldpassword);
            this.Controls.Add(this.btnOKclick);
            this.Controls.Add(this.txtNewConfirmpw);
            this.Controls.Add(this.txtNewpw);
            this.Controls.Add(this.txtoldpw);
            this.Name = "chgpasswordUC";
            this.Size = new System.Drawing.Size(302, 133);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
