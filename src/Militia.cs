/// <summary>
/// Weakest melee unit: attack, defense, health and moves are all 1.
/// </summary>
public class Militia : Unit
{
    public Militia()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Militia";
        attack = 1;
        defense = 1;
        maxHealth = 1;
        maxMove = 1;
        attackSoundName = AttackSoundName.GeneralAttack;

        InitStats();
    }
}
