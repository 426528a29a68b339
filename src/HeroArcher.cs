/// <summary>
/// Stronger archer that shares unitType Archer; because it is a Hero, its sprites load from
/// HeroArcher.
/// </summary>
public class HeroArcher : Hero
{

    public HeroArcher()
    {
        unitName = NameList.GetRandomHumanName();
        unitType = "Archer";
        attack = 6;
        defense = 1;
        maxHealth = 3;
        maxAmmo = 10;
        range = 5;
        attackSoundName = AttackSoundName.Arrow;

        InitStats();
    }
}
