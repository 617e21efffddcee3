/*
 * Records an object's starting position and rotation and restores both whenever a new game starts,
 * via the board's game-event collection.
 */
using UnityEngine;

public class PositionResetter : MonoBehaviour, IGameEvents {
	Vector3 initialPosition = Vector3.zero;
	Quaternion initialRotation = Quaternion.identity;
	
	void Start()
	{
		// Captured in Start, so the pose at scene start is what later games return to.
		initialPosition = this.transform.position;
		initialRotation = this.transform.rotation;
		GameBoard.GameEvents.Subscribe(this);
	}
	
	void OnDestroy()
	{
		// Unsubscribing keeps the collection from calling a destroyed component.
		GameBoard.GameEvents.Unsubscribe(this);
	}
	// IGameEvents
	public void OnNewGame()
	{
		this.transform.position = initialPosition;
		this.transform.rotation = initialRotation;
	}
	public void OnGameOver()
	{
		
	}
	public void PlayerMoveBegin(Players CurrentPlayer)
	{
		
	}
	public void PlayerMoveEnd(Players CurrentPlayer)
	{
		
	}
	public void AttackBegin(Players AttackingPlayer)
	{
		
	}
	public void AttackEnd(Players AttackingPlayer)
	{
		
	}
}
