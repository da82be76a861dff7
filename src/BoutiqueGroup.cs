using System.Collections.Generic;

/// <summary>
/// The items of one boutique suit: the dream suit, its rare parts and its color ornaments.
/// </summary>
public class BoutiqueGroup
{
    public List<int> SuitList;
    public List<int> RarePartList;
    public List<int> ColorOrmtList;
}
