namespace SyvoRix.VS10X.ScrollMap
{
	using System.Windows.Forms;
    using System.Drawing;
	
	public class FInfo : Form
	{
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;

		public FInfo()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FInfo));
            this.grpgroupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbllabel1 = new System.Windows.Forms.Label();
            this.grpgroupBox1 = new System.Windows.Forms.GroupBox();
            this.grpgroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // grpgroupBox2
            // 
            this.grpgroupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.grpgroupBox2.Controls.Add(this.pictureBox1);
            this.grpgroupBox2.Location = new System.Drawing.Point(8, 3);
            this.grpgroupBox2.Name = "grpgroupBox2";
            this.grpgroupBox2.Size = new System.Drawing.Size(484, 135);
            this.grpgroupBox2.TabIndex = 18;
            this.grpgroupBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SyvoRix.VS10X.ScrollMap.Properties.Resources.info;
            this.pictureBox1.Location = new System.Drawing.Point(3, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(478, 122);
            this.pictureBox1.TabIndex = 14;
            this.pictureBox1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(405, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbllabel1
            // 
            this.lbllabel1.Location = new System.Drawing.Point(5, 144);
            this.lbllabel1.Name = "lbllabel1";
            this.lbllabel1.Size = new System.Drawing.Size(487, 46);
            this.lbllabel1.TabIndex = 19;
            this.lbllabel1.Text = resources.GetString("lbllabel1.Text");
            this.lbllabel1.UseMnemonic = false;
            // 
            // grpgroupBox1
            // 
            this.grpgroupBox1.Location = new System.Drawing.Point(-85, 191);
            this.grpgroupBox1.Name = "grpgroupBox1";
            this.grpgroupBox1.Size = new System.Drawing.Size(636, 4);
            this.grpgroupBox1.TabIndex = 15;
            this.grpgroupBox1.TabStop = false;
            // 
            // FInfo
            // 
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(498, 232);
            this.Controls.Add(this.lbllabel1);
            this.Controls.Add(this.grpgroupBox2);
            this.Controls.Add(this.grpgroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VS10x Scroll Map";
            this.grpgroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		
		private GroupBox grpgroupBox2;
		private PictureBox pictureBox1;
		private Button btnCancel;
		private Label lbllabel1;
		private GroupBox grpgroupBox1;
		
		
	}
}
