/*
 * Fills a fixed-size modal dialog with the product, version and company read from the running
 * assembly's attributes and titles the window after the product. The single OK button both accepts
 * and cancels.
 */
namespace App.Printing
{
	using System;
	using System.Reflection;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the product, version and company of the program, as its assembly names them.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label companyLabel;
		private System.Windows.Forms.Button okButton;

		public AboutDialog()
		{
			InitializeComponent();
			Assembly assembly = Assembly.GetExecutingAssembly();
			// The assembly needs an AssemblyProductAttribute: without one GetCustomAttribute gives
			// null and reading Product throws.
			productLabel.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
			versionLabel.Text = string.Format("Version {0}", assembly.GetName().Version);
			companyLabel.Text = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company;
			Text = string.Format("About {0}", productLabel.Text);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.companyLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.AutoSize = true;
			this.productLabel.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
			this.productLabel.Location = new System.Drawing.Point(12, 12);
			this.productLabel.Name = "productLabel";
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(12, 44);
			this.versionLabel.Name = "versionLabel";
			// 
			// companyLabel
			// 
			this.companyLabel.AutoSize = true;
			this.companyLabel.Location = new System.Drawing.Point(12, 66);
			this.companyLabel.Name = "companyLabel";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(177, 96);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(264, 131);
			this.Controls.Add(this.productLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.companyLabel);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
