/*
 * Runs a two-player board game: it builds a grid of SizeX by SizeY*2 tiles split between Left and
 * Right, deals each turn a queue of random fighter types, and cycles through placement, a
 * row-by-row attack and a player switch. RecordPlacement starts Attack once the queue is empty.
 * The attack coroutine ends by calling SwitchCurrentPlayers unless the game is over, and that call
 * refills the queue for the next player. Right's turns run through RunAIAsync in single-player
 * mode. The static Instance, set in Start, is the access point that GetTile, GetFighterPrefab and
 * other classes read. Turn, attack and game events go out through the static GameEvents
 * collection.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GameBoard : MonoBehaviour
{
    public const int MATCH_COUNT = 3;
    /// <summary>
    /// Shared by every board instance. This class raises PlayerMoveBegin/End, AttackBegin/End,
    /// OnNewGame and OnGameOver through it.
    /// </summary>
    public static IGameEventCollection GameEvents = new IGameEventCollection();
    private const int PLAYER_HEALTH = 100;
    /// <summary>
    /// Seconds between the attack of one row and the next. RunAIAsync adds 0.4 to it, so the AI
    /// waits 1.2 seconds before each placement.
    /// </summary>
    private const float TIME_BETWEEN_ATTACKS = 0.8f;
    /// <summary>
    /// Pieces dealt per normal turn. LoadUpFighterQueue uses it when no override count is passed.
    /// </summary>
    private const int MOVES_PER_TURN = 5;
    /// <summary>
    /// Each player owns SizeY rows, so the grid is SizeX by SizeY*2. With the defaults that is 4 by
    /// 10, or 40 tiles.
    /// </summary>
    public int SizeX = 4;
    public int SizeY = 5;
    public float TileSize = 1.0f;
    public Tile Tile;
    public Material BlackTileMaterial;
    public Material WhiteTileMaterial;
    public GameModes Mode = GameModes.SinglePlayer;
    public Players CurrentPlayer = Players.Left;
    /// <summary>
    /// Pieces left for the current turn, in the order they are placed. LoadUpFighterQueue replaces
    /// it at each switch.
    /// </summary>
    private Queue<FighterType> FighterPieceQueue = new Queue<FighterType>();
    public MergeType MergingType = MergeType.Cluster4;
    public bool activateAutoBenchCam = true;
    public DamageTypeModes DamageType = DamageTypeModes.FallThrough;
    public NextPieceVisibilityModes NextPieceVisibility = NextPieceVisibilityModes.ShowFullSet;
    public HealthMergeModes HealthMergeMode = HealthMergeModes.MergeDefaultHealth;
    /// <summary>
    /// With ReducedFirstMoves, the opening turn of a new game deals 3 pieces instead of
    /// MOVES_PER_TURN.
    /// </summary>
    public HandicapModes Handicap = HandicapModes.ReducedFirstMoves;
    private bool hasUsedHandicap = false;

    public FighterBase FighterNovicePrefab;
    public FighterBase FighterIntermediatePrefab;
    public FighterBase FighterAdvancedPrefab;
    public FighterBase FighterSpecialistPrefab;
    public FighterBase FighterDefense1Prefab;
    public FighterBase FighterDefense2Prefab;
    public FighterBase FighterDefense3Prefab;
    public FighterBase FighterDefense4Prefab;
    public UIHealthBar HealthBarBlack;
    public UIHealthBar HealthBarWhite;
    public PlayerBase BaseBlack;
    public PlayerBase BaseWhite;
    public DamageText DamageTextPrefab;
    public NextFighterCursor NextFighterCursorPrefab;

    public enum HandicapModes { None, ReducedFirstMoves }
    public enum NextPieceVisibilityModes { ShowNone, ShowFullSet }
    public enum AIModes { Dumb, RowChecker, RandomSwitcher }
    public enum HealthMergeModes { MergeActual, MergeDefaultHealth, MergeDefaultAndExtra }
    public enum MergeType { Directional, Cluster8, Cluster4 }
    public enum DamageTypeModes { DamageFirstInLine, FallThrough }

    /// <summary>
    /// Set in Start and cleared in OnDestroy. Static members read through it before Start has run
    /// will see null.
    /// </summary>
    public static GameBoard Instance { get; private set; }
    public Tile PreviousPlacedTile { get; set; }
    public bool GameOver { get; set; }
    public Players WinningPlayer { get; set; }
    /// <summary>
    /// Indexed [x, y]. Rows with y below SizeY belong to Left and the rest belong to Right.
    /// </summary>
    public Tile[,] Tiles { get; private set; }
    /// <summary>
    /// Holds the same tiles as Tiles in x-major order: (0,0), (0,1) … (0,SizeY*2-1), then (1,0) and
    /// on. GetDefaultTile and the AI scan it in this order.
    /// </summary>
    public List<Tile> TileFlatList { get; private set; }

    public Camera mainCamera;
    public Camera benchCamera;
    private Transform trans;
    private CameraMovement cameraMovement;
    
    /// <summary>
    /// Set true while the AI places pieces and while an attack plays out, and set back to false
    /// when each of them ends.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool BlockInput { get; set; }

    /// <summary>
    /// Returns a snapshot array in dequeue order, so changing it leaves the queue as it was. It
    /// reads the queue through Instance, not this.
    /// </summary>
    public FighterType[] FighterQueue
    {
        get
        {
            FighterType[] queue = new FighterType[FighterPieceQueue.Count];
            int currId = 0;
            foreach (FighterType fighterType in GameBoard.Instance.FighterPieceQueue)
            {
                queue[currId] = fighterType;
                currId++;
            }

            return queue;
        }
    }

    /// <summary>
    /// Peeks without removing, and returns FighterType.None when the queue is empty.
    /// </summary>
    public FighterType NextFighter
    {
        get
        {
            if (this.FighterPieceQueue.Count == 0)
            {
                return FighterType.None;
            }

            return this.FighterPieceQueue.Peek();
        }
    }

    /// <summary>
    /// Null when the queue is empty, because GetFighterPrefab maps None to null.
    /// </summary>
    public FighterBase NextFighterPrefab
    {
        get
        {
            return GetFighterPrefab(NextFighter);
        }
    }

    // Spawns the tiles per x, y coordinate specified
    private void GenerateGameBoard()
    {
        TileFlatList = new List<Tile>();
        // The y dimension covers both players' halves, hence SizeY * 2.
        Tiles = new Tile[SizeX, SizeY * 2];

        Vector3 offset = new Vector3(SizeX * TileSize / 2.0f, 0, SizeY * TileSize / 2.0f);

        for (int x = 0; x < SizeX; x++)
        {
            for (int y = 0; y < SizeY * 2; y++)
            {
                // Tiles sit at whole multiples of TileSize from the world origin on x and z, at
                // the board's own height.
                Vector3 position = new Vector3(x * TileSize, transform.position.y, y * TileSize);
                Tiles[x, y] = Instantiate(Tile, position, Quaternion.identity) as Tile;
                Tiles[x, y].transform.parent = this.trans;
                Tiles[x, y].gameObject.name = "Cell " + x.ToString() + ", " + y.ToString();
                Tiles[x, y].SetXY(x, y);
                TileFlatList.Add(Tiles[x, y]);
            }
        }
    }

    /// <summary>
    /// Must run before any other grid access, since Tiles and TileFlatList are created here.
    /// Example with SizeY = 5: rows 0–4 go to Left and rows 5–9 go to Right.
    /// </summary>
    public void LoadMap()
    {
        GenerateGameBoard();

        for (int x = 0; x < SizeX; x++)
        {
            for (int y = 0; y < SizeY * 2; y++)
            {
                if (y < SizeY)
                {
                    Tiles[x, y].SetTileType(Players.Left);
                }
                else
                {
                    Tiles[x, y].SetTileType(Players.Right);
                }
            }
        }
    }

    /// <summary>
    /// Any exception while indexing, such as an out-of-range x or y, returns null instead. Callers
    /// use that null to detect the edge of the board.
    /// </summary>
    public static Tile GetTile(int x, int y)
    {
        try
        {
            return GameBoard.Instance.Tiles[x, y];
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Shows the bench camera first when auto bench cam is on. AttackAsync switches back to the
    /// main camera when it ends.
    /// </summary>
    public void Attack()
    {
        if (activateAutoBenchCam)
        {
            ShowBenchCamera(true);
        }

        StartCoroutine(AttackAsync());
    }

    /// <summary>
    /// On the first run of a game the current player stays as it is (NewGame sets Left) and only
    /// the queue is dealt. Later runs flip Left and Right and then deal a full MOVES_PER_TURN
    /// queue.
    /// </summary>
    private void SwitchCurrentPlayers(bool FirstRun = false)
    {
        // Raised for the player whose turn is ending, before CurrentPlayer changes.
        GameEvents.PlayerMoveEnd(CurrentPlayer);
        if (FirstRun)
        {
            // default(int?) is null, so without the handicap LoadUpFighterQueue falls back to
            // MOVES_PER_TURN.
            LoadUpFighterQueue(this.Handicap == HandicapModes.ReducedFirstMoves ? 3 : default(int?));
        }
        else
        {
            this.CurrentPlayer = (this.CurrentPlayer == Players.Left) ? Players.Right : Players.Left;
            LoadUpFighterQueue();
        }

        SetHoverTileToDefault();
        HUD.DisplayCurrentPlayerMove(CurrentPlayer);
        // StartCoroutine runs RunAIAsync up to its first yield before PlayerMoveBegin below is
        // raised.
        if (CurrentPlayer == Players.Right && Mode == GameModes.SinglePlayer)
        {
            StartCoroutine(RunAIAsync());
        }

        GameEvents.PlayerMoveBegin(CurrentPlayer);
    }

    public void SetHoverTileToDefault()
    {
        Tile defaultHoverTile = GetDefaultTile();
        if (defaultHoverTile)
        {
            NextFighterCursor.SetHoverTile(defaultHoverTile);
        }
    }
    /// <summary>
    /// Returns the first placeable tile in TileFlatList order, or null if none can take a piece.
    /// </summary>
    public Tile GetDefaultTile()
    {
        return TileFlatList.Where(tile => tile.CanPlace).FirstOrDefault();
    }

    /// <summary>
    /// Chooses how RunAIAsync picks tiles. RandomSwitcher chooses between the other two modes anew
    /// for each piece.
    /// </summary>
    public AIModes ComputerAI;
    private System.Collections.IEnumerator RunAIAsync()
    {
        // Places every queued piece for Right, one every 1.2 seconds, and then attacks. If Right
        // has no empty tile left, it attacks at once with the pieces it still holds.
        BlockInput = true;
        NextFighterCursor.HideCursor();

        while (FighterPieceQueue.Count > 0)
        {
            List<Tile> openTiles = TileFlatList.Where(t => t.Owner == Players.Right && !t.Fighter).ToList();
            if (openTiles.Count == 0)
            {
                Debug.Log("No more moves available. Forfeiting AI's turn.");
                Attack();
                yield break;
            }

            Tile tileToPlace = null;
            AIModes aim = ComputerAI;
            if (aim == AIModes.RandomSwitcher)
            {
                // Range(0, 100) gives 0–99, so values 71–99 (29 in 100) pick RowChecker and the
                // rest pick Dumb.
                aim = Random.Range(0, PLAYER_HEALTH) > 70 ? AIModes.RowChecker : AIModes.Dumb;
            }

            switch (aim)
            {
                case AIModes.Dumb:
                    tileToPlace = openTiles[Random.Range(0, openTiles.Count)];
                    break;

                case AIModes.RowChecker:
                    var OpenTilesToPlace = new List<Tile>();
                    float lastDamage = 0f;
                    float lastDefense = 0f;
                    // Walks each x column across both halves. Empty tiles of the current player
                    // become candidates, and the enemy fighters in that column add to its damage
                    // and health totals.
                    for (int rowId = 0; rowId < SizeX; rowId++)
                    {
                        var CurrentTilesToPlace = new List<Tile>();
                        float currDamage = 0f;
                        float currDefense = 0f;
                        for (int colId = 0; colId < SizeY * 2; colId++)
                        {
                            Tile t = Tiles[rowId, colId];
                            if (t.Owner == CurrentPlayer && !t.Fighter)
                            {
                                CurrentTilesToPlace.Add(t);
                            }
                            else if (t.Owner != CurrentPlayer)
                            {
                                FighterBase f = t.Fighter;
                                if (f)
                                {
                                    // Mean of the fighter's low and high damage. For example, 4
                                    // and 8 add 6.
                                    currDamage += (f.DamageHigh + f.DamageLow) / 2f;
                                    currDefense += f.Health;
                                }
                            }
                        }

                        // The next piece's enum name is tested for the text "def", so a defence
                        // type sets isDefense true here.
                        bool isDefense = FighterPieceQueue.Peek().ToString().ToLower().Contains("def");
                        if (CurrentTilesToPlace.Count > 0)
                        {
                            // A candidate line replaces the previous choice only when its enemy
                            // total beats the best line seen so far.
                            if (isDefense && currDefense > lastDefense)
                            {
                                OpenTilesToPlace.Clear();
                                OpenTilesToPlace.AddRange(CurrentTilesToPlace.ToArray());
                                lastDefense = currDefense;
                            }
                            else if (!isDefense && currDamage > lastDamage)
                            {
                                OpenTilesToPlace.Clear();
                                OpenTilesToPlace.AddRange(CurrentTilesToPlace.ToArray());
                                lastDamage = currDamage;
                            }
                        }

                        Debug.Log("Has to place: " + OpenTilesToPlace.Count);

                        // Runs after every column, so tileToPlace ends up taken from the best
                        // column found. Candidates are in ascending y order. For Right, a defence
                        // piece takes the highest y, the far end of the column, and other pieces
                        // take the lowest y, next to Left's half.
                        if (OpenTilesToPlace.Count > 0)
                        {
                            if (isDefense)
                            {
                                tileToPlace = OpenTilesToPlace[OpenTilesToPlace.Count - 1];
                            }
                            else
                            {
                                tileToPlace = OpenTilesToPlace[0];
                            }
                        }
                    }

                    // Covers the case where no column has enemy fighters, since totals of 0 never
                    // beat the starting 0.
                    if (tileToPlace == null)
                    {
                        tileToPlace = openTiles[Random.Range(0, openTiles.Count)];
                    }

                    break;
            }

            yield return new WaitForSeconds(TIME_BETWEEN_ATTACKS + 0.4f);

            Tile tile = openTiles[Random.Range(0, openTiles.Count)];
            tileToPlace.PlaceFighter(true);
            tileToPlace.UpdateHealthIndicator();
        }

        // Input is released before the attack begins, and AttackAsync then blocks it again.
        BlockInput = false;
        Attack();
    }

    /// <summary>
    /// Fires the current player's rows in turn, starting at the row next to the centre and moving
    /// outwards. All fighters in a row attack together, then the routine waits
    /// TIME_BETWEEN_ATTACKS. Rows with no fighters cost no wait.
    /// </summary>
    private System.Collections.IEnumerator AttackAsync()
    {
        BlockInput = true;
        GameEvents.AttackBegin(CurrentPlayer);
        if (CurrentPlayer == Players.Right)
        {
            // With SizeY = 5, Right fires rows 5 through 9.
            for (int y = SizeY; y < (SizeY * 2); y++)
            {
                List<FighterBase> fighters = new List<FighterBase>();
                for (int x = 0; x < SizeX; x++)
                {
                    Tile t = GameBoard.GetTile(x, y);
                    if (t.Owner == CurrentPlayer && t.Fighter)
                    {
                        fighters.Add(t.Fighter);
                    }
                }

                if (fighters.Count > 0)
                {
                    fighters.ForEach(f => f.Attack());
                    yield return new WaitForSeconds(TIME_BETWEEN_ATTACKS);
                }
            }
        }
        else
        {
            // With SizeY = 5, Left fires rows 4 down to 0.
            for (int y = SizeY - 1; y > -1; y--)
            {
                List<FighterBase> fighters = new List<FighterBase>();
                for (int x = 0; x < SizeX; x++)
                {
                    Tile t = GameBoard.GetTile(x, y);
                    if (t.Owner == CurrentPlayer && t.Fighter)
                    {
                        fighters.Add(t.Fighter);
                    }
                }

                if (fighters.Count > 0)
                {
                    fighters.ForEach(f => f.Attack());
                    yield return new WaitForSeconds(TIME_BETWEEN_ATTACKS);
                }
            }
        }

        // The camera and input are restored before the switch, so the next turn starts on the main
        // view.
        ShowBenchCamera(false);
        GameEvents.AttackEnd(CurrentPlayer);
        BlockInput = false;
        // Once an attack has ended the game, the players no longer switch.
        if (!GameOver)
        {
            SwitchCurrentPlayers();
        }
    }

    /// <summary>
    /// Resets both bases to PLAYER_HEALTH and clears every fighter, then deals Left's opening
    /// queue. The grid must already exist, because ClearAllFighters indexes Tiles.
    /// </summary>
    public void NewGame()
    {
        BaseBlack = new PlayerBase(Players.Right, PLAYER_HEALTH, HealthBarBlack);
        BaseWhite = new PlayerBase(Players.Left, PLAYER_HEALTH, HealthBarWhite);
        // SwitchCurrentPlayers(true) keeps this value, so Left always moves first in a new game.
        CurrentPlayer = Players.Left;
        GameOver = false;
        ClearAllFighters();
        BaseBlack.Refresh(Players.Right, PLAYER_HEALTH, HealthBarBlack);
        BaseWhite.Refresh(Players.Left, PLAYER_HEALTH, HealthBarWhite);
        SwitchCurrentPlayers(true);

        EndGameReview.Hide();

        HUD.Refresh();
    }

    /// <summary>
    /// OnNewGame is raised only after the board has been reset and the first queue dealt.
    /// </summary>
    public void NewGame(GameModes gameMode)
    {
        this.Mode = gameMode;

        NewGame();

        GameEvents.OnNewGame();
    }

    private void ClearAllFighters()
    {
        for (int x = 0; x < Tiles.GetLength(0); x++)
        {
            for (int y = 0; y < Tiles.GetLength(1); y++)
            {
                Tiles[x, y].ClearFighter(true);
            }
        }
    }

    /// <summary>
    /// Updates the piece count. An empty queue starts the attack, and otherwise the cursor moves on
    /// to the next piece.
    /// </summary>
    public void RecordPlacement()
    {
        HUD.ChangePiecesCount();
        if (FighterPieceQueue.Count == 0)
        {
            Attack();
        }
        else
        {
            NextFighterCursor.UpdateCursorPrefab();
        }
    }

    /// <summary>
    /// Discards any pieces left over and deals a fresh queue, then resets the HUD count, cursor
    /// prefab and hover tile.
    /// </summary>
    public void LoadUpFighterQueue(int? queueOverride = null)
    {
        this.FighterPieceQueue.Clear();
        FighterPieceQueue = new Queue<FighterType>();
        // Counts i down from the requested number while i - 1 >= 0, which deals exactly that many
        // pieces. For example, 3 gives i = 3, 2, 1. An override of zero or less leaves the queue
        // empty.
        for (int i = (queueOverride == null) ? MOVES_PER_TURN : queueOverride.Value; i - 1 >= 0; i--)
        {
            FighterPieceQueue.Enqueue(GetRandomFighter());
        }

        HUD.ChangePiecesCount();
        NextFighterCursor.UpdateCursorPrefab();
        NextFighterCursor.SetHoverTile(GetDefaultTile());
    }
    
    public FighterType GetRandomFighter()
    {
        // Range(0, 1000) returns 0 to 999, so the odds are Offense1 600/1000, Defense1 300/1000,
        // Offense2 70/1000, Defense2 20/1000, Offense3 8/1000 and Defense3 2/1000.
        int rand = Random.Range(0, 1000);
        if (rand < 600)
        {
            return FighterType.Offense1;
        }
        else if (rand < 900)
        {
            return FighterType.Defense1;
        }
        else if (rand < 970)
        {
            return FighterType.Offense2;
        }
        else if (rand < 990)
        {
            return FighterType.Defense2;
        }
        else if (rand < 998)
        {
            return FighterType.Offense3;
        }
        else
        {
            return FighterType.Defense3;
        }
    }

    /// <summary>
    /// Returns FighterType.None instead of throwing when the queue is empty.
    /// </summary>
    public FighterType DequeueNextFighter()
    {
        if (this.FighterPieceQueue.Count == 0)
        {
            return FighterType.None;
        }

        return this.FighterPieceQueue.Dequeue();
    }

    /// <summary>
    /// Left maps to BaseWhite and Right to BaseBlack, the pairing set in NewGame.
    /// </summary>
    public PlayerBase GetBase(Players player)
    {
        switch (player)
        {
            case Players.Left:
                return this.BaseWhite;
            case Players.Right:
                return this.BaseBlack;
            default:
                return null;
        }
    }

    /// <summary>
    /// AttackAsync reads this flag at its end and stops switching players once it is set.
    /// </summary>
    public void SetGameOver()
    {
        this.GameOver = true;

        GameEvents.OnGameOver();
    }

    /// <summary>
    /// A zero input stops the camera, a positive one moves it up and a negative one moves it down.
    /// </summary>
    public void MoveCamera(float movement)
    {
        if (movement == 0f)
        {
            this.cameraMovement.StopMovement();
        }

        if (movement > 0f)
        {
            this.cameraMovement.MoveUp();
        }

        if (movement < 0f)
        {
            this.cameraMovement.MoveDown();
        }
    }

    public void ResetCamera()
    {
        this.cameraMovement.ResetCamera();
    }

    /// <summary>
    /// The two cameras always take opposite enabled states, so only one view is active.
    /// </summary>
    public void ToggleBenchCamera()
    {
        this.showBenchCam = !this.showBenchCam;
        this.mainCamera.enabled = !this.showBenchCam;
        this.benchCamera.enabled = this.showBenchCam;
    }

    private bool showBenchCam = false;
    /// <summary>
    /// Sets the view directly rather than toggling it. Attack passes true and AttackAsync passes
    /// false at its end.
    /// </summary>
    public void ShowBenchCamera(bool show)
    {
        Debug.Log(show);
        this.showBenchCam = show;
        this.mainCamera.enabled = !this.showBenchCam;
        this.benchCamera.enabled = this.showBenchCam;
    }

    /// <summary>
    /// Publishes Instance and builds the board but starts no game. NewGame must be called to deal
    /// pieces and set up the bases.
    /// </summary>
    private void Start()
    {
        Instance = this;
        trans = this.transform;
        GameOver = false;
        this.cameraMovement = this.mainCamera.GetComponentInChildren<CameraMovement>();
    
        //Load maps
        LoadMap();
    }

    /// <summary>
    /// Draws a wire box of SizeX by SizeY tiles, one player's half, centred on the board's
    /// transform.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.DrawWireCube(transform.position, new Vector3(SizeX * TileSize, 0, SizeY * TileSize));
    }

    private void OnDestroy()
    {
        GameBoard.Instance = null;
    }

    private void Update()
    {
    }

    private FighterType fighterHack = FighterType.Offense1;

    /// <summary>
    /// Static, so it needs Instance to be set. None and any type without a case here return null.
    /// </summary>
    public static FighterBase GetFighterPrefab(FighterType fighterType)
    {
        switch (fighterType)
        {
            case FighterType.Offense1:
                return Instance.FighterNovicePrefab;
            case FighterType.Offense2:
                return Instance.FighterIntermediatePrefab;
            case FighterType.Offense3:
                return Instance.FighterAdvancedPrefab;
            case FighterType.Offense4:
                return Instance.FighterSpecialistPrefab;
            case FighterType.Defense1:
                return Instance.FighterDefense1Prefab;
            case FighterType.Defense2:
                return Instance.FighterDefense2Prefab;
            case FighterType.Defense3:
                return Instance.FighterDefense3Prefab;
            case FighterType.Defense4:
                return Instance.FighterDefense4Prefab;
            default:
                return null;
        }
    }
}
