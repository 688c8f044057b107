// An upgrade that the hero can take
public interface IUpgrade
{
    void ApplyUpgrade(HeroKnight hero);
    string GetName();
    string GetDescription();
}
