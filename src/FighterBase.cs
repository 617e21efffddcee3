using UnityEngine;

//******************************************************************************
// A fighter piece, made from a prefab. Tile.PlaceFighter instantiates it and
// registers its tile; GameBoard.AttackAsync makes it attack along its column.
//******************************************************************************
public class FighterBase : MonoBehaviour
{
    public FighterType Type;
    
    //***************************************************************************
    // The kind that a merge of three of these makes.
    //***************************************************************************
    public FighterType MergeType;
    public int DefaultHealth = 10;
    public int DamageLow = 1;
    public int DamageHigh = 3;
    public Projectile Projectile;
    
    private IGamePieceEventCollection _eventListeners = new IGamePieceEventCollection();
    
    public int Health { get; set; }
    public Tile MyTile { get; private set; }
    
    public IGamePieceEventCollection EventListeners
    {
        get { return _eventListeners; }
    }
    
    void Awake()
    {
        // Set here rather than in Start, because Tile sets Health right after Instantiate.
        Health = DefaultHealth;
    }
    
    //***************************************************************************
    // Places the fighter on its tile: the hats on it or its children start
    // acting. The cursor's preview copy is never registered, so its hats stay
    // idle.
    //***************************************************************************
    public void RegisterTile(Tile tile)
    {
        MyTile = tile;
        foreach (HatBase hat in gameObject.GetComponentsInChildren<HatBase>())
        {
            hat.SetHatOnFighter(this);
        }
        
        EventListeners.OnPlacement();
    }
    
    //***************************************************************************
    // Fires along the column toward the other half. Own pieces are passed over;
    // enemy pieces take the damage as GameBoard.DamageType decides, and what
    // no fighter took hits the enemy's base.
    //***************************************************************************
    public void Attack()
    {
        int damage = Random.Range(DamageLow, DamageHigh + 1);
        bool left = MyTile.Owner == Players.Left;
        TileDirection direction = left ? TileDirection.North : TileDirection.South;
        int rest = damage;
        Tile lastTile = MyTile;
        
        for (Tile t = MyTile.GetTileInDirection(direction); t && rest > 0; t = t.GetTileInDirection(direction))
        {
            lastTile = t;
            if (t.Owner == MyTile.Owner || !t.Fighter)
            {
                continue;
            }
            
            int taken = GameBoard.Instance.DamageType == GameBoard.DamageTypeModes.DamageFirstInLine ? rest : Mathf.Min(rest, t.Fighter.Health);
            rest -= taken;
            t.Fighter.TakeDamage(taken);
        }
        
        if (rest > 0)
        {
            ShowDamage(rest, lastTile.transform.position);
            GameBoard.Instance.GetBase(left ? Players.Right : Players.Left).Damage(rest);
        }
        
        if (Projectile)
        {
            Projectile shot = Instantiate(Projectile, transform.position, Quaternion.identity) as Projectile;
            shot.Attack(left ? Vector3.forward : Vector3.forward * -1f);
        }
        
        EventListeners.OnAttack(damage);
    }
    
    private void TakeDamage(int amount)
    {
        ShowDamage(amount, transform.position);
        Health -= amount;
        EventListeners.OnDamaged(amount);
        MyTile.UpdateHealthIndicator();
        
        if (Health <= 0)
        {
            EventListeners.OnDeath();
            MyTile.ClearFighter(true);
        }
    }
    
    private static void ShowDamage(int amount, Vector3 position)
    {
        if (GameBoard.Instance.DamageTextPrefab)
        {
            DamageText text = Instantiate(GameBoard.Instance.DamageTextPrefab, position, Quaternion.identity) as DamageText;
            text.Show(amount);
        }
    }
}
