using UnityEngine;

/// <summary>
/// Moves the camera up or down along the world's Y axis while GameBoard.MoveCamera asks it to, and
/// puts it back where it started.
/// </summary>
public class CameraMovement : MonoBehaviour {
	public float Speed = 2.0f;
	private float direction;
	private Vector3 startPosition;
	private Quaternion startRotation;
	
	void Start () 
	{
		startPosition = transform.position;
		startRotation = transform.rotation;
	}
	
	void Update () 
	{
		transform.position += Vector3.up * (direction * Speed * Time.deltaTime);
	}
	
	public void MoveUp()
	{
		direction = 1f;
	}
	
	public void MoveDown()
	{
		direction = -1f;
	}
	
	public void StopMovement()
	{
		direction = 0f;
	}
	
	public void ResetCamera()
	{
		transform.position = startPosition;
		transform.rotation = startRotation;
	}
}
