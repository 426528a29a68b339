/// <summary>
/// Ranged unit with 3 shots at range 7.
/// </summary>
public class Wizard : Unit
{
    public Wizard()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Wizard";
        attack = 5;
        defense = 1;
        maxHealth = 1;
        maxAmmo = 3;
        range = 7;
        attackSoundName = AttackSoundName.Fireball;

        InitStats();
    }

}
