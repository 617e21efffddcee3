/*
 * Plays the game scene through Host, which starts a named scene and runs text commands such as
 * clicks, key names, "ouya" buttons, mouse scrolls, waits and hits, and checks the board through
 * GameBoard.Instance and the text that Host.Screen returns. Most tests seed Random before
 * starting, so piece draws and rolled damage repeat from run to run. Helpers either put pieces
 * straight onto tiles with PlaceFighter or play out a whole turn by clicking the default tile
 * until the queue is empty and then waiting. Parallel runs are turned off for the assembly because
 * GameBoard.Instance, Random and the engine's input and prefs are static and shared by every test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game scene as the example builds it, played through its typed input.
/// </summary>
public class BoardTests
{
    /// <summary>
    /// Read on each use rather than kept, so it follows whatever GameBoard.Instance holds after a
    /// Host.Start, a new game or a level load.
    /// </summary>
    static GameBoard Board
    {
        get { return GameBoard.Instance; }
    }

    /// <summary>
    /// In these tests y runs along the line of attack: the left side's pieces sit at small y and
    /// the right side's at y 5 and up.
    /// </summary>
    static Tile Cell(int x, int y)
    {
        return GameBoard.GetTile(x, y);
    }

    /// <summary>
    /// Each string is passed to Host.Run as one command; an empty string runs a command with no
    /// input, used between two presses of the same key or button.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>
    /// The seed is set before the scene is built so that the scene's first draws already come from
    /// the repeatable sequence.
    /// </summary>
    static void StartGame(string command, int seed = 1)
    {
        Random.seed = seed;
        Host.Start("scene");
        Host.Run(command);
    }

    /// <summary>
    /// Places the side's queued pieces on its first open tiles, then lets the attack run.
    /// </summary>
    static void PlayTurn(int seconds = 5)
    {
        // Board is tested with Unity's bool conversion, so the loop also stops once the board
        // object has been destroyed; otherwise each pass clicks one tile and the loop ends when
        // the queue is empty.
        while (Board && Board.FighterQueue.Length > 0)
        {
            Host.Run("click " + Board.GetDefaultTile().name);
        }
        Host.Run("wait " + seconds);
    }

    /// <summary>
    /// Left's first attack brings the right base to 0.
    /// </summary>
    static void LeftWins()
    {
        // The right base starts at 100, so 99 damage leaves it at 1 and any hit from the coming
        // attack finishes it.
        Board.GetBase(Players.Right).Damage(99);
        PlayTurn(3);
    }

    static FighterBase Place(int x, int y, FighterType type)
    {
        // The tile's Fighter is read after placing, so when the new piece merges, the merged piece
        // that ends up on this tile is returned.
        Cell(x, y).PlaceFighter(true, type);
        return Cell(x, y).Fighter;
    }

    [Theory]
    [InlineData("click Single_Player_Button", GameModes.SinglePlayer, "Your Turn")]
    [InlineData("ouya U", GameModes.SinglePlayer, "Your Turn")]
    [InlineData("click Two_Player_Button", GameModes.Versus, "Left Player's Turn")]
    [InlineData("ouya Y", GameModes.Versus, "Left Player's Turn")]
    public void AModeButtonStartsANewGame(string command, GameModes mode, string turn)
    {
        StartGame(command);

        string screen = Host.Screen();
        Assert.Equal(mode, Board.Mode);
        Assert.Equal(Players.Left, Board.CurrentPlayer);
        Assert.Equal(3, Board.FighterQueue.Length);
        Assert.Contains("left base 100/100, right base 100/100", screen);
        Assert.Contains("Left Base: 100/100", screen);
        Assert.Contains("Turn: " + turn, screen);
        // Three screen lines name a clone followed by a bracket, as many as the three pieces in
        // the new queue.
        Assert.Equal(3, screen.Split('\n').Count(line => line.Contains("(Clone): [")));
        Assert.DoesNotContain("Single_Player_Button", screen);
        Assert.False(EndGameReview.Visible);
    }

    [Fact]
    public void TheQueueCanDrawEveryKindOfPiece()
    {
        StartGame("click Two_Player_Button", 7);

        // Three thousand draws from seed 7 must include the two higher kinds that are checked; the
        // test only checks that they occur, not how often.
        List<FighterType> drawn = Enumerable.Range(0, 3000).Select(i => Board.GetRandomFighter()).ToList();

        Assert.Contains(FighterType.Offense3, drawn);
        Assert.Contains(FighterType.Defense3, drawn);
    }

    [Fact]
    public void TheCursorMovesByKeysStickDpadAndMouse()
    {
        StartGame("click Two_Player_Button");
        Assert.Same(Cell(0, 0), NextFighterCursor.HoveringTile);

        Play("LeftArrow", "", "DownArrow", "ouya DPU", "ouya DPR");
        Assert.Same(Cell(2, 0), NextFighterCursor.HoveringTile);

        // The stick is put back to 0 after one command, so it moves the cursor only during that
        // one frame and not in later commands.
        OuyaSDK.MoveStick(OuyaSDK.OuyaPlayer.player1, "LX", -1f);
        Host.Run("");
        OuyaSDK.MoveStick(OuyaSDK.OuyaPlayer.player1, "LX", 0f);
        Assert.Same(Cell(2, 1), NextFighterCursor.HoveringTile);

        // A piece is put on the tile before clicking it, so the details panel has a fighter whose
        // attack and health it can show.
        Place(3, 4, FighterType.Defense1);
        Host.Run("click Cell 3, 4");
        Assert.Same(Cell(3, 4), NextFighterCursor.HoveringTile);
        Assert.Contains("FighterDetails: Attack Strength: 1-2 / Health: 10/10", Host.Screen());
    }

    [Fact]
    public void APieceGoesOnlyOnAnEmptyTileOfTheSideToMove()
    {
        StartGame("click Two_Player_Button");

        // Cell 1, 7 is on the right side and is refused; the first click on 1, 1 places a piece
        // and the second finds the tile taken, so the queue drops by one, from 3 to 2.
        Play("click Cell 1, 7", "click Cell 1, 1", "click Cell 1, 1");
        Assert.Null(Cell(1, 7).Fighter);
        Assert.NotNull(Cell(1, 1).Fighter);
        Assert.True(Cell(1, 1).health.gameObject.active);
        Assert.Equal(2, Board.FighterQueue.Length);

        // The click left the cursor on (1, 1), LeftArrow takes it to (1, 2), and the O button
        // places the next piece there.
        Play("LeftArrow", "ouya O");
        Assert.NotNull(Cell(1, 2).Fighter);
        Assert.Single(Board.FighterQueue);
        Assert.Equal(Board.NextFighter, GameObject.Find("NextFighterCursor").GetComponentInChildren<FighterBase>().Type);
    }

    [Theory]
    [InlineData(GameBoard.MergeType.Cluster4, 0, 1, 1, 1, true)]
    [InlineData(GameBoard.MergeType.Cluster4, 1, 1, 2, 2, false)]
    [InlineData(GameBoard.MergeType.Cluster8, 0, 1, 1, 2, true)]
    [InlineData(GameBoard.MergeType.Directional, 0, 1, 1, 2, false)]
    [InlineData(GameBoard.MergeType.Directional, 1, 1, 2, 2, true)]
    public void ThreeTouchingPiecesMergeAsTheMergeTypeSays(GameBoard.MergeType mergeType, int x1, int y1, int x2, int y2, bool merged)
    {
        // Traced from the data: under Cluster4 the chain (0,0), (0,1), (1,1) touches side to side
        // and merges, while (1,1) and (2,2) touch only at corners; Cluster8 also accepts the
        // corner step from (0,1) to (1,2); Directional merges the straight diagonal (0,0), (1,1),
        // (2,2) but not the bent chain.
        StartGame("click Two_Player_Button");
        Board.MergingType = mergeType;

        Place(x1, y1, FighterType.Offense1);
        Place(x2, y2, FighterType.Offense1);
        Place(0, 0, FighterType.Offense1);

        Assert.Equal(merged ? FighterType.Offense2 : FighterType.Offense1, Cell(0, 0).Fighter.Type);
        // Merged pieces leave their tiles, so both tiles read false under Unity's bool conversion
        // exactly when the merge happened.
        Assert.Equal(merged, !Cell(x1, y1).Fighter && !Cell(x2, y2).Fighter);
    }

    [Theory]
    [InlineData(GameBoard.HealthMergeModes.MergeActual, 16)]
    [InlineData(GameBoard.HealthMergeModes.MergeDefaultHealth, 15)]
    [InlineData(GameBoard.HealthMergeModes.MergeDefaultAndExtra, 19)]
    public void AMergedPieceSumsHealthAsTheHealthModeSays(GameBoard.HealthMergeModes mode, int health)
    {
        StartGame("click Two_Player_Button");
        Board.HealthMergeMode = mode;

        // The expected numbers imply an Offense1 placed at 5 health: actual health gives 2 + 9 + 5
        // = 16, default health gives 3 × 5 = 15, and default plus extra gives 15 plus the 4 by
        // which 9 is over 5 = 19, with the 2's shortfall not taken off.
        Place(0, 0, FighterType.Offense1).Health = 2;
        Place(0, 1, FighterType.Offense1).Health = 9;
        Place(0, 2, FighterType.Offense1);

        Assert.Equal(health, Cell(0, 2).Fighter.Health);
    }

    [Fact]
    public void AfterTheLastPieceTheLinesAttackAndTheOtherSideMoves()
    {
        StartGame("click Two_Player_Button", 2);
        FighterBase enemy = Place(0, 5, FighterType.Defense4);

        // The third click empties the queue, which starts the attack while the bench camera is
        // shown; health is checked as a range because the damage is rolled.
        Play("click Cell 0, 4", "click Cell 2, 2", "click Cell 3, 0");
        Assert.True(Board.benchCamera.enabled);
        Assert.InRange(enemy.Health, 1, 79);
        Assert.Contains("DamageText(Clone)", Host.Screen());

        // After the attack the turn passes to the right side with a queue of five pieces and the
        // main camera back on.
        Host.Run("wait 3");
        Assert.InRange(Board.BaseBlack.Health, 1, 99);
        Assert.Equal(100, Board.BaseWhite.Health);
        Assert.Equal(Players.Right, Board.CurrentPlayer);
        Assert.Equal(5, Board.FighterQueue.Length);
        Assert.True(Board.mainCamera.enabled);
    }

    [Theory]
    [InlineData(GameBoard.DamageTypeModes.DamageFirstInLine, 7, 3, 10, 100)]
    [InlineData(GameBoard.DamageTypeModes.FallThrough, 25, 0, 0, 95)]
    public void AnAttackDamagesTheColumnAsTheDamageModeSays(GameBoard.DamageTypeModes mode, int damage, int first, int second, int enemyBase)
    {
        StartGame("click Two_Player_Button");
        Board.DamageType = mode;
        FighterBase attacker = Place(0, 1, FighterType.Offense1);
        Place(0, 3, FighterType.Defense1);
        Place(0, 5, FighterType.Defense1);
        Place(0, 6, FighterType.Defense1);
        // Equal low and high damage fixes the roll, so the numbers below can be traced exactly.
        attacker.DamageLow = attacker.DamageHigh = damage;

        // Traced: the attacker's own piece at y 3 stays at 10. DamageFirstInLine with 7 takes the
        // first enemy from 10 to 3 and leaves the second and the base alone. FallThrough with 25
        // spends 10 on each enemy, killing both, and passes 5 on to the base, taking it from 100
        // to 95.
        attacker.Attack();

        Assert.Equal(first, Cell(0, 5).Fighter ? Cell(0, 5).Fighter.Health : 0);
        Assert.Equal(second, Cell(0, 6).Fighter ? Cell(0, 6).Fighter.Health : 0);
        Assert.Equal(10, Cell(0, 3).Fighter.Health);
        Assert.Equal(enemyBase, Board.BaseBlack.Health);
        Assert.Equal(100, Board.BaseWhite.Health);
    }

    [Theory]
    [InlineData(GameBoard.AIModes.Dumb)]
    [InlineData(GameBoard.AIModes.RandomSwitcher)]
    public void TheComputerPlaysTheRightSide(GameBoard.AIModes ai)
    {
        StartGame("click Single_Player_Button", 3);
        Board.ComputerAI = ai;

        // The left side's turn hands over to the computer, and waiting 12 seconds lets it place
        // its pieces and attack before play returns to the left side.
        PlayTurn();
        Assert.Contains("Turn: Computer's Turn", Host.Screen());

        Host.Run("wait 12");
        Assert.Equal(Players.Left, Board.CurrentPlayer);
        Assert.Equal(5, Board.FighterQueue.Length);
        Assert.Contains(Board.TileFlatList, t => t.Owner == Players.Right && t.Fighter);
        Assert.InRange(Board.BaseWhite.Health, 1, 99);
    }

    [Fact]
    public void TheRowCheckerPicksTheStrongestEnemyLine()
    {
        StartGame("click Single_Player_Button");
        Board.ComputerAI = GameBoard.AIModes.RowChecker;
        // Column 0 holds the left side's pieces and the clicks fill column 2; the checks expect
        // the computer to answer in column 0 (y 5 to 9) and leave column 2 empty on its side.
        Place(0, 0, FighterType.Offense4);
        Place(0, 2, FighterType.Defense4);

        Play("click Cell 2, 0", "click Cell 2, 2", "click Cell 2, 4", "wait 4");

        Assert.Contains(Enumerable.Range(5, 5), y => Cell(0, y).Fighter);
        Assert.DoesNotContain(Enumerable.Range(5, 5), y => Cell(2, y).Fighter);
    }

    [Fact]
    public void ABaseAtZeroEndsTheGame()
    {
        StartGame("click Two_Player_Button");
        // The data are cleared first, so the XP range checked below counts only this game's award.
        PlayerData.Instance.ClearData();

        LeftWins();

        string screen = Host.Screen();
        Assert.Contains("Title: Left Player Wins!", screen);
        Assert.Contains("EndGameReview_Button_NextGame: Next Game", screen);
        Assert.Equal(Players.Left, Board.WinningPlayer);
        Assert.True(Board.GameOver);
        Assert.Equal(Players.Left, Board.CurrentPlayer);
        Assert.Empty(Board.FighterQueue);
        Assert.InRange(PlayerData.Instance.XP, 45, 64);

        // Three seconds after the win the XPTester level has been loaded.
        Host.Run("wait 3");
        Assert.Equal("XPTester", Application.loadedLevelName);
    }

    class LeftBaseWatch : IGameEvents
    {
        public int HealthAtAttackEnd;
        /// <summary>
        /// Records the left base's health when an attack ends, so the later check can compare it
        /// with the health after the following moves.
        /// </summary>
        public void AttackEnd(Players AttackingPlayer) { HealthAtAttackEnd = GameBoard.Instance.BaseWhite.Health; }
        public void OnNewGame() { }
        public void OnGameOver() { }
        public void PlayerMoveBegin(Players CurrentPlayer) { }
        public void PlayerMoveEnd(Players CurrentPlayer) { }
        public void AttackBegin(Players AttackingPlayer) { }
    }

    [Fact]
    public void HatsOnPlacedFightersActAtTheirOwnersMoves()
    {
        StartGame("click Two_Player_Button");
        var watch = new LeftBaseWatch();
        GameBoard.GameEvents.Subscribe(watch);
        Place(3, 0, FighterType.Offense2);
        Place(3, 2, FighterType.Defense2);
        Place(3, 4, FighterType.Offense3).Health = 7;

        PlayTurn();
        PlayTurn();
        Assert.Equal(Players.Left, Board.CurrentPlayer);
        // Two turns later the left base is 3 above its health at the last attack's end, and the
        // Offense3 set to 7 health is at 40.
        Assert.Equal(watch.HealthAtAttackEnd + 3, Board.BaseWhite.Health);
        Assert.Equal(40, Cell(3, 4).Fighter.Health);
        Assert.Equal(FighterType.Offense2, Cell(3, 0).Fighter.Type);

        PlayTurn();
        PlayTurn();
        GameBoard.GameEvents.Unsubscribe(watch);
        // After two more turns the Offense2 at (3, 0) has become an Offense3, and the Offense3
        // still has 40 health.
        Assert.Equal(FighterType.Offense3, Cell(3, 0).Fighter.Type);
        Assert.Equal(40, Cell(3, 4).Fighter.Health);
    }

    [Fact]
    public void HelpAndCreditsToggle()
    {
        // No game is started, so only the opening screen's Help and Credits buttons are used.
        Host.Start("scene");
        Assert.DoesNotContain("HelpText", Host.Screen());
        Assert.DoesNotContain("CreditsText", Host.Screen());

        Host.Run("ouya A");
        Assert.Contains("HelpText", Host.Screen());
        Play("", "ouya A");
        Assert.DoesNotContain("HelpText", Host.Screen());

        Host.Run("ouya RB");
        Assert.Contains("CreditsText", Host.Screen());
        Play("", "ouya RB");
        Assert.DoesNotContain("CreditsText", Host.Screen());
    }

    [Fact]
    public void TheCameraMovesResetsAndSwitches()
    {
        Host.Start("scene");
        // The scene is started a second time, so the camera is read from the scene built by the
        // second start.
        Host.Start("scene");
        Transform camera = Board.mainCamera.transform;
        float start = camera.position.y;

        Play("scroll 1", "");
        Assert.True(camera.position.y > start);
        Host.Run("R");
        Assert.Equal(start, camera.position.y);

        Host.Run("rightclick");
        Assert.Contains("bench camera", Host.Screen());
        Host.Run("rightclick");
        Assert.True(Board.mainCamera.enabled);

        // Scrolling away and then starting a game puts the camera back at its starting height.
        Play("scroll -1", "", "click Single_Player_Button");
        Assert.Equal(start, camera.position.y);
    }

    [Fact]
    public void TheReviewStartsTheNextGameInTheSameMode()
    {
        StartGame("click Two_Player_Button");
        LeftWins();
        Host.Run("click EndGameReview_Button_NextGame");
        Assert.False(EndGameReview.Visible);
        Assert.Equal(GameModes.Versus, Board.Mode);
        Assert.Equal(3, Board.FighterQueue.Length);
        Assert.Equal(100, Board.BaseBlack.Health);

        // After one turn of the new game the scene level is still loaded and the turn has passed
        // to the right side.
        PlayTurn();
        Assert.Equal("scene", Application.loadedLevelName);
        Assert.Equal(Players.Right, Board.CurrentPlayer);

        // The OK button also starts a new Versus game, with an empty board and a new queue of
        // three.
        EndGameReview.Instance.OkButton_Click();
        Assert.Equal(GameModes.Versus, Board.Mode);
        Assert.Null(Cell(0, 0).Fighter);
        Assert.Equal(3, Board.FighterQueue.Length);
    }

    [Fact]
    public void AProjectileFliesAndABoxDestroysIt()
    {
        StartGame("click Two_Player_Button");
        FighterBase fighter = Place(0, 4, FighterType.Offense1);

        fighter.Attack();
        Rigidbody shot = GameObject.Find("Projectile(Clone)").GetComponent<Rigidbody>();
        Host.Run("");
        Assert.True(shot.velocity.z > 0);
        Host.Run("wait 5");
        // Five seconds later the projectile has been destroyed, so the Unity bool conversion gives
        // false.
        Assert.False(shot);

        fighter.Attack();
        // A hit from the board itself leaves the board in place; only the projectile's hit removes
        // the projectile and plays the box's particles and animation.
        Host.Run("hit Box GameBoard");
        Assert.True(Board);
        Host.Run("hit Box Projectile(Clone)");
        Assert.Null(GameObject.Find("Projectile(Clone)"));
        Assert.True(GameObject.Find("Box").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(GameObject.Find("Box").GetComponent<Animation>().isPlaying);
    }
}
