/*
 * Ordered list of game-event listeners that forwards each event to every subscriber in
 * subscription order. Subscribe ignores a duplicate and Unsubscribe ignores an absent item, so
 * each listener is called at most once per event.
 */
using UnityEngine;
using System.Collections.Generic;

public class IGameEventCollection {
	List<IGameEvents> _list = new List<IGameEvents>();
	
	public void Subscribe(IGameEvents Item)
	{
		if (this._list.Contains(Item))
			return;
		
		this._list.Add(Item);
	}
	
	public void Unsubscribe(IGameEvents Item)
	{
		if (!this._list.Contains(Item))
			return;
		
		this._list.Remove(Item);
	}
	
	public void Clear()
	{
		this._list.Clear();
	}
	
	#region IGameEvents dispatch
	public void OnNewGame ()
	{
		// Count is re-read on each pass, so a listener added during dispatch is called in the same
		// pass, while removing one at or before the current index shifts later items down and the
		// next one is passed over.
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnNewGame();
	}
	public void OnGameOver ()
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnGameOver();
	}
	public void PlayerMoveBegin(Players CurrentPlayer)
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].PlayerMoveBegin(CurrentPlayer);
	}
	public void PlayerMoveEnd(Players CurrentPlayer)
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].PlayerMoveEnd(CurrentPlayer);
	}
	public void AttackBegin(Players AttackingPlayer)
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].AttackBegin(AttackingPlayer);
	}
	public void AttackEnd(Players AttackingPlayer)
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].AttackEnd(AttackingPlayer);
	}
	#endregion
}
