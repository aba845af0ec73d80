/*
 * Walks every tournament, stage, group and squad slot of the owner's season. Each Squad goes into
 * m_Squads and its Describe text into the list box at the same index, so a selected index maps
 * straight back to its Squad. The chosen slot is left in m_Squad, and OK is enabled only while a
 * row is selected.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace TournamentMaster
{
	/// <summary>
	/// Picks a squad slot of the season, listed as tournament, stage, group and position.
	/// </summary>
	public class FormSquad : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listSquads;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public Squad m_Squad;
		private ArrayList m_Squads = new ArrayList();

		public FormSquad(TrmMasterForm owner)
		{
			InitializeComponent();
			Season season = owner.m_Season;
			for (int t = 0; t < season.m_NTournaments; t++)
			{
				Tournament tournament = season.m_Tournaments[t];
				for (int s = 0; s < tournament.m_NTurns; s++)
				{
					Turn turn = tournament.m_Turns[s];
					for (int g = 0; g < turn.m_NGroups; g++)
					{
						Group group = turn.m_Groups[g];
						for (int q = 0; q < group.m_NSquads; q++)
						{
							// Adding to both in the same step keeps their indexes aligned, and the
							// list box is not sorted, so they stay aligned.
							m_Squads.Add(group.m_Squads[q]);
							listSquads.Items.Add(Describe(group.m_Squads[q]));
						}
					}
				}
			}
		}

		/// <summary>The slot's tournament, stage, group and position, and its team when it has one.</summary>
		public static string Describe(Squad squad)
		{
			Group group = squad.m_Group;
			string text = group.m_Turn.m_Tournament.ToString() + ": " + group.m_Turn.ToString() + group.ToString() + squad.ToString();
			if (squad.m_MediumName != null)
				text += "(" + squad.m_MediumName + ")";
			return text;
		}

		private void listSquads_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonOK.Enabled = listSquads.SelectedIndex >= 0;
			// Clearing the selection only disables OK; m_Squad keeps the last squad chosen.
			if (listSquads.SelectedIndex >= 0)
				m_Squad = (Squad)m_Squads[listSquads.SelectedIndex];
		}

		private void InitializeComponent()
		{
			this.listSquads = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listSquads
			// 
			this.listSquads.Location = new System.Drawing.Point(8, 8);
			this.listSquads.Name = "listSquads";
			this.listSquads.Size = new System.Drawing.Size(400, 290);
			this.listSquads.TabIndex = 0;
			this.listSquads.SelectedIndexChanged += new System.EventHandler(this.listSquads_SelectedIndexChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(252, 306);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(76, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(332, 306);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormSquad
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(416, 338);
			this.Controls.Add(this.listSquads);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSquad";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Where the team comes from";
			this.ResumeLayout(false);
		}
	}
}
