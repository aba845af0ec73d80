using System;
using System.Windows.Forms;

namespace SoundMaster
{
	/// <summary>
	/// Translation between the ids stored in the chant references and the names shown in the combos
	/// </summary>
	public class IdMnemonic
	{
		/// <summary>
		/// the ids, in the order they were added
		/// </summary>
		private int[] m_Id;
		/// <summary>
		/// the name of each id
		/// </summary>
		private string[] m_Mnemonic;
		/// <summary>
		/// number of pairs added
		/// </summary>
		private int m_Count = 0;

		/// <summary>
		/// Create an empty translation table
		/// </summary>
		/// <param name="capacity">The number of pairs that will be added</param>
		public IdMnemonic(int capacity)
		{
			m_Id = new int[capacity];
			m_Mnemonic = new string[capacity];
		}

		/// <summary>
		/// Add a pair
		/// </summary>
		/// <param name="id">The stored id</param>
		/// <param name="mnemonic">The shown name</param>
		public void Add(int id, string mnemonic)
		{
			m_Id[m_Count] = id;
			m_Mnemonic[m_Count] = mnemonic;
			m_Count++;
		}

		/// <summary>
		/// Get the name of an id
		/// </summary>
		/// <param name="id">The id</param>
		/// <returns>The name, or "Undefined" when the id is unknown</returns>
		public string GetMnemonic(int id)
		{
			for(int i=0; i<m_Count; i++)
			{
				if(m_Id[i] == id)
				{
					return m_Mnemonic[i];
				}
			}
			return "Undefined";
		}

		/// <summary>
		/// Get the id of a name
		/// </summary>
		/// <param name="mnemonic">The name, null when nothing is selected</param>
		/// <returns>The id, or 0 (the id a new reference starts with) when the name is null or unknown</returns>
		public int GetId(string mnemonic)
		{
			for(int i=0; i<m_Count; i++)
			{
				if(m_Mnemonic[i] == mnemonic)
				{
					return m_Id[i];
				}
			}
			return 0;
		}

		/// <summary>
		/// Fill a combo with the names
		/// </summary>
		/// <param name="combo">The combo to fill</param>
		public void InitializeCombo(ComboBox combo)
		{
			combo.Items.Clear();
			for(int i=0; i<m_Count; i++)
			{
				combo.Items.Add(m_Mnemonic[i]);
			}
		}
	}
}
