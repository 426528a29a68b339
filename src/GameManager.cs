/*
 * Keeps the battle's state and waiting state in static fields that any code can read, and resets
 * both in Awake. SetGameState moves the game along, and Update hands control to CombatManager
 * during a computer turn.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

    public static GameState gameState;
    public static WaitingState waitingState;


    private void Awake()
    {
        gameState = GameState.MainMenu;
        waitingState = WaitingState.NotWaiting;
    }

    private void Start()
    {
        MusicManager.SetMusic(MusicClipName.MainMenu);
    }

    private void Update()
    {
        // The computer takes one step a frame, and waits while an attack, damage or death plays out.
        if (gameState == GameState.AIEmperorCombatTurn && waitingState != WaitingState.WaitingOnAction)
        {
            CombatManager.AIEmperorTurn();
        }
    }

    public static void SetGameState(GameState newGameState)
    {
        gameState = newGameState;

        // CreateMap runs straight on into the first turn. The map is built, any pending wait is
        // cleared so Update will not hold back a computer turn, and the recursive call overwrites
        // gameState with StartNextEmperorCombatTurn before CombatManager starts that turn.
        if (newGameState == GameState.CreateMap)
        {
            MusicManager.SetMusic(MusicClipName.CustomBattle);
            GridManager.CreateMap();
            SetWaitingState(WaitingState.DoneWithAction);
            SetGameState(GameState.StartNextEmperorCombatTurn);
        }
        else if (newGameState == GameState.StartNextEmperorCombatTurn)
        {
            CombatManager.StartNextEmperorTurn();
        }
    }

    public static void SetWaitingState(WaitingState newWaitingState)
    {
        waitingState = newWaitingState;
    }

}
