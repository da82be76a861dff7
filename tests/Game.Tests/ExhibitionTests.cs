/*
 * Builds the exhibition hall's window by hand, filling its private fields through Ui.Set,
 * registers it as the "UI/UI_Exhibition" resource and opens it through UIManager. The hall tests
 * then drive the shown instance with its click handlers, waiting on its m_HasFinished flag between
 * clicks and reading the boy and girl GamePlayer fields to see what each model wears.
 * WriteHallTables decides which suits and wardrobe goods exist for each sex and level. The other
 * two tests build an ExhibitionItem and ClothItem alone: one times a discount tag against now, the
 * other buys mall goods into the shopping cart.
 */
using System;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 15 and 16: the exhibition hall's suits and wardrobe on its two models, and the mall's cloth item.
/// </summary>
public class ExhibitionTests : IDisposable
{
    TestEnv m_Env = new TestEnv();

    public void Dispose()
    {
        m_Env.Dispose();
    }

    /// <summary>
    /// An inspector-wired toggle event: it passes its own toggle to the hall.
    /// </summary>
    class ToggleRelay : MonoBehaviour
    {
        public ExhibitionHallControl Hall;
        public bool Top;

        /// <summary>
        /// The value is ignored: any change, on or off, passes the toggle itself to the hall.
        /// </summary>
        public void OnChanged(bool on)
        {
            if (Top)
                Hall.OnClickTopToggle(GetComponent<Toggle>());
            else
                Hall.OnClickRightToggle(GetComponent<Toggle>());
        }
    }

    /// <summary>
    /// Stands in the cart window so the test can read the data it was shown with.
    /// </summary>
    class CartWindow : UIWindow
    {
        public object Data;

        protected override void PrepareToShow(object uiData) { Data = uiData; }
    }

    static ItemStaticData Item(int id)
    {
        return GlobalFunc.GetStaticDataById<ItemStaticData>(id);
    }

    static ItemStaticData ItemRow(int id, EItemType type, int sex, string name)
    {
        // Name doubles as ModuleName, so "Avatar/BoyHair" is the model path for item 100.
        return Ui.Row<ItemStaticData>("Id", id, "Type", (int)type, "Sex", sex, "Name", name, "ModuleName", name);
    }

    static Boutique Suit(int id, ESex sex, string items)
    {
        // Every suit is Legend level; DreamSuit holds the suit's item ids as text.
        return Ui.Row<Boutique>("Id", id, "Sex", (int)sex, "Level", (int)EExhibitionLevel.Legend, "DreamSuit", items, "AnimationId", 1);
    }

    /// <summary>
    /// Male legend suits 1-3 (items 111-113), one female legend suit (211), no epic suit; a female legend hat (220) in the wardrobe.
    /// </summary>
    void WriteHallTables()
    {
        m_Env.WriteStaticData(new List<ItemStaticData>
        {
            ItemRow(100, EItemType.Cloth_Hair, 1, "BoyHair"), ItemRow(200, EItemType.Cloth_Hair, 2, "GirlHair"),
            ItemRow(111, EItemType.Cloth_Suit, 1, "SuitA"), ItemRow(112, EItemType.Cloth_Suit, 1, "SuitB"),
            ItemRow(113, EItemType.Cloth_Suit, 1, "SuitC"), ItemRow(211, EItemType.Cloth_Suit, 2, "Gown"),
            ItemRow(220, EItemType.Accessory_Hat, 2, "Hat"),
        });
        // One default hair per sex; after the hat comes off, the girl is expected back in hair
        // 200.
        m_Env.WriteStaticData(new List<DefaultClothEquip>
        {
            Ui.Row<DefaultClothEquip>("Id", 1, "Sex", 1, "Type", (int)EItemType.Cloth_Hair, "ItemId", 100),
            Ui.Row<DefaultClothEquip>("Id", 2, "Sex", 2, "Type", (int)EItemType.Cloth_Hair, "ItemId", 200),
        });
        m_Env.WriteStaticData(new List<Boutique> { Suit(1, ESex.Male, "111"), Suit(2, ESex.Male, "112"), Suit(3, ESex.Male, "113"), Suit(4, ESex.Female, "211") });
        m_Env.WriteStaticData(new List<CostumeOrnament>
        {
            Ui.Row<CostumeOrnament>("Id", 1, "Sex", 2, "Level", (int)EExhibitionLevel.Legend, "GroupType", (int)EExhibitonGroupType.Cloth, "GoodsId", 220),
        });
    }

