/// <summary>
/// Target with ten health that never hits, because an attack of 0 always rolls 0.
/// </summary>
public class Dummy : Unit
{
    public Dummy()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Dummy";
        attack = 0;
        defense = 0;
        maxHealth = 10;

        InitStats();
    }

}
