/*
 * Lets the user leave trial mode by buying a serial through SellerActivation.PurchaseSerial or by
 * typing one into an InputDialog that SellerActivation.ActivateSerial checks. On success, either
 * path clears the static MainForm2.IsTrial flag and sets DialogResult to OK, which closes the form
 * when it is shown modally. A failed purchase or check leaves the form open and the flag
 * unchanged.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;

using Selralix.Utils;

namespace CallZap
{
	/// <summary>
	/// Form offering to purchase a license or to enter a license code.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{	
	
        private System.Windows.Forms.Button continueButton;
        private System.Windows.Forms.Button purchaseButton;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button enterCodeButton;

	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        private void OnContinueClick(object sender, System.EventArgs e)
        {
        }

        private void OnPurchaseClick(object sender, System.EventArgs e)
        {
            if (SellerActivation.PurchaseSerial() == true)
            {
                MainForm2.IsTrial = false;
                this.DialogResult = DialogResult.OK;
            }

        }

        private void OnEnterCodeClick(object sender, System.EventArgs e)
        {
            InputDialog dlg = new InputDialog();
            // Only an OK result reaches the check, so closing the dialog any other way skips
            // activation; the text is passed as typed, capped at the box's 64 characters.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (SellerActivation.ActivateSerial(dlg.InputBox.Text) == true)
                {
                    MainForm2.IsTrial = false;
                    this.DialogResult = DialogResult.OK;
                }
            }

        }
      }

	}
