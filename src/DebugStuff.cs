using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A quick battle for trying the game: the player against the computer, with every unit class in
/// one army or the other.
/// </summary>
public static class DebugStuff
{

    public static void StartGame()
    {
        Emperor player = new Emperor { emperorName = "Player", emperorColor = Color.blue };
        Emperor computer = new Emperor { emperorName = "Computer", emperorColor = Color.red, isAI = true };

        List<Unit> playerUnits = new List<Unit> { new Knight(), new Archer(), new Cavalry(), new Samurai(), new HeroFighter(), new HeroAssassin(), new Militia(), new Priest(), new Spearman() };
        List<Unit> computerUnits = new List<Unit> { new Mercenary(), new Wizard(), new Ninja(), new Catapult(), new Thief(), new HeroArcher(), new HeroCavalry(), new Dummy() };

        playerUnits.ForEach(unit => unit.owner = player);
        computerUnits.ForEach(unit => unit.owner = computer);

        CombatManager.InitCombat(playerUnits, computerUnits);
    }

}
