/*
 * Hat component that, once set on a fighter, registers itself through HatBase for that fighter's
 * piece events and for the board's game events. Its handlers change no state.
 */
using UnityEngine;

public class DoubleDamageHat : HatBase, IGameEvents, IGamePieceEvents
{
	public DoubleDamageHat ()
	{
	
	}
	
	/// <summary>
	/// Subscribe stores the fighter in Fighter before any event can reach this hat.
	/// </summary>
	public override void SetHatOnFighter(FighterBase FighterWithTheHat)
	{
		Subscribe(FighterWithTheHat);
	}
	
	public void OnPlacement (){
	}
	
	public void OnAttack(int amount){
		
	}
	
	public void OnDamaged(int amount){
		
	}
	
	public void OnDeath(){
	}
	
	public void OnMerge(){}
	
	// IGameEvents
	public void OnNewGame()
	{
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
