/*
 * A modal picker that fills a sorted drop-down from the owner's player table and, on OK, stores
 * the chosen name and its id for the caller to read once the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace SoundMaster
{
	/// <summary>
	/// Picks a player of the database that the owner has open.
	/// </summary>
	public class ClonePlayerForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPlayer;
		private System.Windows.Forms.ComboBox comboPlayer;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// the owner, whose player translation fills the combo
		/// </summary>
		private SoundMasterForm m_Owner;
		/// <summary>
		/// the chosen player's id, set on OK
		/// </summary>
		public int m_PlayerId;
		/// <summary>
		/// the chosen player's name, set on OK
		/// </summary>
		public string m_PlayerName;

		public ClonePlayerForm(SoundMasterForm owner)
		{
			InitializeComponent();
			m_Owner = owner;
			m_Owner.m_Players.InitializeCombo(comboPlayer);
		}

		private void InitializeComponent()
		{
			this.labelPlayer = new System.Windows.Forms.Label();
			this.comboPlayer = new System.Windows.Forms.ComboBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPlayer
			// 
			this.labelPlayer.Location = new System.Drawing.Point(12, 12);
			this.labelPlayer.Name = "labelPlayer";
			this.labelPlayer.Size = new System.Drawing.Size(60, 21);
			this.labelPlayer.TabIndex = 0;
			this.labelPlayer.Text = "Player";
			this.labelPlayer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboPlayer
			// 
			this.comboPlayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPlayer.Location = new System.Drawing.Point(76, 12);
			this.comboPlayer.Name = "comboPlayer";
			this.comboPlayer.Size = new System.Drawing.Size(240, 21);
			this.comboPlayer.Sorted = true;
			this.comboPlayer.TabIndex = 1;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(158, 44);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(76, 24);
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(240, 44);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(76, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// ClonePlayerForm
			// 
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(328, 80);
			this.Controls.Add(this.labelPlayer);
			this.Controls.Add(this.comboPlayer);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClonePlayerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select a player";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keep the chosen player; with none chosen the dialog stays open
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			if(comboPlayer.SelectedItem == null)
			{
				// buttonOk's own DialogResult of OK would close the form after this click, so it
				// is reset here and both public fields stay unset.
				this.DialogResult = DialogResult.None;
				return;
			}
			m_PlayerName = (string)comboPlayer.SelectedItem;
			// If two players share a name, GetId returns the id that was added first.
			m_PlayerId = m_Owner.m_Players.GetId(m_PlayerName);
		}
	}
}
