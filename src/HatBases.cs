/*
 * Hat components that attach to a fighter by calling Subscribe and react to game events. The
 * auto-upgrade hat counts the owner's move starts and re-places its fighter after two of them,
 * then destroys itself. The healer hat adds HealAmount to the owner's base at the start of each of
 * the owner's moves. The bypass hat subscribes but takes no action in any of its handlers.
 */
using UnityEngine;

public class AutoUpgradeHat : HatBase, IGameEvents, IGamePieceEvents
{
    /// <summary>
    /// Number of the owner's move starts needed before the upgrade fires.
    /// </summary>
    private const int UPGRADE_INTERVAL = 2;
    
    public override void SetHatOnFighter(FighterBase FighterWithTheHat)
    {
        Subscribe(FighterWithTheHat);
    }

    private int _upgradeCounter;

    void Start()
    {

    }

    void Update()
    {

    }

    #region IGamePieceEvents
    public void OnPlacement()
    {
    }

    public void OnAttack(int amount)
    {
    }

    public void OnDamaged(int amount)
    {
    }

    public void OnDeath()
    {
    }

    public void OnMerge()
    {
    }
    #endregion

    #region IGameEvents
    public void OnNewGame()
    {

    }

    public void OnGameOver()
    {

    }

    public void PlayerMoveBegin(Players CurrentPlayer)
    {
        Debug.Log(1);

        // Counts only moves of the player who owns the fighter's tile.
        if (CurrentPlayer == Fighter.MyTile.Owner)
        {
            Debug.Log(2);
            _upgradeCounter ++;
            if (_upgradeCounter >= UPGRADE_INTERVAL)
            {
                Debug.Log(3);
                //We no longer need this hat!  Time to upgrade and destroy hat!
                this.transform.parent = null;
                Tile currentTile = Fighter.MyTile;
                Fighter.MyTile.PlaceFighter(true, Fighter.MergeType);
                currentTile.UpdateHealthIndicator();
                // Destroying the hat's own object after the upgrade means the counter cannot fire
                // a second time.
                Destroy(this.gameObject);
            }       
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
    #endregion
}

public class BaseHealerHat : HatBase, IGameEvents, IGamePieceEvents
{
    public int HealAmount = 3;

    public override void SetHatOnFighter(FighterBase FighterWithTheHat)
    {
        Subscribe(FighterWithTheHat);
    }

    #region IGamePieceEvents
    public void OnPlacement()
    {
    }

    public void OnAttack(int amount)
    {
    }

    public void OnDamaged(int amount)
    {
    }

    public void OnDeath()
    {
    }

    public void OnMerge()
    {
    }
    #endregion

    #region IGameEvents
    public void OnNewGame()
    {

    }

    public void OnGameOver()
    {

    }

    public void PlayerMoveBegin(Players CurrentPlayer)
    {
        Debug.Log(1);

        // Heals the owner's base at the start of each of the owner's moves. With HealAmount 3, one
        // hat adds 3 per turn.
        if (CurrentPlayer == Fighter.MyTile.Owner)
        {
            Debug.Log(2);
            // Heal has no upper limit, so health can rise above HealthMax.
            GameBoard.Instance.GetBase(CurrentPlayer).Heal(this.HealAmount);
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
    #endregion
}

public class BypassFightersHat : HatBase, IGameEvents, IGamePieceEvents
{
    public override void SetHatOnFighter(FighterBase FighterWithTheHat)
    {
        Subscribe(FighterWithTheHat);
    }

    #region IGamePieceEvents
    public void OnPlacement()
    {
    }

    public void OnAttack(int amount)
    {
    }

    public void OnDamaged(int amount)
    {
    }

    public void OnDeath()
    {
    }

    public void OnMerge()
    {
    }
    #endregion

    #region IGameEvents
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
    #endregion
}
