/*
 * Five elements numbered 1 to 5, with None at 0.
 */
namespace Protocols
{
    public enum BossEggElement
    {
        None = 0,
        fire = 1,
        metal = 2,
        water = 3,
        wood = 4,
        earth = 5,
    }
}
