/*
 * Singleton view over PlayerPrefs for saved player progress. Each property reads or writes
 * PlayerPrefs on every access with no caching, so changes are visible at once to every caller.
 * Unset keys read as Level 1, XP 0, HatType.DEFAULT slots and an empty owned-item string.
 */
using UnityEngine;
using GarreLio;

public class PlayerData {
	
	// singleton structure
	private static PlayerData instance = null;
	private PlayerData () {}
	public static PlayerData Instance {
		get { 
			if (instance == null)
			{
				instance = new PlayerData ();
			}
			return instance;
		}
	}
	
	
	// setters/getters
	public string[] OwnedItems {
		// Owned items are saved as one comma-joined string and split back on read using the
		// GarreLio extension methods.
		get { return PlayerPrefs.GetString ("OwnedItems", string.Empty).SELREVEXToStringArray(); }
		set { PlayerPrefs.SetString ("OwnedItems", value.SELREVEXToDelimitedString(',')); }
	}
	
	public HatType HatSlot01 {
		// Unset slots read as HatType.DEFAULT.
		get { return (HatType)PlayerPrefs.GetInt("HatSlot01", (int)HatType.DEFAULT); }
		set { PlayerPrefs.SetInt("HatSlot01", (int)value); }
	}
	
	public HatType HatSlot02 {
		get { return (HatType)PlayerPrefs.GetInt("HatSlot02", (int)HatType.DEFAULT); }
		set { PlayerPrefs.SetInt("HatSlot02", (int)value); }
	}
	
	public HatType HatSlot03 {
		get { return (HatType)PlayerPrefs.GetInt("HatSlot03", (int)HatType.DEFAULT); }
		set { PlayerPrefs.SetInt("HatSlot03", (int)value); }
	}
	
	public int Level {
		// Level starts at 1, not 0; ProgressBar derives XP thresholds from it.
		get { return PlayerPrefs.GetInt("Level", 1); }
		set { PlayerPrefs.SetInt("Level", value); }
	}
	
	public int XP {
		get { return PlayerPrefs.GetInt("XP", 0); }
		set { PlayerPrefs.SetInt("XP", value); }
	}
	
	
	// methods
	public void ClearData(){
		// DeleteAll removes every PlayerPrefs key, not only the ones this class uses.
		PlayerPrefs.DeleteAll();
	}
}
