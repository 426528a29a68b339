/*
 * Runs turn order for a battle in static state. InitCombat takes one unit list per emperor, stores
 * each list's first unit's owner in emperorList at the same index, and resets the counters.
 * StartNextEmperorTurn cycles through the emperors, refreshes their living units and sets the
 * player or AI turn state; an emperor with no units passes straight on. SelectUnit and
 * UnselectUnit track the one acting unit, and RemoveUnitFromCombat drops dead units from their
 * owner's list.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CombatManager
{

    public static List<Emperor> emperorList = new List<Emperor>();
    /// <summary>
    /// Indexed like emperorList, so turnOrderCounter picks both an emperor and that emperor's
    /// units.
    /// </summary>
    public static List<Unit>[] unitList;
    public static Emperor currentTurnEmperor;
    public static Unit selectedUnit;
    /// <summary>
    /// Starts at -1 so that the first StartNextEmperorTurn moves it to 0.
    /// </summary>
    public static int turnOrderCounter = -1;
    public static int turnCounter = 0;


    public static void InitCombat(params List<Unit>[] unitList)
    {
        CombatManager.unitList = unitList;

        emperorList.Clear();
        currentTurnEmperor = null;
        turnOrderCounter = -1;
        turnCounter = 0;


        for (int i = 0; i < unitList.Length; i++)
        {
            // Each list needs at least one unit here, or indexing [0] throws.
            Unit firstUnitOfEmperor = unitList[i][0];
            emperorList.Add(firstUnitOfEmperor.owner);
        }

        GameManager.SetGameState(GameState.CreateMap);

        Combat.ShowCombatUI();
    }

    public static void StartNextEmperorTurn()
    {
        turnCounter++;
        // Wraps around: with three emperors it goes 0, 1, 2, 0, while turnCounter keeps rising.
        turnOrderCounter = (turnOrderCounter + 1) % emperorList.Count;
        currentTurnEmperor = emperorList[turnOrderCounter];

        Debug.Log("Starting turn " + turnOrderCounter + ": " + currentTurnEmperor.emperorName);


        if (unitList[turnOrderCounter].Count > 0)
        {
            foreach (Unit unit in unitList[turnOrderCounter])
            {
                // Only living units get their moves, attacks and done flag reset.
                if (unit.currentHealth > 0)
                {
                    unit.StartNewCombatTurn();                    
                }
            }

            if (currentTurnEmperor.isAI)
            {
                GameManager.SetGameState(GameState.AIEmperorCombatTurn);
            }
            else
            {
                GameManager.SetGameState(GameState.PlayerEmperorCombatTurn);
            }
        }
        else
        {
            Debug.Log(currentTurnEmperor.emperorName + " has no units left");
            GameManager.SetGameState(GameState.StartNextEmperorCombatTurn);
        }        
    }

    public static List<Unit> GetUnitListWhoseTurnItCurrentlyIs()
    {
        return unitList[turnOrderCounter];
    }


    /// <summary>
    /// One step of the computer's turn: the selected unit, else the first living unit whose turn
    /// is not done, attacks an enemy it can reach, as a player's click would, or ends its turn.
    /// </summary>
    public static void AIEmperorTurn()
    {
        if (selectedUnit == null)
        {
            Unit nextUnit = GetUnitListWhoseTurnItCurrentlyIs().Find(unit => unit.currentHealth > 0 && !unit.combatTurnDone);
            // The last unit died before it could act, so the turn is handed on.
            if (nextUnit == null)
            {
                GameManager.SetGameState(GameState.StartNextEmperorCombatTurn);
                return;
            }
            SelectUnit(nextUnit);
        }

        // With no attacks left, the search is skipped and the unit's turn ends below.
        if (selectedUnit.currentAttacksPerTurn > 0)
        {
            foreach (List<Unit> units in unitList)
            {
                foreach (Unit target in units)
                {
                    // Same reach rules as ClickedOnUnit: adjacent for melee, otherwise inside
                    // range with ammo left.
                    if (target.owner != selectedUnit.owner && target.currentHealth > 0
                        && (target.currentTile.TileIsAdjacentToSelectedUnit() || (target.currentTile.TileIsInsideAttackRangeOfSelectedUnit() && selectedUnit.currentAmmo > 0)))
                    {
                        // Goes through the click handler, which starts the attack because a unit
                        // is selected; each call makes at most one attack.
                        target.unitMono.ClickedOnUnit();
                        return;
                    }
                }
            }
        }

        // There are no attacks left or no reachable enemy, so this unit's turn ends.
        selectedUnit.unitMono.CombatTurnOver();
    }

    public static void SelectUnit(Unit unit)
    {
        unit.unitMono.StartBlinking();
        selectedUnit = unit;
    }

    public static void UnselectUnit()
    {
        selectedUnit.unitMono.StopBlinking();
        selectedUnit = null;
    }

    public static void RemoveUnitFromCombat(Unit unitToRemove)
    {
        // Finds the owner's list by its first unit; empty lists are skipped because they have no
        // owner to compare.
        int ownerListIndex = 0;
        for (int i = 0; i < unitList.Length; i++)
        {
            List<Unit> entryList = unitList[i];

            if (entryList.Count > 0)
            {
                if (entryList[0].owner == unitToRemove.owner)
                {
                    break;
                }
            }
            ownerListIndex++;
        }
        unitList[ownerListIndex].Remove(unitToRemove);
    }



}
