/// <summary>
/// Melee unit with attack 5, defense 1 and three health.
/// </summary>
public class Spearman : Unit
{

    public Spearman()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Spearman";
        attack = 5;
        defense = 1;
        maxHealth = 3;

        InitStats();
    }
}
