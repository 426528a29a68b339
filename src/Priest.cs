/// <summary>
/// Keeps the base defaults, with attack, defense, health, range and moves all 1.
/// </summary>
public class Priest : Unit
{

    public Priest()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Priest";
        attack = 1;
        defense = 1;
        maxHealth = 1;

        InitStats();
    }
}
