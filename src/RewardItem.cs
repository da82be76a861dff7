using System;
using System.Collections.Generic;
using Protocols;

/// <summary>
/// The items and resources of one reward, per sex. A reward spec lists entries split by '|', each
/// "catalogue,itemId,count,duration" (catalogue 0 an item, 1 a resource; duration in seconds, 0 for ever).
/// </summary>
public class RewardItem
{
    List<GameItemBase> m_MaleItems;
    List<GameItemBase> m_FemaleItems;

    public static RewardItem CreateAndFill(string maleReward, string femaleReward)
    {
        var reward = new RewardItem();
        reward.m_MaleItems = Parse(maleReward);
        reward.m_FemaleItems = Parse(femaleReward);
        return reward;
    }

    public List<GameItemBase> GetRewardItems(ESex sex)
    {
        return sex == ESex.Female ? m_FemaleItems : m_MaleItems;
    }

    static List<GameItemBase> Parse(string spec)
    {
        var items = new List<GameItemBase>();
        if (string.IsNullOrEmpty(spec))
            return items;

        foreach (var entry in spec.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var fields = entry.Split(',');
            GameItemBase item = (EItemCatalogues)byte.Parse(fields[0]) == EItemCatalogues.Resource
                ? (GameItemBase)new GameResourceItem() : new GameNormalItem();
            item.ItemId = int.Parse(fields[1]);
            item.ItemCount = int.Parse(fields[2]);
            item.ItemDuration = int.Parse(fields[3]);
            items.Add(item);
        }
        return items;
    }
}
