namespace TerminalServerUtility
{
    partial class frmOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.butCancel = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabUser = new System.Windows.Forms.TabPage();
            this.tvwUser = new System.Windows.Forms.TreeView();
            this.tabSession = new System.Windows.Forms.TabPage();
            this.tvwSession = new System.Windows.Forms.TreeView();
            this.tabProcesse = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tvwProcess = new System.Windows.Forms.TreeView();
            this.tabControl1.SuspendLayout();
            this.tabUser.SuspendLayout();
            this.tabSession.SuspendLayout();
            this.tabProcesse.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.Location = new System.Drawing.Point(374, 357);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 0;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOK
            // 
            this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOK.Location = new System.Drawing.Point(293, 357);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabUser);
            this.tabControl1.Controls.Add(this.tabSession);
            this.tabControl1.Controls.Add(this.tabProcesse);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(446, 354);
            this.tabControl1.TabIndex = 2;
            // 
            // tabUser
            // 
            this.tabUser.Controls.Add(this.tvwUser);
            this.tabUser.ImageIndex = 0;
            this.tabUser.Location = new System.Drawing.Point(4, 23);
            this.tabUser.Name = "tabUser";
            this.tabUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabUser.Size = new System.Drawing.Size(438, 327);
            this.tabUser.TabIndex = 0;
            this.tabUser.Text = "User";
            this.tabUser.UseVisualStyleBackColor = true;
            // 
            // tvwUser
            // 
            this.tvwUser.CheckBoxes = true;
            this.tvwUser.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvwUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwUser.Location = new System.Drawing.Point(3, 3);
            this.tvwUser.Name = "tvwUser";
            this.tvwUser.ShowPlusMinus = false;
            this.tvwUser.ShowRootLines = false;
            this.tvwUser.Size = new System.Drawing.Size(432, 321);
            this.tvwUser.TabIndex = 0;
            // 
            // tabSession
            // 
            this.tabSession.Controls.Add(this.tvwSession);
            this.tabSession.ImageIndex = 1;
            this.tabSession.Location = new System.Drawing.Point(4, 23);
            this.tabSession.Name = "tabSession";
            this.tabSession.Padding = new System.Windows.Forms.Padding(3);
            this.tabSession.Size = new System.Drawing.Size(438, 327);
            this.tabSession.TabIndex = 1;
            this.tabSession.Text = "Session";
            this.tabSession.UseVisualStyleBackColor = true;
            // 
            // tvwSession
            // 
            this.tvwSession.CheckBoxes = true;
            this.tvwSession.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvwSession.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwSession.Location = new System.Drawing.Point(3, 3);
            this.tvwSession.Name = "tvwSession";
            this.tvwSession.ShowPlusMinus = false;
            this.tvwSession.ShowRootLines = false;
            this.tvwSession.Size = new System.Drawing.Size(432, 321);
            this.tvwSession.TabIndex = 1;
            // 
            // tabProcesse
            // 
            this.tabProcesse.Controls.Add(this.tvwProcess);
            this.tabProcesse.Location = new System.Drawing.Point(4, 23);
            this.tabProcesse.Name = "tabProcesse";
            this.tabProcesse.Size = new System.Drawing.Size(438, 327);
            this.tabProcesse.TabIndex = 2;
            this.tabProcesse.Text = "Process";
            this.tabProcesse.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "user.png");
            this.imageList1.Images.SetKeyName(1, "television.png");
            // 
            // tvwProcess
            // 
            this.tvwProcess.CheckBoxes = true;
            this.tvwProcess.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvwProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwProcess.Location = new System.Drawing.Point(0, 0);
            this.tvwProcess.Name = "tvwProcess";
            this.tvwProcess.ShowPlusMinus = false;
            this.tvwProcess.ShowRootLines = false;
            this.tvwProcess.Size = new System.Drawing.Size(438, 327);
            this.tvwProcess.TabIndex = 2;
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 382);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmOptions";
            this.Text = "Select Columns";
            this.tabControl1.ResumeLayout(false);
            this.tabUser.ResumeLayout(false);
            this.tabSession.ResumeLayout(false);
            this.tabProcesse.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabUser;
        private System.Windows.Forms.TabPage tabSession;
        private System.Windows.Forms.TabPage tabProcesse;
        private System.Windows.Forms.TreeView tvwUser;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView tvwSession;
        private System.Windows.Forms.TreeView tvwProcess;
    }
}
