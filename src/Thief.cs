/// <summary>
/// Light melee unit with one health, three moves and three attacks per turn.
/// </summary>
public class Thief : Unit
{
    public Thief()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Thief";
        attack = 3;
        defense = 1;
        maxHealth = 1;
        maxMove = 3;
        maxAttacksPerTurn = 3;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
