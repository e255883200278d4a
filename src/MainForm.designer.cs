using System.ComponentModel;

namespace EvreMex.Plugin.DocImport {
	partial class MainForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージド リソースを破棄する場合は true を破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.btnOK = new System.Windows.Forms.Button();
			this.panel = new System.Windows.Forms.Panel();
			this.txtCate = new System.Windows.Forms.TextBox();
			this.lblCate = new System.Windows.Forms.Label();
			this.chkSubFolder = new System.Windows.Forms.CheckBox();
			this.btnFolder = new System.Windows.Forms.Button();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.worker = new System.ComponentModel.BackgroundWorker();
			this.lblState = new System.Windows.Forms.Label();
			this.pgb = new System.Windows.Forms.ProgressBar();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.txtCate);
			this.panel.Controls.Add(this.lblCate);
			this.panel.Controls.Add(this.chkSubFolder);
			this.panel.Controls.Add(this.btnFolder);
			this.panel.Controls.Add(this.txtFolder);
			this.panel.Controls.Add(this.lblFolder);
			resources.ApplyResources(this.panel, "panel");
			this.panel.Name = "panel";
			// 
			// txtCate
			// 
			resources.ApplyResources(this.txtCate, "txtCate");
			this.txtCate.Name = "txtCate";
			// 
			// lblCate
			// 
			resources.ApplyResources(this.lblCate, "lblCate");
			this.lblCate.Name = "lblCate";
			// 
			// chkSubFolder
			// 
			resources.ApplyResources(this.chkSubFolder, "chkSubFolder");
			this.chkSubFolder.Name = "chkSubFolder";
			this.chkSubFolder.UseVisualStyleBackColor = true;
			// 
			// btnFolder
			// 
			resources.ApplyResources(this.btnFolder, "btnFolder");
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.UseVisualStyleBackColor = true;
			this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
			// 
			// txtFolder
			// 
			resources.ApplyResources(this.txtFolder, "txtFolder");
			this.txtFolder.Name = "txtFolder";
			// 
			// lblFolder
			// 
			resources.ApplyResources(this.lblFolder, "lblFolder");
			this.lblFolder.Name = "lblFolder";
			// 
			// worker
			// 
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
			this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
			this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
			// 
			// lblState
			// 
			resources.ApplyResources(this.lblState, "lblState");
			this.lblState.Name = "lblState";
			// 
			// pgb
			// 
			resources.ApplyResources(this.pgb, "pgb");
			this.pgb.Name = "pgb";
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pgb);
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MainForm";
			this.ShowInTaskbar = false;
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.ResumeLayout(false);

		}


		#endregion
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Button btnFolder;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.Label lblCate;
		private System.Windows.Forms.CheckBox chkSubFolder;
		private System.ComponentModel.BackgroundWorker worker;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ProgressBar pgb;
		private System.Windows.Forms.TextBox txtCate;
	}
}
