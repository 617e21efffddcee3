using UnityEngine;
using System.Collections;

/// <summary>
/// Physics projectile that destroys itself five seconds after Start. Once Attack sets a direction,
/// it pushes its rigidbody along that direction every frame.
/// </summary>
public class Projectile : MonoBehaviour {
	
	public Collider c1;
	public Collider c2;
	Vector3 fireDirection = Vector3.forward;
	float velocity = 55; 
	
	bool fire = false;
	
	void Start () {
		StartCoroutine( KillTimer() );
	}
	
	
	void Update () {
		if(fire)
			rigidbody.AddForce( fireDirection * velocity);
	}
	
	public void Attack( Vector3 direction )
	{
		fireDirection = direction;
		fire = true;
	}
	
	/// <summary>
	/// The five-second lifetime counts from Start, whether or not Attack was called.
	/// </summary>
	IEnumerator KillTimer()
	{
		yield return new WaitForSeconds( 5.0f );
		
		Destroy( this.gameObject );	
		
	}
}
