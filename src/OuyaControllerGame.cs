using UnityEngine;

/// <summary>
/// Holds a static developer ID string and a label field; its Awake and Update take no action.
/// </summary>
public class OuyaControllerGame : MonoBehaviour {
	public static string DEV_ID = "00000000-0000-0000-0000-000000000000";
    public UILabel TestLabel;

	void Awake () { }
	
	void Update () {}
}