    static ExhibitionItem ItemView(GameObject go)
    {
        // Every part is a named child whose component is put into the matching private field.
        var item = go.AddComponent<ExhibitionItem>();
        Ui.Set(item, "m_ItemIcon", Ui.Child<Image>(go, "Icon"));
        Ui.Set(item, "m_ItemName", Ui.Child<Text>(go, "Name"));
        Ui.Set(item, "m_OutPrintImg", Ui.Child<Image>(go, "OutPrint"));
        Ui.Set(item, "m_ActivityTagImg", Ui.Child<Image>(go, "Tag"));
        Ui.Set(item, "m_ActivityTagSprites", new[] { new Sprite() });
        Ui.Set(item, "m_TryOffButton", Ui.Child<Button>(go, "TryOff").gameObject);
        Ui.Set(item, "m_SelectImg", Ui.Child<Image>(go, "Select").gameObject);
        Ui.Set(item, "m_Bg", Ui.Child<Image>(go, "Bg"));
        Ui.Set(item, "m_BgSprites", new[] { new Sprite(), new Sprite() });
        return item;
    }

    /// <summary>
    /// The hall's prefab as UIManager loads it ("UI/UI_Exhibition"), then the hall opened for a male main player.
    /// </summary>
    ExhibitionHallControl OpenHall()
    {
        WriteHallTables();
        m_Env.StartGameAsPlayer(1, "Sex", ((int)ESex.Male).ToString(), "Cloth_Hair", "100");

        var root = new GameObject("UI_Exhibition", typeof(RectTransform));
        // Registered before ShowUISync, so UIManager finds it under the window id's name.
        StandIn.RegisterResource("UI/" + EWndID.UI_Exhibition, root);
        root.AddComponent<Canvas>();
        var hall = root.AddComponent<ExhibitionHallControl>();
        var toggles = new List<Toggle>[] { new List<Toggle>(), new List<Toggle>() };
        // Toggles 0 and 1 are the top row, 2 and 3 the right row: i / 2 picks the list and i < 2
        // the relay's side.
        for (int i = 0; i < 4; i++)
        {
            var toggle = Ui.Child<Toggle>(root, "Toggle" + i);
            var relay = toggle.gameObject.AddComponent<ToggleRelay>();
            relay.Hall = hall;
            relay.Top = i < 2;
            toggle.onValueChanged.AddListener(relay.OnChanged);
            toggles[i / 2].Add(toggle);
        }
        Ui.Set(hall, "m_TopToggles", toggles[0]);
        Ui.Set(hall, "m_RightToggles", toggles[1]);

        var boutique = Ui.Child<BoutiqueView>(root, "Boutique");
        Ui.Set(boutique, "m_NextSuitBtn", Ui.Child<Button>(boutique.gameObject, "Next"));
        Ui.Set(boutique, "m_PreSuitBtn", Ui.Child<Button>(boutique.gameObject, "Pre"));
        Ui.Set(boutique, "m_Bg", Ui.Child<Image>(boutique.gameObject, "Bg"));
        Ui.Set(boutique, "m_BgSprites", new[] { new Sprite(), new Sprite() });
        Ui.Set(boutique, "m_ItemNames", Ui.Child<Text>(boutique.gameObject, "Names"));
        Ui.Set(boutique, "m_NoSuitObj", Ui.Child<Image>(boutique.gameObject, "NoSuit").gameObject);
        Ui.Set(hall, "m_BoutiqueView", boutique);

        var wardrobe = Ui.Child<ExhibitionView>(root, "Wardrobe");
        Ui.Set(wardrobe, "m_Control", hall);
        Ui.Set(wardrobe, "m_ItemPrefab", ItemView(Ui.Asset("ExhibitionItem")).gameObject);
        Ui.Set(wardrobe, "m_ItemRoot", wardrobe.transform);
        Ui.Set(hall, "m_ExhibitionView", wardrobe);

        Ui.Set(hall, "m_TopLeftShowModel", Ui.Child<RectTransform>(root, "TopLeft"));
        Ui.Set(hall, "m_BottomRightShowModel", Ui.Child<RectTransform>(root, "BottomRight"));
        Ui.Set(hall, "m_FittingZoom", Ui.Child<FittingZoom>(root, "Zoom"));
        Ui.Set(hall, "m_ModelView", Ui.Child<RawImage>(root, "Model"));
        Ui.Set(hall, "m_GirlButton", Ui.Child<Button>(root, "Girl"));
        Ui.Set(hall, "m_BoyButton", Ui.Child<Button>(root, "Boy"));
        Ui.Set(hall, "m_BoutiqueBtn", Ui.Child<Button>(root, "BoutiqueBtn"));
        Ui.Set(hall, "m_BoutiqueImg", Ui.Child<Image>(root, "BoutiqueImg"));
        Ui.Set(hall, "m_BoutiqueSprites", new[] { new Sprite(), new Sprite() });

        UIManager.ShowUISync(EWndID.UI_Exhibition, null);
        // The shown window is looked up in the scene rather than using the registered object.
        ExhibitionHallControl shown = UnityEngine.Object.FindObjectOfType<ExhibitionHallControl>();
        // Both flags must be set: the window has initialised and its first build has finished.
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<bool>(shown, "m_HasInit") && Ui.Get<bool>(shown, "m_HasFinished")));
        return shown;
    }

    static void Click(ExhibitionHallControl hall, Action click)
    {
        click();
        // Returns at once if the click started no rebuild, since m_HasFinished is then still set.
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<bool>(hall, "m_HasFinished")));
    }

    static bool Wears(ExhibitionHallControl hall, string player, int itemId)
    {
        // Reads the hall's private GamePlayer field by name and asks whether that item is on it.
        return Ui.Get<GamePlayer>(hall, player).RoleFitting.IsOnCloth(Item(itemId));
    }

    [Fact]
    public void HallShowsCyclesAndTriesOnSuitsOnBothModels()
    {
        ExhibitionHallControl hall = OpenHall();
        Assert.Equal(EUIState.Show, hall.UIState);
        var boutique = Ui.Get<BoutiqueView>(hall, "m_BoutiqueView");
        // Suit index 0, 1 or 2 maps to item 111, 112 or 113.
        int index = Ui.Get<int>(hall, "m_BoutiqueIndex");
        Assert.True(Wears(hall, "m_BoyPlayer", 111 + index));
        Assert.Equal(Item(111 + index).Name, Ui.Get<Text>(boutique, "m_ItemNames").text);
        Assert.True(Ui.Get<GamePlayer>(hall, "m_BoyPlayer").BodyReady);

        // Three suits: three steps either way come back round, wrapping past each end.
        foreach (int step in new[] { 1, 1, 1, -1, -1, -1 })
        {
            Click(hall, step > 0 ? (Action)hall.OnClickNextSuitBtn : hall.OnClickPreSuitBtn);
            // Adding 3 keeps the left side non-negative, since C# % keeps the sign: index 0, step
            // -1 gives (0 - 1 + 3) % 3 = 2; index 2, step 1 gives 6 % 3 = 0.
            index = (index + step + 3) % 3;
            Assert.Equal(index, Ui.Get<int>(hall, "m_BoutiqueIndex"));
            Assert.True(Wears(hall, "m_BoyPlayer", 111 + index));
        }

        // While a rebuild runs, the boutique button is refused.
        hall.OnClickNextSuitBtn();
        hall.OnClickBoutiquBtn();
        Assert.Equal("Error_ActionTooFast", CommonUI.Instance.BubbleTips.LastText);
        Assert.True(TestEnv.RunFramesUntil(() => Ui.Get<bool>(hall, "m_HasFinished")));
        // The refused press leaves the boutique page on.
        Assert.True(Ui.Get<bool>(hall, "m_BoutiqueState"));

        Click(hall, hall.OnClickGirlButton);
        GamePlayer girl = Ui.Get<GamePlayer>(hall, "m_GirlPlayer");
        Assert.True(girl.BodyReady);
        Assert.True(Wears(hall, "m_GirlPlayer", 211));
        Assert.Same(girl, Ui.Get<FittingZoom>(hall, "m_FittingZoom").TargetPlayer);
        // The girl has a single legend suit, and the test expects the next button disabled.
        Assert.False(Ui.Get<Button>(boutique, "m_NextSuitBtn").interactable);

        // The wardrobe: the girl's hat goes on and comes off again.
        Click(hall, hall.OnClickBoutiquBtn);
        Assert.False(boutique.gameObject.activeSelf);
        ExhibitionItem hat = UnityEngine.Object.FindObjectOfType<ExhibitionItem>();
        Assert.Equal("Hat", Ui.Get<Text>(hat, "m_ItemName").text);
        hat.OnClickTryOn();
        // Try on and try off are left to finish over a few frames rather than waited on by flag.
        StandIn.RunFrames(10);
        Assert.True(Wears(hall, "m_GirlPlayer", 220));
        Assert.True(Ui.Get<GameObject>(hat, "m_TryOffButton").activeSelf);
        hat.OnClickTryOff();
        StandIn.RunFrames(10);
        Assert.False(Wears(hall, "m_GirlPlayer", 220));
        Assert.True(Wears(hall, "m_GirlPlayer", 200));

        UIManager.HideUI(EWndID.UI_Exhibition);
        StandIn.RunFrame();
        // Unity's == reports a destroyed object as null, so hiding the window must have destroyed
        // the girl model.
        Assert.True(girl == null);

        // Closed again before the models are built: no hair mesh is left behind and the model view stays off.
        var hair = new GameObject("BoyHair");
        // From here the boy's hair model has a skinned mesh, so any copy left behind would show up
        // in the scene search.
        Ui.Child<SkinnedMeshRenderer>(hair, "Mesh");
        StandIn.RegisterResource("Avatar/BoyHair", hair);
        UIManager.ShowUISync(EWndID.UI_Exhibition, null);
        UIManager.HideUI(EWndID.UI_Exhibition);
        StandIn.RunFrames(10);
        Assert.Null(UnityEngine.Object.FindObjectOfType<SkinnedMeshRenderer>());
        Assert.False(Ui.Get<RawImage>(hall, "m_ModelView").gameObject.activeSelf);
    }

    [Fact]
    public void LevelWithoutSuitsShowsTheEmptyPage()
    {
        ExhibitionHallControl hall = OpenHall();
        var boutique = Ui.Get<BoutiqueView>(hall, "m_BoutiqueView");

        // The second top toggle selects a level with no suits in the tables; setting isOn fires
        // the relay and so the hall's handler.
        Click(hall, () => Ui.Get<List<Toggle>>(hall, "m_TopToggles")[1].isOn = true);
        Assert.True(Ui.Get<GameObject>(boutique, "m_NoSuitObj").activeSelf);
        Assert.Equal(string.Empty, Ui.Get<Text>(boutique, "m_ItemNames").text);
        Assert.False(Ui.Get<Button>(boutique, "m_NextSuitBtn").interactable);

        // Next on an empty level must keep the empty page.
        Click(hall, hall.OnClickNextSuitBtn);
        Assert.True(Ui.Get<GameObject>(boutique, "m_NoSuitObj").activeSelf);
    }

    [Fact]
    public void DiscountTagShowsOnlyInsideItsWindow()
    {
        // Offsets are seconds from now for the discount window's begin and end, written as date
        // strings.
        Func<double, double, ExhibitionItem> make = (begin, end) =>
        {
            ExhibitionItem item = ItemView(new GameObject("Item", typeof(RectTransform)));
            item.Init(Ui.Row<CostumeOrnament>("Id", 1, "ActivityId", (int)EActivityGoodsType.Discounts,
                "CurActivBegTime", DateTime.Now.AddSeconds(begin).ToString("yyyy-MM-dd HH:mm:ss.fff"),
                "CurActivEndTime", DateTime.Now.AddSeconds(end).ToString("yyyy-MM-dd HH:mm:ss.fff")), 1, EExhibitionLevel.Epic);
            return item;
        };
        ExhibitionItem later = make(3600, 7200);
        // Started an hour ago and ending half a second from now, so the tag is on at first and
        // goes off soon after.
        ExhibitionItem now = make(-3600, 0.5);
        Assert.False(Ui.Get<Image>(later, "m_ActivityTagImg").gameObject.activeSelf);
        Assert.True(Ui.Get<Image>(now, "m_ActivityTagImg").gameObject.activeSelf);

        // Once the server clock passes the end, the next frame takes the tag down.
        Assert.True(TestEnv.RunFramesUntil(() => !Ui.Get<Image>(now, "m_ActivityTagImg").gameObject.activeSelf));
    }

    [Fact]
    public void ClothItemBuysOwnSexGoodsAndRefusesOthers()
    {
        m_Env.WriteStaticData(new List<ItemStaticData>
        {
            ItemRow(301, EItemType.Cloth_Coat, 2, "Skirt"), ItemRow(302, EItemType.Cloth_Coat, 1, "Jacket"),
            ItemRow(303, EItemType.Cloth_Coat, 2, "OldSkirt"),
        });
        // Goods map to items 301 to 303; 9003 is flagged not for sale.
        m_Env.WriteStaticData(new List<MomoGoods>
        {
            Ui.Row<MomoGoods>("Id", 9001, "ItemId", 301), Ui.Row<MomoGoods>("Id", 9002, "ItemId", 302),
            Ui.Row<MomoGoods>("Id", 9003, "ItemId", 303, "IsNoSell", true),
        });
        m_Env.WriteStaticData(new List<SystemTipsEntry> { Ui.Row<SystemTipsEntry>("Key", "CannotBuyOtherSexCloth", "Text", "Only {0} can wear it") });
        // A female player: the skirts match her sex, the jacket does not.
        m_Env.StartGameAsPlayer(1, "Sex", ((int)ESex.Female).ToString());
        var cart = new GameObject("UI_ShoppingCart");
        // The cart window is registered so the buy can show it; CartWindow records what it was
        // shown with.
        StandIn.RegisterResource("UI/" + EWndID.UI_ShoppingCart, cart);
        cart.AddComponent<CartWindow>();

        var view = new GameObject("ClothView").AddComponent<ClothView>();
        Func<int, ClothItem> make = id =>
        {
            var go = new GameObject("Cloth" + id, typeof(RectTransform));
            var item = go.AddComponent<ClothItem>();
            Ui.Set(item, "m_ItemIcon", Ui.Child<Image>(go, "Icon"));
            Ui.Set(item, "m_NameText", Ui.Child<Text>(go, "Name"));
            Ui.Set(item, "m_BuyBtn", Ui.Child<Button>(go, "Buy").gameObject);
            Ui.Set(item, "m_SelectedFrame", Ui.Child<Image>(go, "Frame"));
            Ui.Set(item, "m_NoSellObj", Ui.Child<Image>(go, "NoSell").gameObject);
            item.InitItem(Item(id), view);
            return item;
        };

        ClothItem skirt = make(301);
        // The detail button opens the popup on this item: its name and icon.
        var detail = CommonUI.Instance.ItemDetailView;
        skirt.OnItemDetailBtnClick();
        Assert.True(detail.gameObject.activeSelf);
        Assert.Equal("Skirt", Ui.Get<Text>(detail, "m_ItemName").text);
        Assert.Same(Resources.Load<Sprite>("ItemIcon/301"), Ui.Get<Image>(detail, "m_ItemIcon").sprite);
        skirt.OnItemClick();
        Assert.True(Ui.Get<GameObject>(skirt, "m_BuyBtn").activeSelf);
        skirt.OnBuyBtnClick();
        Assert.NotNull(ShoppingCartData.Instance.GetCartGoodByGoodId(9001));
        // A successful buy both adds the goods to the cart and opens the cart window in its quick
        // mode.
        Assert.Equal(EShoppingCartType.QuickCart, UnityEngine.Object.FindObjectOfType<CartWindow>().Data);

        make(302).OnBuyBtnClick();
        // The tip's {0} is filled in, and nothing is added to the cart.
        Assert.Equal("Only Nam can wear it", CommonUI.Instance.TipsBox.Content.Content);
        Assert.Null(ShoppingCartData.Instance.GetCartGoodByGoodId(9002));

        ClothItem old = make(303);
        // A not-for-sale goods entry shows its marker as soon as the item is set up.
        Assert.True(Ui.Get<GameObject>(old, "m_NoSellObj").activeSelf);
        old.OnBuyBtnClick();
        Assert.Equal("InvalidBuy", CommonUI.Instance.BubbleTips.LastText);
        Assert.Null(ShoppingCartData.Instance.GetCartGoodByGoodId(9003));
    }
}
