/// <summary>
/// Durable melee hero with five health, defense 5 and attack 6.
/// </summary>
public class HeroFighter : Hero
{

    public HeroFighter()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Fighter";
        attack = 6;
        defense = 5;
        maxHealth = 5;
        attackSoundName = AttackSoundName.Sword;

        InitStats();
    }
}
