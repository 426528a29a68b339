/// <summary>
/// Four clip constants, numbered 0 to 3 in declared order, so reordering members changes their
/// numeric values.
/// </summary>
public enum MusicClipName
    {
        MainMenu,
        CustomBattle,
        BossBattleOpening,
        BossBattleLoop
    }
