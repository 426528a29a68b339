/// <summary>
/// The game starts in MainMenu. A battle moves from CreateMap to each emperor's turn in order.
/// </summary>
public enum GameState
    {
        MainMenu,
        CreateMap,
        StartNextEmperorCombatTurn,
        PlayerEmperorCombatTurn,
        AIEmperorCombatTurn
    }
