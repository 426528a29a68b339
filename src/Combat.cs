using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's UI. Hidden until a battle starts; its UnitDetails text shows one unit at a time.
/// </summary>
public class Combat : MonoBehaviour
{

    private static GameObject combatUI;
    private static Text unitDetails;
    private static Unit shownUnit;


    private void Awake()
    {
        combatUI = gameObject;
        unitDetails = transform.Find("UnitDetails").GetComponent<Text>();
        unitDetails.gameObject.SetActive(false);
        combatUI.SetActive(false);
    }

    public static void ShowCombatUI()
    {
        combatUI.SetActive(true);
    }

    public static void ShowUnitDetails(Unit unit)
    {
        shownUnit = unit;
        unitDetails.text = unit.unitName + " (" + unit.unitType + ") of " + unit.owner.emperorName
            + "\nAttack: " + unit.attack + ", defense: " + unit.defense + ", health: " + unit.currentHealth + "/" + unit.maxHealth
            + "\nMoves: " + unit.currentMove + "/" + unit.maxMove + ", ammo: " + unit.currentAmmo + "/" + unit.maxAmmo + ", attacks left: " + unit.currentAttacksPerTurn;
        unitDetails.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the details only when they show this unit.
    /// </summary>
    public static void HideUnitDetails(Unit unit)
    {
        if (shownUnit == unit)
        {
            shownUnit = null;
            unitDetails.gameObject.SetActive(false);
        }
    }

}
