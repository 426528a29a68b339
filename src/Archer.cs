/// <summary>
/// Ranged unit: five shots at range five and one health; InitStats copies these maxima into its
/// current values.
/// </summary>
public class Archer : Unit
{

    public Archer()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Archer";
        attack = 2;
        defense = 1;
        maxHealth = 1;
        maxAmmo = 5;
        range = 5;
        attackSoundName = AttackSoundName.Arrow;

        InitStats();
    }

}
