using UnityEngine;

/// <summary>
/// The credits overlay that the controller's RB button toggles. Like HelpWindow, its children start
/// hidden, and Show and Hide do nothing until Start has set Instance.
/// </summary>
public class Credits : MonoBehaviour {
	static Credits Instance;
	
	public static bool Visible { get; private set; }
	
	public static void Show()
	{
		SetVisible(true);
	}
	
	public static void Hide()
	{
		SetVisible(false);
	}
	
	static void SetVisible(bool visible)
	{
		if (!Instance || Visible == visible)
			return;
		
		Visible = visible;
		foreach (Transform child in Instance.transform)
			child.gameObject.SetActiveRecursively(visible);
	}
	
	void Start()
	{
		Instance = this;
		Visible = true;
		Hide();
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
}
