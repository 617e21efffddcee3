/*
 * Enumerates a default entry and three numbered hat slots.
 */
using UnityEngine;

public enum HatSlotType {
	DEFAULT,
	HAT_SLOT_01,
	HAT_SLOT_02,
	HAT_SLOT_03
};
