using UnityEngine;

/// <summary>
/// Lazily created singleton that writes chosen hats into PlayerData's hat slots in rotation,
/// refusing a hat already stored in any rotating slot. ActiveSlot exposes which slot the next hat
/// will fill.
/// </summary>
public class HatManager {
	
	// singleton structure
	private static HatManager instance = null;	
	/// <summary>
	/// Cycles 1..maxHatSlots; with maxHatSlots at 2, the third slot is never written here.
	/// </summary>
	private int currentSlot = 1;
	private int maxHatSlots = 2;
	
	private HatManager () { }
	
	public static HatManager Instance {
		get { 
			if (instance == null) {
				instance = new HatManager();
			}
			return instance;
		}
	}
	
	public HatSlotType ActiveSlot {
		// The slot number is cast directly to HatSlotType.
		get { return (HatSlotType)this.currentSlot; }
	}
	
	
	public HatType ActiveHat { get; set; }
	
	/// <summary>
	/// If type already sits in slot 1 or 2, nothing changes and the slot pointer does not advance.
	/// </summary>
	public void ApplyHat(HatType type) {
		// preventing hat dupes put in for testing purposes
		for (int i = 1; i <= maxHatSlots; i++) {
			switch ((HatSlotType)i) {
				case HatSlotType.HAT_SLOT_01:
					if (PlayerData.Instance.HatSlot01 == type) {
						return;
					}
				break;				
				case HatSlotType.HAT_SLOT_02:
					if (PlayerData.Instance.HatSlot02 == type) {
						return;
					}
				break;				
				case HatSlotType.HAT_SLOT_03:
					if (PlayerData.Instance.HatSlot03 == type) {
						return;
					}
				break;
				default:
				break;
			}	
		}
		
		
		switch ((HatSlotType)this.currentSlot) {
		case HatSlotType.HAT_SLOT_01:
			PlayerData.Instance.HatSlot01 = type;
			break;
		case HatSlotType.HAT_SLOT_02:
			PlayerData.Instance.HatSlot02 = type;
			break;
		case HatSlotType.HAT_SLOT_03:
			PlayerData.Instance.HatSlot03 = type;
			break;
		default:
			break;
		}
				
		// Example: with currentSlot 2, the hat goes to slot 2 and the pointer wraps back to 1.
		if (this.currentSlot < this.maxHatSlots) {
			this.currentSlot++;
		} else {
			this.currentSlot = 1;
		}
	}
}
