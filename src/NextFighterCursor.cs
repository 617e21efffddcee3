/*
 * Cursor that previews the next fighter over the hovered tile. A single instance, registered in
 * Start, backs the static methods. UpdateCursorPrefab rebuilds the preview from GameBoard's
 * next-fighter prefab; SetHoverTile moves the cursor, shows the preview only where the tile allows
 * placement and notifies the tile; HideCursor parks the cursor far off-board and clears the
 * hovered tile.
 */
using UnityEngine;

public class NextFighterCursor : MonoBehaviour {
    static NextFighterCursor _instance;
    public static Tile HoveringTile { get; private set; }
    public AudioClip MoveSound;
    public HatBase TestHat;
    FighterBase _fighter;
    AudioSource audio;
    
    public static void UpdateCursorPrefab()
    {
        if (!_instance)
            return;
        
        // DestroyImmediate removes the old preview at once, so it is never briefly shown alongside
        // the new one.
        if (_instance._fighter)
            DestroyImmediate(_instance._fighter.gameObject);
        
        _instance._fighter = Instantiate(GameBoard.Instance.NextFighterPrefab, _instance.transform.position,
                Quaternion.identity) as FighterBase;
        _instance._fighter.transform.parent = _instance.transform;
        
        if (GameBoard.Instance.CurrentPlayer == Players.Right){
            // The quaternion (0,1,0,0) is a 180-degree turn about Y, so the right player's preview
            // faces the other way.
            _instance._fighter.gameObject.transform.rotation = new Quaternion(0,1,0,0);
        }
        
        // Re-notifying the hovered tile lets it react to the new preview.
        if (HoveringTile)
            HoveringTile.OnMouseOver();
    }
    
    public static void SetHoverTile(Tile t)
    {
        if (!_instance)
            return;
        
        if (t){
            HoveringTile = t;
            _instance.transform.position = t.transform.position;
        }
        else {
            HideCursor();
            return;
        }
        
        if (_instance._fighter){
            if (!t.CanPlace && _instance._fighter.gameObject.active)
                _instance._fighter.gameObject.SetActiveRecursively(false);
            else if (t.CanPlace && !_instance._fighter.gameObject.active)
                _instance._fighter.gameObject.SetActiveRecursively(true);
        }
        
        // The tile's OnMouseOver runs twice per call, here and below, since HoveringTile is t by
        // then.
        t.OnMouseOver();
        
        if (_instance && _instance.audio && _instance.MoveSound)
            _instance.audio.PlayOneShot(_instance.MoveSound);
        
        if (HoveringTile)
            HoveringTile.OnMouseOver();
    }
    
    /// <summary>
    /// Unlike the other static methods this one does not check _instance, so it needs Start to have
    /// run.
    /// </summary>
    public static void HideCursor()
    {
        _instance.transform.position = Vector3.one * 12345;//hide far away
        HoveringTile = null;
    }
    
    void Start()
    {
        _instance = this;
        audio = GetComponent<AudioSource>();
    }
}
