namespace CallZap
{
	public partial class MainForm
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.messageLabel = new System.Windows.Forms.Label();
			this.purchaseButton = new System.Windows.Forms.Button();
			this.enterCodeButton = new System.Windows.Forms.Button();
			this.continueButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(16, 16);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(312, 48);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.Text = "Your 15 day trial of CallZap has ended. Purchase a license, or enter the license code you have, to go on blocking calls.";
			// 
			// purchaseButton
			// 
			this.purchaseButton.Location = new System.Drawing.Point(16, 80);
			this.purchaseButton.Name = "purchaseButton";
			this.purchaseButton.Size = new System.Drawing.Size(96, 23);
			this.purchaseButton.TabIndex = 1;
			this.purchaseButton.Text = "Purchase...";
			this.purchaseButton.Click += new System.EventHandler(this.OnPurchaseClick);
			// 
			// enterCodeButton
			// 
			this.enterCodeButton.Location = new System.Drawing.Point(124, 80);
			this.enterCodeButton.Name = "enterCodeButton";
			this.enterCodeButton.Size = new System.Drawing.Size(96, 23);
			this.enterCodeButton.TabIndex = 2;
			this.enterCodeButton.Text = "Enter Code...";
			this.enterCodeButton.Click += new System.EventHandler(this.OnEnterCodeClick);
			// 
			// continueButton
			// 
			this.continueButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.continueButton.Location = new System.Drawing.Point(232, 80);
			this.continueButton.Name = "continueButton";
			this.continueButton.Size = new System.Drawing.Size(96, 23);
			this.continueButton.TabIndex = 3;
			this.continueButton.Text = "Continue";
			this.continueButton.Click += new System.EventHandler(this.OnContinueClick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.continueButton;
			this.ClientSize = new System.Drawing.Size(344, 120);
			this.Controls.Add(this.continueButton);
			this.Controls.Add(this.enterCodeButton);
			this.Controls.Add(this.purchaseButton);
			this.Controls.Add(this.messageLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CallZap Trial Ended";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
