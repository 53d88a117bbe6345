namespace TerminalServerUtility.Servers
{
    partial class ServeurEdit
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboCredential;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ComboBox cboDisplay;
        private System.Windows.Forms.Label label2;

        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent ()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServeurEdit));
            butOK = new System.Windows.Forms.Button();
            butCancel = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            txtServerName = new System.Windows.Forms.TextBox();
            lblServerName = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            cboCredential = new System.Windows.Forms.ComboBox();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            cboDisplay = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // butOK
            // 
            butOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            butOK.Location = new System.Drawing.Point(297, 123);
            butOK.Name = "butOK";
            butOK.Size = new System.Drawing.Size(75, 23);
            butOK.TabIndex = 23;
            butOK.Text = "OK";
            butOK.UseVisualStyleBackColor = true;
            butOK.Click += new System.EventHandler(butOK_Click);
            // 
            // butCancel
            // 
            butCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            butCancel.Location = new System.Drawing.Point(378, 123);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(75, 23);
            butCancel.TabIndex = 22;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            butCancel.Click += new System.EventHandler(butCancel_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 64);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 13);
            label3.TabIndex = 19;
            label3.Text = "Credential";
            // 
            // txtServerName
            // 
            txtServerName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtServerName.Location = new System.Drawing.Point(114, 35);
            txtServerName.Name = "txtServerName";
            txtServerName.Size = new System.Drawing.Size(339, 20);
            txtServerName.TabIndex = 17;
            // 
            // lblServerName
            // 
            lblServerName.AutoSize = true;
            lblServerName.Location = new System.Drawing.Point(12, 38);
            lblServerName.Name = "lblServerName";
            lblServerName.Size = new System.Drawing.Size(67, 13);
            lblServerName.TabIndex = 16;
            lblServerName.Text = "Server name";
            // 
            // txtName
            // 
            txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtName.Location = new System.Drawing.Point(114, 9);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(339, 20);
            txtName.TabIndex = 13;
            txtName.Text = "New server";
            txtName.Validating += new System.ComponentModel.CancelEventHandler(txtName_Validating);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(35, 13);
            label1.TabIndex = 12;
            label1.Text = "Name";
            // 
            // cboCredential
            // 
            cboCredential.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboCredential.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboCredential.FormattingEnabled = true;
            cboCredential.Location = new System.Drawing.Point(114, 62);
            cboCredential.Name = "cboCredential";
            cboCredential.Size = new System.Drawing.Size(339, 21);
            cboCredential.TabIndex = 24;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // cboDisplay
            // 
            cboDisplay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDisplay.FormattingEnabled = true;
            cboDisplay.Location = new System.Drawing.Point(114, 89);
            cboDisplay.Name = "cboDisplay";
            cboDisplay.Size = new System.Drawing.Size(339, 21);
            cboDisplay.TabIndex = 26;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 91);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(67, 13);
            label2.TabIndex = 25;
            label2.Text = "RDP Display";
            // 
            // ServeurEdit
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(469, 155);
            Controls.Add(cboDisplay);
            Controls.Add(label2);
            Controls.Add(cboCredential);
            Controls.Add(butOK);
            Controls.Add(butCancel);
            Controls.Add(label3);
            Controls.Add(txtServerName);
            Controls.Add(lblServerName);
            Controls.Add(txtName);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ServeurEdit";
            Text = "ServeurEdit";
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
