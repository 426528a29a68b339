/*
 * Drives the game only through Player.Type commands and then checks the static state of
 * CombatManager, GameManager, the camera and the music. Click walks the cursor tile by tile, and
 * keeps cursorX and cursorY in step with what it types, so helpers and tests can move to absolute
 * map coordinates. Each test starts from a freshly loaded scene and usually types StartGame first.
 * Several tests change the static unit lists or unit fields directly to set up a case that play
 * alone would not reach quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through the scene that the player builds, a typed line at a time. The tests are
/// in one class, so they run one after another over the game's static state.
/// </summary>
public class GameTests
{
    // Where StartGame puts the cursor.
    private int cursorX = 7;
    private int cursorY = 5;

    /// <summary>
    /// xUnit makes a new instance for every test, so the cursor fields start again at (7, 5);
    /// selectedUnit is static and would otherwise carry over from the previous test.
    /// </summary>
    public GameTests()
    {
        CombatManager.selectedUnit = null;
        Player.LoadScene();
    }

    private static void Type(params string[] lines)
    {
        foreach (string line in lines)
        {
            Player.Type(line);
        }
    }

    /// <summary>
    /// All X steps are typed before any Y steps. The fields count only the moves typed here, so
    /// moves typed directly (as in the camera test) leave them stale, and an edge that clamps the
    /// cursor is not modelled.
    /// </summary>
    private void Click(int x, int y)
    {
        for (; cursorX < x; cursorX++) Type("MoveRight");
        for (; cursorX > x; cursorX--) Type("MoveLeft");
        for (; cursorY < y; cursorY++) Type("MoveUp");
        for (; cursorY > y; cursorY--) Type("MoveDown");
        Type("TriggerAction");
    }

    private static GridTile Tile(int x, int y)
    {
        return GridManager.GetTileAt(new Vector2(x, y));
    }

    private static Unit UnitAt(int x, int y)
    {
        return Tile(x, y).unitOnTile.unit;
    }

    // Every unit of the player's but the knight at (5, 0) is done; the knight ends its turn by hand.
    private void EndThePlayersTurn()
    {
        // Skip(1) leaves out the first unit of side 0, taken to be the knight at (5, 0). Clicking
        // it and typing EndTurn then finishes the last waiting unit, which hands the turn to side
        // 1.
        foreach (Unit unit in CombatManager.unitList[0].Skip(1))
        {
            unit.combatTurnDone = true;
        }

        Click(5, 0);
        Type("EndTurn");
    }

    private static Vector3 CameraPosition => Camera.main.transform.position;

    // Job 1
    [Fact]
    public void StartGameBuildsTheMapWithBothArmiesOnlyFromTheMainMenu()
    {
        Type("StartGame");

        Assert.Empty(Object.FindObjectsOfType<MainMenu>());
        Assert.Equal(17, Object.FindObjectsOfType<UnitMono>().Length);
        Assert.Equal("Player", UnitAt(5, 0).owner.emperorName);
        Assert.Equal("Computer", UnitAt(9, 7).owner.emperorName);
        Assert.Equal(GameState.PlayerEmperorCombatTurn, GameManager.gameState);
        Assert.Contains("KGRGM", Player.Screen());

        // A second StartGame must neither rebuild the armies nor advance the turn.
        Type("StartGame");
        Assert.Equal(17, Object.FindObjectsOfType<UnitMono>().Length);
        Assert.Equal(1, CombatManager.turnCounter);
    }

    // Job 2
    [Fact]
    public void CursorMovesOneTileAtATimeAndStaysOnTheMap()
    {
        Type("StartGame");
        Assert.NotEqual(Color.white, Tile(7, 5).GetComponent<SpriteRenderer>().color);

        Click(0, 0);
        // The cursor is already at (0, 0), so these presses should be clamped. The fields stay
        // correct because the cursor does not move.
        Type("MoveLeft", "MoveDown");
        Assert.NotEqual(Color.white, Tile(0, 0).GetComponent<SpriteRenderer>().color);
        Click(14, 9);
        Type("MoveRight", "MoveUp");

        // A highlighted tile is any tile whose sprite colour is not white. Exactly one tile, the
        // far corner, must be highlighted.
        GridTile[] highlighted = Object.FindObjectsOfType<GridTile>().Where(tile => tile.GetComponent<SpriteRenderer>().color != Color.white).ToArray();
        Assert.Equal(new[] { Tile(14, 9) }, highlighted);
    }

    // Job 3
    [Fact]
    public void TriggerActionSelectsAndUnselectsOnlyTheCurrentSidesWaitingUnits()
    {
        Type("StartGame");
        Click(5, 5);
        Unit assassin = UnitAt(5, 5);
        Assert.Same(assassin, CombatManager.selectedUnit);
        Assert.True(assassin.unitMono.isBlinking);
        Assert.Contains(assassin.unitName + " (Assassin) of Player", Player.Screen());

        // The cursor is still on the assassin, so this second press acts on the selected unit
        // itself and clears the selection.
        Type("TriggerAction");
        Assert.Null(CombatManager.selectedUnit);
        Assert.False(assassin.unitMono.isBlinking);

        Click(9, 5);
        Assert.Null(CombatManager.selectedUnit);

        Click(5, 5);
        // Once the assassin's turn is ended, pressing on it again must not select it.
        Type("EndTurn", "TriggerAction");
        Assert.Null(CombatManager.selectedUnit);
    }

    // Job 4
    [Fact]
    public void SelectedUnitMovesOnlyToAnAdjacentEmptyTile()
    {
        Type("StartGame");
        Click(5, 2);
        Unit cavalry = UnitAt(5, 2);

        // (7, 2) is two tiles away from the cavalry, so the move is refused and the unit stays
        // where it was.
        Click(7, 2);
        Assert.Same(cavalry, UnitAt(5, 2));

        Click(6, 2);
        Assert.Same(cavalry, UnitAt(6, 2));
        Assert.True(Tile(5, 2).unitOnTile == null);
        Assert.Equal(new Vector3(6, 2, 0), cavalry.unitMono.transform.position);
        Assert.Equal(4, cavalry.currentMove);
    }

    // Job 5
    [Fact]
    public void MeleeAttackThatKillsFreesTheTileAndEndsTheAttackersTurn()
    {
        Type("StartGame");
        // The cavalry stays selected after each step, so the four clicks move it one tile at a
        // time from (5, 2) to (8, 2), next to the ninja.
        Click(5, 2);
        Click(6, 2);
        Click(7, 2);
        Click(8, 2);
        Unit cavalry = UnitAt(8, 2);
        Unit ninja = UnitAt(9, 2);

        // A seed whose first attack roll hits.
        Random.InitState(2);
        // Clicking the adjacent enemy while the cavalry is selected makes a melee attack. The seed
        // makes that attack a single lethal hit.
        Click(9, 2);

        Assert.True(ninja.currentHealth <= 0);
        Assert.True(ninja.unitMono == null);
        Assert.True(Tile(9, 2).unitOnTile == null);
        Assert.DoesNotContain(ninja, CombatManager.unitList[1]);
        Assert.True(cavalry.combatTurnDone);
        Assert.Equal(WaitingState.DoneWithAction, GameManager.waitingState);
    }

    // Job 6
    [Fact]
    public void RangedAttackReachesAnEnemyInRangeOnlyWithAmmo()
    {
        Type("StartGame");
        Click(5, 1);
        Unit archer = UnitAt(5, 1);
        archer.currentAmmo = 0;

        // (9, 1) is four tiles away. With no ammo the click spends no attack, which leaves
        // currentAttacksPerTurn at 1.
        Click(9, 1);
        Assert.Equal(1, archer.currentAttacksPerTurn);

        archer.currentAmmo = 1;
        // The cursor is still on (9, 1), so this press retries the same target, now with one shot.
        Type("TriggerAction");
        Assert.Equal(0, archer.currentAmmo);
        Assert.Equal(0, archer.currentAttacksPerTurn);
        Assert.True(archer.combatTurnDone);
    }

    // Job 7
    [Fact]
    public void EndTurnEndsOnlyTheSelectedUnitsTurn()
    {
        // EndTurn with nothing selected must leave every unit waiting.
        Type("StartGame", "EndTurn");
        Assert.DoesNotContain(CombatManager.unitList[0], unit => unit.combatTurnDone);

        Click(5, 5);
        Type("EndTurn");
        Assert.True(UnitAt(5, 5).combatTurnDone);
        Assert.Null(CombatManager.selectedUnit);
        Assert.Equal(1, CombatManager.turnCounter);
    }

    // Job 8
    [Fact]
    public void ComputerAttacksWhatItCanReachThenHandsTheTurnBack()
    {
        Type("StartGame");
        Unit wizard = UnitAt(9, 1);
        Unit dummy = UnitAt(9, 7);
        EndThePlayersTurn();

        Assert.Equal(2, wizard.currentAmmo);
        Assert.True(dummy.combatTurnDone);
        Assert.Equal(1, dummy.currentAttacksPerTurn);
        // The counter goes up once for each side's turn: 1 for the player, 2 for the computer, and
        // 3 when the turn is back with the player.
        Assert.Equal(3, CombatManager.turnCounter);
        Assert.Equal(GameState.PlayerEmperorCombatTurn, GameManager.gameState);
        Click(5, 5);
        Assert.Same(UnitAt(5, 5), CombatManager.selectedUnit);
    }

    // Job 9
    [Fact]
    public void CameraFollowsTheStickTheCursorAndTheMouseDrag()
    {
        Type("StartGame", "CameraMove 1 0");
        Assert.Equal(15, CameraPosition.x);
        // Sizes from the assertions: the stick moves the camera to x = 15 at once. After a
        // leftward push of one unit of waiting and a release, the camera must be left of 15, and
        // then stop.
        Type("CameraMove -1 0", "wait 1", "release CameraMove");
        Vector3 released = CameraPosition;
        Assert.True(released.x < 15);
        Type("wait 10");
        Assert.Equal(released, CameraPosition);

        // MoveUp puts the cursor at (7, 6). ZoomToTile centres the camera there and keeps its
        // depth at -10.
        Type("MoveUp", "ZoomToTile");
        Assert.Equal(new Vector3(7, 6, -10), CameraPosition);

        // A quarter of the screen to the left moves the camera right.
        float dragged = 7 + 0.25f * CameraMovement.moveSpeed * Camera.main.orthographicSize;
        // Dragging from x 320 to x 160 in screen pixels is taken to be a quarter of the screen.
        // The expected offset scales with both moveSpeed and the orthographic size.
        Type("mouse 320 180", "Drag", "mouse 160 180", "wait 1");
        Assert.Equal(dragged, CameraPosition.x, 3);
        Type("release Drag", "mouse 0 0");
        Assert.Equal(dragged, CameraPosition.x, 3);
    }

    [Fact]
    public void ZoomMovesOneStepAtATimeBetweenItsBounds()
    {
        // Runs without StartGame, so the zoom acts on the main menu's camera. The expected sizes
        // are exact float values, which is why Assert.Equal compares them without a tolerance.
        Type("ZoomIn");
        Assert.Equal(2.8125f, Camera.main.orthographicSize);
        Type("Zoom 120", "ZoomIn", "ZoomIn", "Zoom 0");
        Assert.Equal(1.40625f, Camera.main.orthographicSize);
        Type("Zoom -1");
        Assert.Equal(1.875f, Camera.main.orthographicSize);
        Type("ZoomOut", "ZoomOut", "ZoomOut");
        Assert.Equal(5.625f, Camera.main.orthographicSize);
    }

    // Job 10
    [Fact]
    public void MusicPlaysTheMenuTheBattleAndAnOpeningBeforeItsLoop()
    {
        AudioSource music = Object.FindObjectsOfType<MusicManager>()[0].GetComponent<AudioSource>();
        Assert.Equal("MainMenu", music.clip.name);
        Type("StartGame");
        Assert.Equal("CustomBattle", music.clip.name);
        Assert.True(music.loop);

        MusicManager.SetMusic(MusicClipName.BossBattleOpening);
        Assert.Equal("BossBattleOpening", music.clip.name);
        Assert.False(music.loop);
        // The opening clip does not loop. Ten units of waiting let it finish, and the player must
        // then switch to the looping clip.
        Type("wait 10");
        Assert.Equal("BossBattleLoop", music.clip.name);
        Assert.True(music.loop);
    }

    // The rules that the jobs rest on.
    [Fact]
    public void AnAttackerWithAttackZeroNeverHits()
    {
        // Attack uses random rolls, so the check repeats to make a lucky pass unlikely.
        for (int i = 0; i < 20; i++)
        {
            Assert.False(new Dummy().Attack(new Catapult()));
        }
    }

    [Fact]
    public void UnitIsRemovedFromItsOwnSidesListWhenAnEarlierSideHasNoUnits()
    {
        Type("StartGame");
        // Emptying side 0 sets up the case in the test's name. Side 1 starts with 8 units, so
        // exactly one must go.
        CombatManager.unitList[0].Clear();
        Unit dummy = UnitAt(9, 7);

        CombatManager.RemoveUnitFromCombat(dummy);

        Assert.Equal(7, CombatManager.unitList[1].Count);
        Assert.DoesNotContain(dummy, CombatManager.unitList[1]);
    }

    [Fact]
    public void SideWithNoUnitsIsSkipped()
    {
        Type("StartGame");
        CombatManager.unitList[1].Clear();
        EndThePlayersTurn();

        // With side 1 empty, its turn is skipped. The counter still reaches 3, turnOrderCounter
        // wraps back to side 0, and every player unit is waiting again.
        Assert.Equal(3, CombatManager.turnCounter);
        Assert.Equal(0, CombatManager.turnOrderCounter);
        Assert.DoesNotContain(CombatManager.unitList[0], unit => unit.combatTurnDone);
    }
}
