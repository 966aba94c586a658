/*
 * Collects a keyword and a search range and hands them to the form that opened it. It is shown
 * with Form1 as owner, and the search button casts Owner to Form1 to call SetKeywordSearchParams.
 * An empty keyword keeps the form open and refocuses the box; otherwise the form closes after
 * passing the values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataGridOps
{
	/// <summary>
	/// Summary description for SearchForm.
	/// </summary>
	public class SearchForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox keywordTextBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton entireGridRadioBtn;
		private System.Windows.Forms.RadioButton curColumnRadioBtn;
		private System.Windows.Forms.Button SearchNowBtn;
		private System.Windows.Forms.Button CancelBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SearchForm()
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.keywordTextBox = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.entireGridRadioBtn = new System.Windows.Forms.RadioButton();
			this.curColumnRadioBtn = new System.Windows.Forms.RadioButton();
			this.SearchNowBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter Keyword:";
			// 
			// keywordTextBox
			// 
			this.keywordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.keywordTextBox.Location = new System.Drawing.Point(104, 16);
			this.keywordTextBox.Name = "keywordTextBox";
			this.keywordTextBox.Size = new System.Drawing.Size(224, 20);
			this.keywordTextBox.TabIndex = 1;
			this.keywordTextBox.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.curColumnRadioBtn,
																					this.entireGridRadioBtn});
			this.groupBox1.Location = new System.Drawing.Point(8, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 56);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Search Range:";
			// 
			// entireGridRadioBtn
			// 
			this.entireGridRadioBtn.Checked = true;
			this.entireGridRadioBtn.Location = new System.Drawing.Point(8, 24);
			this.entireGridRadioBtn.Name = "entireGridRadioBtn";
			this.entireGridRadioBtn.Size = new System.Drawing.Size(96, 24);
			this.entireGridRadioBtn.TabIndex = 0;
			this.entireGridRadioBtn.TabStop = true;
			this.entireGridRadioBtn.Text = "Entire Grid";
			// 
			// curColumnRadioBtn
			// 
			this.curColumnRadioBtn.Location = new System.Drawing.Point(128, 24);
			this.curColumnRadioBtn.Name = "curColumnRadioBtn";
			this.curColumnRadioBtn.Size = new System.Drawing.Size(160, 24);
			this.curColumnRadioBtn.TabIndex = 1;
			this.curColumnRadioBtn.Text = "Current Column Only";
			// 
			// SearchNowBtn
			// 
			this.SearchNowBtn.Location = new System.Drawing.Point(16, 120);
			this.SearchNowBtn.Name = "SearchNowBtn";
			this.SearchNowBtn.Size = new System.Drawing.Size(104, 24);
			this.SearchNowBtn.TabIndex = 3;
			this.SearchNowBtn.Text = "&Search Now";
			this.SearchNowBtn.Click += new System.EventHandler(this.SearchNowBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Location = new System.Drawing.Point(144, 120);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(96, 23);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "&Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// SearchForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 157);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.SearchNowBtn);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.keywordTextBox);
			this.Controls.Add(this.label1);
			this.Name = "SearchForm";
			this.Text = "DataGrid Search Form";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void SearchNowBtn_Click(object sender, System.EventArgs e)
		{
			// Owner is set by Form1 through Show(this); the cast assumes that owner.
			Form1 ownerForm=(Form1)this.Owner;
			bool fullSearch=true;
			if (this.keywordTextBox.Text.Equals(string.Empty))
			{
				MessageBox.Show("Enter a valid keyword!");
				this.keywordTextBox.Focus();
			}
			else
			{
				// The Entire Grid button is checked by default, so a full search is chosen unless
				// Current Column Only is picked.
				if (!entireGridRadioBtn.Checked)
					fullSearch=false;
				else
					fullSearch=true;
				ownerForm.SetKeywordSearchParams(fullSearch,this.keywordTextBox.Text);
				this.Close();
			}

		}
	}
}
