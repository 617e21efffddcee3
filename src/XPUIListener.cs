using UnityEngine;

public class XPUIListener : MonoBehaviour
{
    public ProgressBar bar;
    
    
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    
    void OnPress(bool isPressed)
    {
        if(isPressed)
        {
            // Pressing this object clears the player data at once, with no confirmation.
            PlayerData.Instance.ClearData();
        }
    }
}
