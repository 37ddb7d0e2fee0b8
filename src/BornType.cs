/// <summary>
/// Kinds of spawn point (Born.type) for RoleType 0.
/// </summary>
public enum BornType
{
    RandomPoint = 1,
    FixedPointIO = 2,
    TimeBreakBorn = 4,
    PlayerBorn = 5,
    ItemBorn = 6,
}
