/*
 * Lists candidate tournaments and keeps the selected one in m_SelectedTournament for the caller.
 * OK stays disabled until a row is selected.
 */
using System;
using System.Windows.Forms;

namespace TournamentMaster
{
	/// <summary>
	/// Picks one of the candidate tournaments to add to a region.
	/// </summary>
	public class AddRegionTrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listTournaments;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public Tournament m_SelectedTournament;

		public AddRegionTrm(Tournament[] candidates, int count)
		{
			InitializeComponent();
			// Only the first count entries are listed, each shown by its ToString.
			for (int i = 0; i < count; i++)
				listTournaments.Items.Add(candidates[i]);
		}

		private void listTournaments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_SelectedTournament = (Tournament)listTournaments.SelectedItem;
			buttonOK.Enabled = m_SelectedTournament != null;
		}

		private void InitializeComponent()
		{
			this.listTournaments = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listTournaments
			// 
			this.listTournaments.Location = new System.Drawing.Point(8, 8);
			this.listTournaments.Name = "listTournaments";
			this.listTournaments.Size = new System.Drawing.Size(240, 160);
			this.listTournaments.TabIndex = 0;
			this.listTournaments.SelectedIndexChanged += new System.EventHandler(this.listTournaments_SelectedIndexChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(92, 176);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(76, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(172, 176);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// AddRegionTrm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(256, 208);
			this.Controls.Add(this.listTournaments);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddRegionTrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add a tournament to the region";
			this.ResumeLayout(false);
		}
	}
}
