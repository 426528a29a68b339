/// <summary>
/// Fast melee unit with five moves per turn and three health, and no ammo.
/// </summary>
public class Cavalry : Unit
{
    public Cavalry()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Cavalry";
        attack = 3;
        defense = 1;
        maxHealth = 3;
        maxMove = 5;
        attackSoundName = AttackSoundName.GeneralAttack;

        InitStats();
    }
}
