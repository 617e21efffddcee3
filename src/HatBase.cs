/*
 * Base component for hats. Subscribe records the fighter and registers the hat with the fighter's
 * piece-event collection and with the board's game-event collection, each only if the subclass
 * implements that interface. OnDestroy undoes both registrations, so destroying the hat's
 * GameObject detaches it.
 */
using UnityEngine;

public class HatBase : MonoBehaviour
{	
	private IGamePieceEvents _eventListener;
	public FighterBase Fighter {get; private set;}
	IGameEvents _gameEventListener;

	protected void Subscribe(FighterBase FighterWithTheHat)
	{
		// The 'as' casts yield null for an interface the subclass does not implement, and that
		// registration is then skipped.
		IGamePieceEvents listener = this as IGamePieceEvents;
		IGameEvents gameEventListener = this as IGameEvents;
		this.Fighter = FighterWithTheHat;
		this._eventListener = listener;
		this._gameEventListener = gameEventListener;
		
		// Subclasses will be fighter hats
		if (Fighter && !(_eventListener == null))
			this.Fighter.EventListeners.Subscribe(this._eventListener);
		if (_gameEventListener != null)
			GameBoard.GameEvents.Subscribe(this._gameEventListener);
	}
	
	/// <summary>
	/// The Fighter check uses Unity object truthiness, so if the fighter was already destroyed only
	/// the game-event unsubscription runs.
	/// </summary>
	void OnDestroy()
	{
		if (Fighter && !(_eventListener == null))
			this.Fighter.EventListeners.Unsubscribe(this._eventListener);
	
		if (_gameEventListener != null)
			GameBoard.GameEvents.Unsubscribe(this._gameEventListener);

	}
	
	/// <summary>
	/// Subclasses override this and call Subscribe; the base version registers nothing.
	/// </summary>
	public virtual void SetHatOnFighter(FighterBase FighterWithTheHat)
	{
		
	}
}
