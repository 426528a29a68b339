/*
 * Holds one unit's stats and combat rules, apart from its scene object. Subclass constructors set
 * maxima and call InitStats to copy them into current values. StartNewCombatTurn refreshes moves
 * and attacks each turn but not ammo. Attack rolls a hit or a miss and sends damage to the
 * defender's UnitMono, which later calls TakeDamage here.
 */
using UnityEngine;

public abstract class Unit
{
    public Emperor owner;
    public string unitName = "";
    public string unitType = "";
    public int attack = 1;
    public int defense = 1;
    public int maxHealth = 1;
    public int currentHealth = 1;
    public int range = 1;
    public int maxMove = 1;
    public int currentMove = 1;
    public int maxAmmo = 0;
    public int currentAmmo = 0;
    public int maxAttacksPerTurn = 1;
    /// <summary>
    /// Attacks left this turn; MeleeAttack and RangedAttack each use one.
    /// </summary>
    public int currentAttacksPerTurn = 0;

    public int neededExperience = 12;
    public AttackSoundName attackSoundName = AttackSoundName.GeneralAttack;


    public int kills = 0;
    public int experience = 0;
    public int level = 0;

    public GridTile currentTile;

    public UnitMono unitMono;

    public bool combatTurnDone = false;


    protected virtual void InitStats()
    {
        currentAmmo = maxAmmo;
        currentHealth = maxHealth;
        currentMove = maxMove;
        currentAttacksPerTurn = maxAttacksPerTurn;
    }


    public virtual void StartNewCombatTurn()
    {
        unitMono.StartNewCombatTurn();

        currentMove = maxMove;
        currentAttacksPerTurn = maxAttacksPerTurn;
        combatTurnDone = false;
    }

    public virtual bool Attack(Unit defender)
    {
        // Both rolls cover 0 up to the stat inclusive, because the int Random.Range excludes its
        // max.
        int chanceScale = 1;

        int total = Random.Range(0, attack + chanceScale);
        int defenderDefense = Random.Range(0, defender.defense + chanceScale);

        if (total > defenderDefense)
        {
            // Damage runs from 1 to below ceil(attack / 3): attack 10 gives Range(1, 4), so 1 to
            // 3, and attack 2 gives Range(1, 1), which returns 1.
            int damage = Random.Range(1, (int)Mathf.Ceil(attack / 3f));

            Debug.Log(unitName + " (" + unitType + ") hit " + defender.unitName + " (" + defender.unitType + ") for " + damage + " damage");
            defender.unitMono.TakeDamage(damage);
            return true;
        }
        else
        {
            Debug.Log(unitName + " (" + unitType + ") missed " + defender.unitName + " (" + defender.unitType + ")");
            return false;
        }
    }

    public virtual void TakeDamage(int damage)
    {
        // Only lowers health; UnitMono handles the death sound and removal.
        currentHealth -= damage;
        if (currentHealth <= 0)
        {
            Debug.Log(unitName + " (" + unitType + ") has died");
        }
    }

    public enum AttackSoundName
    {
        Sword,
        Arrow,
        Fireball,
        GeneralAttack
    }

}
