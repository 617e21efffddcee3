using UnityEngine;

/// <summary>
/// Target that, when hit by an object tagged "projectile", destroys it and plays its own hit
/// particles and attached animation.
/// </summary>
public class ProjectileDestroyer : MonoBehaviour {
	public ParticleSystem boxHit;
	private bool goDefaultColor;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter (Collision other)
	{
			// Collisions with anything not tagged exactly "projectile" are ignored.
			if(other.gameObject.tag.Equals("projectile")){
					Destroy (other.gameObject);
					boxHit.Play();
					animation.Play ();
			}
	}
}
