/*
 * Displays one hat slot. Each frame it reads the hat stored for its slot from PlayerData, shows
 * the toggle sprite only while this slot is HatManager's active slot, and sets the child sprite to
 * that hat's image or to the empty-slot image.
 */
using UnityEngine;

public class HatSlot : MonoBehaviour {
	public UISlicedSprite toggle;
	public HatSlotType slot;
	private HatType hatType;
	UISlicedSprite sSprite;
	
	// Use this for initialization
	void Start () 
	{
		// Update writes to sSprite every frame, so a child UISlicedSprite must exist when Start
		// runs.
		sSprite = this.gameObject.GetComponentInChildren<UISlicedSprite>();
	}
	
	// Update is called once per frame
	void Update () {
	
		switch (slot)
		{
			case HatSlotType.HAT_SLOT_01:
				UpdateHatSlot(PlayerData.Instance.HatSlot01);
				break;
			case HatSlotType.HAT_SLOT_02:
				UpdateHatSlot(PlayerData.Instance.HatSlot02);
				break;
			case HatSlotType.HAT_SLOT_03:
				UpdateHatSlot(PlayerData.Instance.HatSlot03);
				break;
			// A DEFAULT slot never refreshes its toggle or sprite.
			case HatSlotType.DEFAULT:
				break;
		}
		
	}
	
	public void UpdateHatSlot(HatType type)
	{
		this.toggle.enabled = (slot == HatManager.Instance.ActiveSlot) ? true : false;		
		this.hatType = type;
		int newHatType = (int)type;
		// The sprite name is built from the numeric hat value, e.g. 3 gives "Hat3"; a value of 0
		// or below shows the empty "HatSlot" image.
		if (newHatType > 0) {
			this.sSprite.spriteName = "Hat" + newHatType;
		} else {
			this.sSprite.spriteName = "HatSlot";
		}
	}
}
