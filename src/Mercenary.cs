/// <summary>
/// Melee unit that hits hard at attack 5 but defends with only 1.
/// </summary>
public class Mercenary : Unit
{

    public Mercenary()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Mercenary";
        attack = 5;
        defense = 1;
        maxHealth = 3;
        attackSoundName = AttackSoundName.GeneralAttack;

        InitStats();
    }
}
