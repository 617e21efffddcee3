/*
 * Ordered list of piece-event listeners for one fighter, forwarding each event to every subscriber
 * in subscription order. Subscribe ignores duplicates and Unsubscribe ignores absent items.
 */
using UnityEngine;
using System.Collections.Generic;

public class IGamePieceEventCollection {
	List<IGamePieceEvents> _list = new List<IGamePieceEvents>();
	
	public void Subscribe(IGamePieceEvents Item)
	{
		if (this._list.Contains(Item))
			return;
		
		this._list.Add(Item);
	}
	
	public void Unsubscribe(IGamePieceEvents Item)
	{
		if (!this._list.Contains(Item))
			return;
		
		this._list.Remove(Item);
	}
	
	public void Clear()
	{
		this._list.Clear();
	}

	#region IGamePieceEvents dispatch
	public void OnPlacement ()
	{
		// Listeners added or removed while a dispatch loop runs change which ones that loop
		// reaches, because Count and indexes are read live.
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnPlacement();
	}
	
	public void OnAttack (int amount)
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnAttack(amount);
	}
	
	public void OnDamaged (int amount)
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnDamaged(amount);
	}
	
	public void OnDeath ()
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnDeath();
	}
	
	public void OnMerge ()
	{
		for (int i = 0; i < _list.Count; i++)
			_list[i].OnMerge();
	}
	#endregion
}
