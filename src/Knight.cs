/// <summary>
/// Sturdy melee unit with attack and defense 3, three health and one move.
/// </summary>
public class Knight : Unit
{
    public Knight()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Knight";
        attack = 3;
        defense = 3;
        maxHealth = 3;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
