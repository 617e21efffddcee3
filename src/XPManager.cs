using UnityEngine;
using System.Collections.Generic;

public enum PanelLocation
{
	LEFT,
	CENTER,
	RIGHT
}

public class Panel : MonoBehaviour {
	
	public bool ActivePanel;
	
	public PanelLocation Location = PanelLocation.CENTER;
	
	private UISlicedSprite slicedSprite;
	
	public Vector3 destinationLocation;
	public Quaternion destinationRotation;
	
	private Color defaultColor;
	// Use this for initialization
	void Start () 
	{
		// This expects a UISlicedSprite below the panel; its starting colour is used as the active
		// shade.
		slicedSprite = (UISlicedSprite)gameObject.GetComponentInChildren<UISlicedSprite>();
		defaultColor = slicedSprite.color;
		destinationLocation = transform.localPosition;
		destinationRotation = transform.localRotation;
		
	}
	
	// Update is called once per frame
	void Update() 
	{
		//Adjust the shade of the active tile to show users where we are in the process
		slicedSprite.color = ActivePanel ? defaultColor : Color.black;
	}
	
}

public class PanelManagement : MonoBehaviour {
	
	public Panel allHats;
	public Panel filterHats;
	public Panel myHats;
	
	private Vector3 rightLoc, leftLoc, centerLoc;
	private Quaternion rightRot, leftRot, centerRot;
	public float panelSpeed = 100f;
	List<Panel> Panels = new List<Panel>();
	
	// Use this for initialization
	void Start () 
	{
		// The list order decides which panel is matched first when more than one shares a
		// Location.
		Panels.Add(allHats);
		Panels.Add(myHats);
		Panels.Add(filterHats);
		
		//getting the locations to hook up to the necessary panels
		rightLoc = GetLocation(PanelLocation.RIGHT);
		leftLoc = GetLocation(PanelLocation.LEFT);
		centerLoc = GetLocation(PanelLocation.CENTER);
		
		//getting the locations to hook up to the necessary panels
		rightRot = GetRotation(PanelLocation.RIGHT);
		leftRot = GetRotation(PanelLocation.LEFT);
		centerRot = GetRotation(PanelLocation.CENTER);
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			UpdatePanelDirection(PanelLocation.RIGHT);
		}
		
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			UpdatePanelDirection(PanelLocation.LEFT);
		}
		
		MovePanels();
	}
	
	void UpdatePanelDirection(PanelLocation location)
	{
		// The pressed direction picks the panel at that slot. It moves to the centre and becomes
		// active, and the old active panel takes the slot it left.
		foreach(Panel pan in Panels)
		{
			if(pan.ActivePanel) //Find the old Active Tile
			{
				foreach(Panel pan1 in Panels)
				{
					if(pan1.Location == location && !pan1.ActivePanel) //new span cannot be the span we want to move to center and must not be the old span
					{
						//Logic flip of the new panel to a different location than center due to a spin wheel type of design
						pan.Location = location;
						pan.destinationLocation = GetDestinationLocation(location);
						pan.destinationRotation = GetDestinationRotation(location);
						pan.ActivePanel = false;
						//Logic flip for center because the transition needs to be smooth
						pan1.Location = PanelLocation.CENTER;
						pan1.destinationLocation = centerLoc;
						pan1.destinationRotation = centerRot;
						pan1.ActivePanel = true;
						return;
					}
				}
			}
		}
	}
	
	void MovePanels()
	{
		// Lerp by deltaTime * panelSpeed eases in without a set duration. At 100 and 60 fps the
		// factor is about 1.67, which is clamped to 1, so the panels snap.
		myHats.transform.localPosition = Vector3.Lerp(myHats.transform.localPosition, myHats.destinationLocation, Time.deltaTime * panelSpeed);
		myHats.transform.localRotation = Quaternion.Slerp(myHats.transform.localRotation, myHats.destinationRotation, Time.deltaTime * panelSpeed);
		
		filterHats.transform.localPosition = Vector3.Lerp(filterHats.transform.localPosition, filterHats.destinationLocation, Time.deltaTime * panelSpeed);
		filterHats.transform.localRotation = Quaternion.Slerp(filterHats.transform.localRotation, filterHats.destinationRotation, Time.deltaTime * panelSpeed);
		
		allHats.transform.localPosition = Vector3.Lerp(allHats.transform.localPosition, allHats.destinationLocation, Time.deltaTime * panelSpeed);
		allHats.transform.localRotation = Quaternion.Slerp(allHats.transform.localRotation, allHats.destinationRotation, Time.deltaTime * panelSpeed);
	}
	
	Vector3 GetLocation(PanelLocation location)
	{
		foreach(Panel pan in Panels)
		{
			if(pan.Location == location)
			{
				return pan.transform.localPosition;
			}
		}
		return Vector3.zero;
	}
	
	Quaternion GetRotation(PanelLocation location)
	{
		foreach(Panel pan in Panels)
		{
			if(pan.Location == location)
			{
				return pan.transform.localRotation;
			}
		}
		return Quaternion.identity;
	}
	
	Vector3 GetDestinationLocation(PanelLocation location)
	{
		switch(location)
		{
			case PanelLocation.CENTER:
				return centerLoc;
				
			case PanelLocation.LEFT:
				return leftLoc;
				
			case PanelLocation.RIGHT:
				return rightLoc;
		}
		
		return Vector3.zero;
	}
	
	Quaternion GetDestinationRotation(PanelLocation location)
	{
		switch(location)
		{
			case PanelLocation.CENTER:
				return centerRot;
				
			case PanelLocation.LEFT:
				return leftRot;
				
			case PanelLocation.RIGHT:
				return rightRot;
		}
		
		return Quaternion.identity;
	}
}
