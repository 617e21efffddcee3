/*
 * Static show/hide switch for a help panel. Start registers the instance and caches its direct
 * children; Show and Hide then activate or deactivate all of them, acting only when Visible
 * changes. Both do nothing until Start has run or after the instance is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpWindow : MonoBehaviour {	
	List<GameObject> Children;
	public static HelpWindow Instance;
	
	public static bool Visible { get; private set; }

	public static void Show()
	{
		if (!Instance)
			return;

		if (Visible == false){
			Visible = true;
			Instance.Children.ForEach(c => c.SetActiveRecursively(true));
		}
	}
	
	public static void Hide()
	{
		if (!Instance)
			return;

		if (Visible == true){
			Visible = false;
			Instance.Children.ForEach(c => c.SetActiveRecursively(false));
		}
	}
	
	void Start()
	{
		Instance = this;
		
		RefreshChildrenList();
		
		// Forcing Visible true first makes Hide actually run, so every child starts inactive.
		Visible = true;
		Hide();
	}
	
	void RefreshChildrenList()
	{
		Children = new List<GameObject>();
		
		// Iterating a Transform visits only its direct children.
		foreach (Transform child in transform)
		{
			if (child != this.transform)
				Children.Add(child.gameObject);
		}
	}
	
	void OnDestroy()
	{
		// Clearing Instance turns later Show and Hide calls into no-ops.
		Instance = null;
	}
}
