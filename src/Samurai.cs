/// <summary>
/// Melee unit with attack and defense 3 that may attack twice per turn.
/// </summary>
public class Samurai : Unit
{

    public Samurai()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Samurai";
        attack = 3;
        defense = 3;
        maxHealth = 3;
        maxAttacksPerTurn = 2;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }

}
