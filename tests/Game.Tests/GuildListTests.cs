/*
 * Checks one guild list row: its click callback, its member count, the apply button that toggles
 * between apply and cancel against the server's applied set, and how the rank is drawn. BuildItem
 * wires the row's private fields with this class's sprite arrays. The rank test then compares the
 * shown sprites by reference with those same arrays.
 */
using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 19: a row of the guild list.
/// </summary>
public class GuildListTests : IDisposable
{
    TestEnv m_Env = new TestEnv();
    /// <summary>
    /// Sprites for ranks 1 to 3, indexed by rank minus one.
    /// </summary>
    Sprite[] m_Special = { new Sprite(), new Sprite(), new Sprite() };
    /// <summary>
    /// Digit sprites 0 to 9, filled by BuildItem and shared with the row.
    /// </summary>
    Sprite[] m_Digits = new Sprite[10];

    public void Dispose()
    {
        m_Env.Dispose();
    }

    [Fact]
    public void ApplyButtonSendsTheRequestAndFlipsToCancel()
    {
        m_Env.WriteStaticData(new List<SystemTipsEntry>
        {
            Ui.Row<SystemTipsEntry>("Key", "Guild_ApplyBtnTextApply", "Text", "Apply"),
            Ui.Row<SystemTipsEntry>("Key", "Guild_ApplyBtnTextCancel", "Text", "Cancel"),
        });
        // The server's set of guild ids applied to, read as each request lands.
        var applied = m_Env.StartServer().GetState<ActivityState>().AppliedGuilds;
        m_Env.StartGame();
        var item = BuildItem();
        int clicked = -1;
        // The row hands index 3 back as the callback's second argument when clicked.
        item.InitItem(new DanceGroupBaseInfo { id = 42, rank = 5, name = "G", level = 3, memberCount = 8, MaxMemberCount = 30 }, (info, index) => clicked = index, 3, false);
        item.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(3, clicked);
        // Member count over maximum members.
        Assert.Equal("8/30", Ui.Get<Text>(item, "m_CountTxt").text);
        Assert.Equal("Apply", Ui.Get<Text>(item, "m_ApplyBtnTxt").text);

        // The text and sprite flip at once, before any reply; only the server set needs a frame
        // wait.
        item.OnApplyBtnClick();
        Assert.Equal("Cancel", Ui.Get<Text>(item, "m_ApplyBtnTxt").text);
        Assert.Same(Ui.Get<Sprite>(item, "m_ApplyBtnCancelSprite"), Ui.Get<Image>(item, "m_ApplyBtnImg").sprite);
        Assert.True(TestEnv.RunFramesUntil(() => applied.Contains(42)));

        // A second click cancels and takes the id out of the set.
        item.OnApplyBtnClick();
        Assert.Equal("Apply", Ui.Get<Text>(item, "m_ApplyBtnTxt").text);
        Assert.True(TestEnv.RunFramesUntil(() => !applied.Contains(42)));
    }

    [Fact]
    public void RanksOneToThreeAreSpecialSpritesLargerAreDigitsThenText()
    {
        var item = BuildItem();
        var images = Ui.Get<Image[]>(item, "m_RankImageList");
        var text = Ui.Get<Text>(item, "m_RankText");

        // Rank 2 puts m_Special[1] in the first slot and hides the other slots.
        item.InitItem(new DanceGroupBaseInfo { rank = 2 }, null, 0, false);
        Assert.Same(m_Special[1], images[0].sprite);
        Assert.Equal(new[] { true, false, false }, Array.ConvertAll(images, image => image.gameObject.activeSelf));

        // 47 takes two digit slots, lowest digit first: 7, then 4.
        item.InitItem(new DanceGroupBaseInfo { rank = 47 }, null, 0, false);
        Assert.Same(m_Digits[7], images[0].sprite);
        Assert.Same(m_Digits[4], images[1].sprite);
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(images, image => image.gameObject.activeSelf));
        Assert.False(text.gameObject.activeSelf);

        // Four digits do not fit the three slots, so the rank shows as text and every image hides.
        item.InitItem(new DanceGroupBaseInfo { rank = 1000 }, null, 0, false);
        Assert.Equal("1000", text.text);
        Assert.True(text.gameObject.activeSelf);
        Assert.DoesNotContain(true, Array.ConvertAll(images, image => image.gameObject.activeSelf));
    }

    /// <summary>
    /// The row as its prefab holds it (three rank digit slots), instantiated so that Awake sees its fields.
    /// </summary>
    AppliedGuildListItem BuildItem()
    {
        for (int i = 0; i < m_Digits.Length; i++)
        {
            // Filled once; later calls keep the same sprites.
            m_Digits[i] = m_Digits[i] ?? new Sprite();
        }

        var go = Ui.Asset("GuildRow");
        go.AddComponent<Button>();
        var item = go.AddComponent<AppliedGuildListItem>();
        foreach (string text in new[] { "m_GuildNameTxt", "m_GuildIdTxt", "m_LevelTxt", "m_HonourTxt", "m_CountTxt", "m_ApplyBtnTxt", "m_RankText" })
        {
            Ui.Set(item, text, Ui.Child<Text>(go, text));
        }
        Ui.Set(item, "m_ApplyBtnImg", Ui.Child<Image>(go, "ApplyBtn"));
        Ui.Set(item, "m_ApplyBtnNormalSprite", new Sprite());
        Ui.Set(item, "m_ApplyBtnCancelSprite", new Sprite());
        Ui.Set(item, "m_SpecialNumArr", m_Special);
        Ui.Set(item, "m_NumArr", m_Digits);
        Ui.Set(item, "m_RankImageList", new[] { Ui.Child<Image>(go, "Rank0"), Ui.Child<Image>(go, "Rank1"), Ui.Child<Image>(go, "Rank2") });
        return (UnityEngine.Object.Instantiate(go) as GameObject).GetComponent<AppliedGuildListItem>();
    }
}
