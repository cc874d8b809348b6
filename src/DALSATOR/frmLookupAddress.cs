/*
 * A lookup dialog that takes a first address line and a postcode, asks a geocoding web service for
 * an XML reply, and fills the public address properties from its address components. The Find
 * button checks both boxes are filled, calls getAddress to reset and fill the properties, then
 * lists the non-empty ones in the multiline box. Use Address sets useAddress and closes, so the
 * caller reads the properties after the dialog shuts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace NORNEREN.DALSATOR
{
	public class frmLookupAddress : Form
	{
		public string addressLine1 { get; set; }
		public string addressLine2 { get; set; }
		public string addressLine3 {  get; set; }
		public string Town 
		{ get; set; }
		public string Postcode { get; set; }
		public string County { get; set; }
		public string Country { get; set; }
		/// <summary>
		/// Stays false unless the Use Address button closed the dialog.
		/// </summary>
		public bool useAddress { get; set; }
		

        private IContainer components;
        private Button btnUseAddress;
        private TextBox txtAddress;
        private TextBox txtPostcode;
        private Label label1;
        private TextBox txtAddressLine1;
        private Label lblAddressLine1;
        private Button btnFindAddress;

        public frmLookupAddress(string address1,string postc)
        {
			InitializeComponent();

            txtAddressLine1.Text = address1;
            // The postcode is shown upper-cased, so "ab1 2cd" appears as "AB1 2CD".
            txtPostcode.Text = postc.ToUpper();
		}
		public void getAddress(string FirstLine,string PostcodeIn)
		{
			// Every field is cleared first because the switch below only sets the components the
			// reply contains, so values from an earlier search would otherwise remain.
			addressLine1 = "";
			addressLine1 = "";
			addressLine2 = "";
			addressLine3 = "";
			Town = "";
			Postcode = "";
			County = "";
			Country = "";
			
			// Keeps the typed postcode if the reply has no postal_code component.
			Postcode = txtPostcode.Text;
			txtAddress.Text = "Finding Address..";
			
			// Spaces become '+' for the query string, so "1 High St" and "AB1 2CD" give
			// address=1+High+St,+AB1+2CD.
			XmlTextReader xmlReader = new
			XmlTextReader("http://maps.googleapis.com/maps/api/geocode/xml?address="
			+ FirstLine.Replace(" ", "+") + ",+" + PostcodeIn.Replace(" ", "+") + "&sensor=false");
			xmlReader.DtdProcessing = DtdProcessing.Ignore;

			// Cleared on a non-OK status, which ends the read loop once the message has been
			// shown.
			int loopOnce = 1;

			while (xmlReader.Read() && loopOnce == 1)
			{
				if (xmlReader.NodeType == XmlNodeType.Element)
				{
					if (xmlReader.Name == "status")
					{
						// Moves onto the status element's text node, whose value is then tested.
						xmlReader.Read();

						if (xmlReader.Value != "OK")
						{
							MessageBox.Show(xmlReader.Value);
							loopOnce = 0;
						}
						else
						{
							txtAddress.Text = "Finding Address..." + Environment.NewLine + "Please Wait..!";
						}
					}
					if (xmlReader.Name == "address_component")
					{
						// The first text node is kept as the component value, the second is
						// skipped, and the third names the type that picks the field below.
						while (xmlReader.NodeType != XmlNodeType.Text)
						{
							xmlReader.Read();
						}
						string l = xmlReader.Value;
						xmlReader.Read();
						while (xmlReader.NodeType != XmlNodeType.Text)
						{
							xmlReader.Read();
						}
						xmlReader.Read(); 

						while (xmlReader.NodeType != XmlNodeType.Text)
						{
							xmlReader.Read();
						}

						switch (xmlReader.Value)
						{
							case "street_number":
								addressLine1 = l;
								break;
							case "route":
								// Route follows the street number; TrimStart drops the leading
								// space when no number came first, so "" + " " + "High St" gives
								// "High St".
								addressLine1 = addressLine1 + " " + l;
								addressLine1 = addressLine1.TrimStart(' ');
								break;
							case "locality":
								// The first locality or sublocality becomes Town and any later one
								// goes to addressLine3.
								if (Town!="")
								{

									addressLine3 = l;
								}
								else
								{
									Town = l;
								}
									
								break;
							case "sublocality":
								if (Town != "")
								{
									addressLine3 = l;
								}
								else
								{
									Town = l;
								}
								break;
							case "administrative_area_level_2":
								County = l;
								break;
							case "administrative_area_level_1":
								Country = l;
								break;
							case "postal_code":
								Postcode = l;
								break;
							default:
								break;
						}
					}
				}
			}
		}
		private void btnFindAddress_Click(object sender, EventArgs e)
		{
			txtAddress.Text = "";

			if (txtAddressLine1.Text != "" && txtPostcode.Text != "")
			{
				getAddress(txtAddressLine1.Text,txtPostcode.Text);
				txtAddress.Text = "";
				// Lines are added in a fixed order and empty ones are skipped.
				if (addressLine1 != "")
				{
					txtAddress.Text = addressLine1 + Environment.NewLine;
				}
				if (addressLine2 != "")
				{
					txtAddress.Text = txtAddress.Text + addressLine2 + Environment.NewLine;
				}
				if (addressLine3 != "")
				{
					txtAddress.Text = txtAddress.Text + addressLine3 + Environment.NewLine;
				}
				if (Town != "")
				{
					txtAddress.Text = txtAddress.Text + Town + Environment.NewLine;
				}
				if (County != "")
				{
					txtAddress.Text = txtAddress.Text + County + Environment.NewLine;
				}
				if (Postcode != "")
				{
					txtAddress.Text = txtAddress.Text + Postcode + Environment.NewLine;
				}
				if (Country != "")
				{
					txtAddress.Text = txtAddress.Text + Country + Environment.NewLine;
				}


			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Please enter both an 'Address Line 1' and 'Postcode' before searching!");
			}
		}
		private void btnUseAddress_Click(object sender, EventArgs e)
		{
			useAddress = true;
			Close();
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.btnUseAddress = new System.Windows.Forms.Button();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtPostcode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAddressLine1 = new System.Windows.Forms.TextBox();
            this.lblAddressLine1 = new System.Windows.Forms.Label();
            this.btnFindAddress = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnUseAddress
            // 
            this.btnUseAddress.Location = new System.Drawing.Point(244, 257);
            this.btnUseAddress.Name = "btnUseAddress";
            this.btnUseAddress.Size = new System.Drawing.Size(75, 23);
            this.btnUseAddress.TabIndex = 13;
            this.btnUseAddress.Text = "Use Address";
            this.btnUseAddress.UseVisualStyleBackColor = true;
            this.btnUseAddress.Click += new System.EventHandler(this.btnUseAddress_Click);
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(15, 101);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(304, 147);
            this.txtAddress.TabIndex = 12;
            // 
            // txtPostcode
            // 
            this.txtPostcode.Location = new System.Drawing.Point(95, 37);
            this.txtPostcode.Name = "txtPostcode";
            this.txtPostcode.Size = new System.Drawing.Size(99, 20);
            this.txtPostcode.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Postcode";
            // 
            // txtAddressLine1
            // 
            this.txtAddressLine1.Location = new System.Drawing.Point(95, 11);
            this.txtAddressLine1.Name = "txtAddressLine1";
            this.txtAddressLine1.Size = new System.Drawing.Size(224, 20);
            this.txtAddressLine1.TabIndex = 9;
            // 
            // lblAddressLine1
            // 
            this.lblAddressLine1.AutoSize = true;
            this.lblAddressLine1.Location = new System.Drawing.Point(12, 14);
            this.lblAddressLine1.Name = "lblAddressLine1";
            this.lblAddressLine1.Size = new System.Drawing.Size(77, 13);
            this.lblAddressLine1.TabIndex = 8;
            this.lblAddressLine1.Text = "Address Line 1";
            // 
            // btnFindAddress
            // 
            this.btnFindAddress.Location = new System.Drawing.Point(15, 67);
            this.btnFindAddress.Name = "btnFindAddress";
            this.btnFindAddress.Size = new System.Drawing.Size(304, 23);
            this.btnFindAddress.TabIndex = 7;
            this.btnFindAddress.Text = "Find Address";
            this.btnFindAddress.UseVisualStyleBackColor = true;
            this.btnFindAddress.Click += new System.EventHandler(this.btnFindAddress_Click);
            // 
            // frmLookupAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 287);
            this.Controls.Add(this.btnUseAddress);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtPostcode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAddressLine1);
            this.Controls.Add(this.lblAddressLine1);
            this.Controls.Add(this.btnFindAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLookupAddress";
            this.Text = "Lookup Address";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
