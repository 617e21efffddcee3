/*
 * One-shot hat: when the player who owns the fighter's tile begins a move, it doubles the
 * fighter's health from its default, refreshes the tile's health indicator, then destroys itself.
 */
using UnityEngine;

public class DoubleHealthHat : HatBase, IGameEvents, IGamePieceEvents
{
	public DoubleHealthHat ()
	{
	
	}
	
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
		if (Fighter.MyTile.Owner == CurrentPlayer) {
			// Health is set from DefaultHealth rather than from the current value, so 5 default
			// gives 10 whatever damage came before.
			Fighter.Health = Fighter.DefaultHealth * 2;
			this.Fighter.MyTile.UpdateHealthIndicator();
		
			// Destroying the object runs HatBase.OnDestroy, which unsubscribes this hat so the
			// bonus is not applied again.
			GameObject.Destroy(this.gameObject);
		}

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
