/*
 * Enumerates a default entry and ten numbered hat types.
 */
using UnityEngine;

public enum HatType {
	DEFAULT,
	HAT_01,
	HAT_02,
	HAT_03,
	HAT_04,
	HAT_05,
	HAT_06,
	HAT_07,
	HAT_08,
	HAT_09,
	HAT_10
};
