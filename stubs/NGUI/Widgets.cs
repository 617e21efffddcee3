// Stand-in for the NGUI widgets that the game's screens use: labels, sliders and sprites, with only
// the members that the scripts call. Nothing is drawn; the host prints what they hold.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISlider : MonoBehaviour
{
	[SerializeField] float rawValue = 1f;

	/// <summary>
	/// Kept between 0 and 1, as NGUI does.
	/// </summary>
	public float sliderValue
	{
		get { return rawValue; }
		set { rawValue = Mathf.Clamp01(value); }
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName = string.Empty;
	public Color color = Color.white;
}

public class UISlicedSprite : UISprite
{
}
