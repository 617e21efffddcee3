using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the damage of one hit where it landed, then removes itself.
/// </summary>
public class DamageText : MonoBehaviour {
	public UILabel Label;
	public float Duration = 1.0f;
	
	void Start () {
		StartCoroutine( KillTimer() );
	}
	
	public void Show( int amount )
	{
		Label.text = amount.ToString();
	}
	
	IEnumerator KillTimer()
	{
		yield return new WaitForSeconds( Duration );
		
		Destroy( this.gameObject );
	}
}
