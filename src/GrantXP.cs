using UnityEngine;

/// <summary>
/// Component with empty Start and Update and no behaviour.
/// </summary>
public class GrantXP : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
