/// <summary>
/// Fragile striker with attack 10, no defense, one health and three moves.
/// </summary>
public class Ninja : Unit
{

    public Ninja()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Ninja";
        attack = 10;
        defense = 0;
        maxHealth = 1;
        maxMove = 3;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }

}
