/*
 * Dialog form with a list view and OK and Annuler buttons. InitializeComponent builds and lays out
 * the controls, and Dispose releases the designer container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TerminalServerUtility
{
	public class LookupUsers : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button butAnnuler;
		private System.Windows.Forms.Button butOK;
		private TerminalServerUtility.Shared.UCListView ucListView1;

		public LookupUsers()
		{
			this.InitializeComponent();			
		}

		protected override void Dispose(bool disposing)
		{
			// This null check is needed because InitializeComponent never assigns components.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Win Form Désigner
		/// <summary>
		/// Designer
		/// </summary>
		private void InitializeComponent()
		{
			this.butAnnuler = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.ucListView1 = new TerminalServerUtility.Shared.UCListView();
			this.SuspendLayout();
			// 
			// butAnnuler
			// 
			this.butAnnuler.Location = new System.Drawing.Point(370, 384);
			this.butAnnuler.Name = "butAnnuler";
			this.butAnnuler.Size = new System.Drawing.Size(75, 23);
			this.butAnnuler.TabIndex = 0;
			this.butAnnuler.Text = "Annuler";
			this.butAnnuler.UseVisualStyleBackColor = true;
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(289, 384);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 23);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			// 
			// ucListView1
			// 
			this.ucListView1.Location = new System.Drawing.Point(12, 12);
			this.ucListView1.Name = "ucListView1";
			this.ucListView1.Size = new System.Drawing.Size(433, 366);
			this.ucListView1.TabIndex = 2;
			this.ucListView1.UseCompatibleStateImageBehavior = false;
			// 
			// LookupUsers
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(457, 419);
			this.Controls.Add(this.ucListView1);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butAnnuler);
			this.Name = "LookupUsers";
			this.Text = "Choisir des destinataires";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
