/// <summary>
/// Siege unit: three shots at range ten and attack 7, but no defense and one health.
/// </summary>
public class Catapult : Unit
{

    public Catapult()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Catapult";
        attack = 7;
        defense = 0;
        maxHealth = 1;
        range = 10;
        maxAmmo = 3;
        attackSoundName = AttackSoundName.Fireball;

        InitStats();
    }

}
