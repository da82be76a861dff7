using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Protocols;
using Xunit;

public class PlayerAttrTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    [Fact]
    public void TheServersNoticeMakesTheMainPlayerAndALaterOneMergesIntoHim()
    {
        GamePlayer player = m_Env.StartGameAsPlayer(8, "Name", "Lan", "Sex", ((int)ESex.Female).ToString(), "CurrencyG", "500");
        Assert.NotNull(player);
        Assert.Equal(8UL, player.PlayerAttr.AttrData.RoleId);
        Assert.Equal("Lan", player.PlayerAttr.AttrData.Name);
        Assert.False(player.PlayerAttr.AttrData.IsBoy());
        Assert.Equal(500, ItemBagLogic.Instance.GetResCount(1));

        m_Env.Server.PushToAll(new PlayerAttrNtf { attrs = { { "CurrencyG", "80" }, { "Level", "3" } } });
        Assert.True(TestEnv.RunFramesUntil(() => player.PlayerAttr.AttrData.Level == 3));
        Assert.Same(player, GamePlayer.MainPlayer);
        Assert.Equal("Lan", player.PlayerAttr.AttrData.Name);
        Assert.Equal(80, ItemBagLogic.Instance.GetResCount(1));
    }

    [Fact]
    public void MergeSetsTypedAttributesAndCurrencies()
    {
        var attr = new PlayerAttrData();
        attr.Merge(new Dictionary<string, object>
        {
            { "Name", "Lan" }, { "Level", 12 }, { "Sex", (int)ESex.Female }, { "IsMarried", true },
            { "CurrencyG", 500L }, { "CurrencyM", "30" }, { "Coupon", 7 }, { "Cloth_Hair", 1001 },
        });

        Assert.Equal("Lan", attr.Name);
        Assert.Equal(12, attr.Level);
        Assert.False(attr.IsBoy());
        Assert.True(attr.IsMarried);
        Assert.Equal(1001, attr.ClothHair);
        MethodInfo currency = typeof(PlayerAttrData).GetMethod("GetCurrencyCount", BindingFlags.Instance | BindingFlags.NonPublic);
        Assert.Equal(new object[] { 500L, 30L, 7L, 0L }, new[] { 1, 2, 3, 4 }.Select(id => currency.Invoke(attr, new object[] { id })));
        Assert.Equal(12, attr.GetAttrOfInt("Level"));
        Assert.Equal("Lan", attr.GetAttrOfString("Name"));
    }

    [Fact]
    public void MergeReadsRenamedServerKeysKeepsUnknownKeysAndAppliesPartialUpdates()
    {
        var attr = new PlayerAttrData();
        attr.Merge(new Dictionary<string, object>
        {
            { "VIPLevel", 4 }, { "IsVIP", "True" }, { "VIPExp", 900L }, { "Constell", 5 }, { "HeadIcon", "head_07" },
            { "Blood", 2 }, { "LineId", 3 }, { "LineName", "Line 3" }, { "Name", "Lan" }, { "VipDueDate", "not a date" },
        });
        Assert.Equal(4, attr.VipLevel);
        Assert.True(attr.IsVip);
        Assert.Equal(900, attr.VipExp);
        Assert.Equal(5, (int)attr.Constellation);
        Assert.Equal("head_07", attr.Avatar);
        Assert.Equal(2, (int)attr.BloodType);
        Assert.Equal(3, attr.CurLineId);
        Assert.Equal("Line 3", attr.CurLineName);
        Assert.Equal(DateTime.MaxValue, attr.VipDueDate);

        // The property's own name is not a server key: it is kept raw but sets nothing.
        attr.Merge(new Dictionary<string, object> { { "VipLevel", 9 }, { "GuildWarScore", 55 }, { "Unset", null }, { "Level", 20 }, { "VipDueDate", "2031-05-01" } });
        Assert.Equal(4, attr.VipLevel);
        Assert.Equal(9, attr.GetAttrOfInt("VipLevel"));
        Assert.Equal(55, attr.GetAttrOfInt("GuildWarScore"));
        Assert.Equal(20, attr.Level);
        Assert.Equal("Lan", attr.Name);
        Assert.Equal(new DateTime(2031, 5, 1), attr.VipDueDate);
        Assert.Equal(0, attr.GetAttrOfInt("Missing"));
    }
}
