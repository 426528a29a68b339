/// <summary>
/// Hero that strikes twice per turn with attack 10 and five moves, and has no ammo.
/// </summary>
public class HeroAssassin : Hero
{
    public HeroAssassin()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Assassin";
        attack = 10;
        defense = 1;
        maxHealth = 3;
        maxAttacksPerTurn = 2;
        maxMove = 5;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
