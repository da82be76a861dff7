/*
 * Builds players' bodies from item rows and model resources, then checks the resulting transform
 * trees by node name. It also checks the head title's texts, groups and medals, and a particle
 * prefab's renderer sorting. The constructor writes the item table and registers each part model,
 * effect and the bone skeleton under the resource path its item's ModuleName or EffectInfo points
 * to. Each test creates a player, drives its enumerators to the end with Run, and looks parts up
 * under RoleBody.BodyNode or RolePivot.PlayerRot. xUnit makes a new instance for each test, so the
 * constructor's setup runs again for every test and m_Env is disposed after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using StaticData;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 8, 9 and 20: a player's body dressed from its items, its head title, and particle depth.
/// Part models are laid out as exported: the Bip01 bone path, and the part under its bone.
/// </summary>
public class AvatarTests : IDisposable
{
    /// <summary>
    /// Each test gets a fresh environment through the per-test instance; tests that need more
    /// tables write them into it on top of the constructor's item rows.
    /// </summary>
    TestEnv m_Env = new TestEnv();

    /// <summary>
    /// Kept as fields so the tests can check by reference which material a renderer ends up
    /// sharing.
    /// </summary>
    Material m_ShirtMaterial = new Material((Shader)null);
    Material m_SockMaterial = new Material((Shader)null);

    /// <summary>
    /// The head bone under the skeleton root: hair, both heads, the hat and the spark effect hang
    /// from it, and the tests find parts under BodyNode by this path.
    /// </summary>
    const string Head = "Bip01/Bip01 Spine/Bip01 Head";

    public AvatarTests()
    {
        // Each row's model name is the last part of an "Avatar/..." resource registered below;
        // item 102 lists two effects split by ';', matched by "Effect/fx_spark" and
        // "Effect/fx_glow".
        m_Env.WriteStaticData(new List<ItemStaticData>
        {
            ItemRow(101, EItemType.Cloth_Hair, "hair01"),
            ItemRow(102, EItemType.Cloth_Coat, "coat01", "fx_spark;fx_glow"),
            ItemRow(103, EItemType.Cloth_Coat, "coat02"),
            ItemRow(104, EItemType.Accessory_Hat, "hat01"),
            ItemRow(105, EItemType.Surface_Shirt, "shirt01"),
            ItemRow(106, EItemType.Cloth_Pant, "pant01"),
            ItemRow(107, EItemType.Surface_Sock, "sock01"),
            ItemRow(201, EItemType.Cloth_Suit, "bear01"),
            ItemRow(710000, EItemType.Cloth_Head, "head_0710000"),
        });

        // The skeleton the parts are dressed onto: Tree builds Bip01, then Bip01 Spine, then Bip01
        // Head under it, the same chain each part model carries.
        var bone = new GameObject("Bone");
        Tree(bone, Head);
        StandIn.RegisterResource("Avatar/Bone", bone);
        Skinned("Avatar/hair01", "hair01", Head);
        Skinned("Avatar/coat01", "coat01_body", "Bip01/Bip01 Spine");
        Skinned("Avatar/coat02", "coat02_body", "Bip01/Bip01 Spine");
        Skinned("Avatar/bear01", "bear01_body", "Bip01/Bip01 Spine");
        // The shirt and sock meshes carry their own materials, so the tests can see which surface
        // skins which part.
        Skinned("Avatar/shirt01", "shirt01", "Bip01/Bip01 Spine").sharedMaterial = m_ShirtMaterial;
        Skinned("Avatar/pant01", "pant01_leg", "Bip01/Bip01 Spine");
        Skinned("Avatar/sock01", "sock01", "Bip01/Bip01 Spine").sharedMaterial = m_SockMaterial;
        // The plain head and a "_black" variant under the same item, so the skin colour test can
        // tell which one was loaded.
        Skinned("Avatar/head_0710000", "head_plain", Head);
        Skinned("Avatar/head_0710000_black", "head_black", Head);
        Hung("Avatar/hat01", Head, "hat01");
        Hung("Effect/fx_spark", Head, "spark");
        // An empty bone path makes Tree return the model root, so glow sits directly under it; the
        // tests expect it to end up under the pivot instead of a bone.
        Hung("Effect/fx_glow", "", "glow");
    }

    public void Dispose()
    {
        m_Env.Dispose();
    }

    [Fact]
    public void ItemsPutOnChangedAndShapeshiftedLandInTheirSlots()
    {
        var attr = new PlayerAttrData { Sex = ESex.Female, ClothHair = 101, ClothCoat = 102, ClothPant = 106, SurfaceSock = 107, AccessoryHat = 104 };
        GamePlayer player = GamePlayer.CreatePlayer(attr, false);
        // CreateBody is an enumerator; Run drives it on the player's coroutine until it finishes,
        // before anything is inspected.
        Run(player, player.CreateBody(EGameLayer.Player_UIBody));
        Assert.True(player.BodyReady);

        Transform body = player.RoleBody.BodyNode;
        var coat = body.Find("coat01_body").GetComponent<SkinnedMeshRenderer>();
        // The coat's only bone must be the body's own spine node, not the copy that came in its
        // model.
        Assert.Same(body.Find("Bip01/Bip01 Spine"), coat.bones[0]);
        Assert.Equal((int)EGameLayer.Player_UIBody, coat.gameObject.layer);
        Assert.NotNull(body.Find("hair01"));
        Assert.NotNull(body.Find(Head + "/hat01"));
        // The coat's EffectInfo effects: one on the head bone, one on the root bone, i.e. the pivot.
        Assert.NotNull(body.Find(Head + "/spark"));
        Assert.NotNull(player.RolePivot.PlayerRot.Find("glow"));

        // A surface shirt skins the coat's bare body until it comes off; the sock keeps skinning the pants' leg.
        Run(player, player.RoleFitting.TryOnCloth(Item(105)));
        Assert.Same(m_ShirtMaterial, coat.sharedMaterial);
        Run(player, player.RoleFitting.TryOffCloth(Item(105)));
        Assert.Same(Resources.Load<Material>("Avatar/Skin/skin_0"), coat.sharedMaterial);
        Assert.Same(m_SockMaterial, body.Find("pant01_leg").GetComponent<SkinnedMeshRenderer>().sharedMaterial);

        // Another coat replaces the model, and the old coat's effects go with it.
        Run(player, player.RoleFitting.TryOnCloth(Item(103)));
        Assert.True(player.RoleFitting.IsOnCloth(Item(103)));
        Assert.Null(body.Find("coat01_body"));
        Assert.NotNull(body.Find("coat02_body"));
        Assert.Null(body.Find(Head + "/spark"));
        Assert.Null(player.RolePivot.PlayerRot.Find("glow"));

        // A shapeshift wears only its own set; leaving it brings the worn set back.
        var shape = new Dictionary<EItemType, ItemStaticData> { { EItemType.Cloth_Suit, Item(201) } };
        Run(player, player.RoleBody.EnterShapeshift(shape));
        // Only renderer nodes are listed, so the bear suit being the single name means every worn
        // part was hidden or removed.
        Assert.Equal(new[] { "bear01_body" }, Worn(body));
        Run(player, player.RoleBody.ExitShapeshift());
        // Ordinal order: 'c' < 'h' < 'p' < 's', and "hair01" before "hat01" because 'i' < 't'; the
        // shirt is absent since it was taken off earlier.
        Assert.Equal(new[] { "coat02_body", "hair01", "hat01", "pant01_leg", "sock01" }, Worn(body));
    }

    [Fact]
    public void AnUnchangedItemKeepsItsFigureAndItsEffectsOnce()
    {
        GamePlayer player = GamePlayer.CreatePlayer(new PlayerAttrData { Sex = ESex.Female, ClothCoat = 102 }, false);
        Run(player, player.CreateBody(EGameLayer.Player_SceneBody));
        Transform coat = player.RoleBody.BodyNode.Find("coat01_body");

        Run(player, player.RoleFitting.TryOnCloth(Item(101)));

        // Same reference, not just the same name: the coat was kept as it was, not reloaded, when
        // only the hair changed.
        Assert.Same(coat, player.RoleBody.BodyNode.Find("coat01_body"));
        // The head bone holds the spark alone and the pivot the glow alone; a second copy of the
        // coat's effects would make either count 2.
        Assert.Equal(1, player.RoleBody.BodyNode.Find(Head).childCount);
        Assert.Equal(1, player.RolePivot.PlayerRot.childCount);
    }

    [Fact]
    public void SpecialHeadLoadsItsSkinColourVariantAndKeepsItOnRebuild()
    {
        var black = GamePlayer.CreatePlayer(new PlayerAttrData { Sex = ESex.Male, ClothHead = 710000, SkinColour = ESkinColor.ToggleBlack }, false);
        var white = GamePlayer.CreatePlayer(new PlayerAttrData { Sex = ESex.Male, ClothHead = 710000, SkinColour = ESkinColor.ToggleWhite }, false);
        Run(black, black.CreateBody(EGameLayer.Player_SceneBody));
        Run(white, white.CreateBody(EGameLayer.Player_SceneBody));

        Transform head = black.RoleBody.BodyNode.Find("head_black");
        Assert.NotNull(head);
        Assert.NotNull(white.RoleBody.BodyNode.Find("head_plain"));
        // The special head also sets the body's scale; the test checks it to three decimal places.
        Assert.Equal(1.086f, black.RoleBody.BodyNode.localScale.x, 3);

        // A full rebuild of the worn clothes must keep the already loaded black head node rather
        // than replace it.
        Run(black, black.RoleFitting.InitClothBody());
        Assert.Same(head, black.RoleBody.BodyNode.Find("head_black"));
    }

    [Fact]
    public void TitleShowsTheGroupsTheAttributesGiveAndSortsMedalsByPriority()
    {
        // Priorities 1, 9 and 5 for medals 11, 12 and 13, so a higher priority must sort first.
        m_Env.WriteStaticData(new List<MedalEntry>
        {
            Ui.Row<MedalEntry>("Id", 11, "Priority", 1, "IconPath", "Medal", "Icon", "m11"),
            Ui.Row<MedalEntry>("Id", 12, "Priority", 9, "IconPath", "Medal", "Icon", "m12"),
            Ui.Row<MedalEntry>("Id", 13, "Priority", 5, "IconPath", "Medal", "Icon", "m13"),
        });
        m_Env.WriteStaticData(new List<SystemTipsEntry>
        {
            Ui.Row<SystemTipsEntry>("Key", "All_Level", "Text", "Lv."),
            Ui.Row<SystemTipsEntry>("Key", "PlayerTitle_CoupleNameMarried", "Text", "Wed to "),
        });
        var icons = new Dictionary<int, Sprite>();
        foreach (int id in new[] { 11, 12, 13 })
        {
            StandIn.RegisterResource("Medal/m" + id, icons[id] = new Sprite());
        }

        // Medal slots hold 11, an id with no row (99), 12 and 13; the expected order is 12, 13,
        // 11, then the unknown one with no icon.
        GamePlayer player = m_Env.StartGameAsPlayer(1, "Name", "Ann", "Level", "12", "DanceGroupId", "5", "DanceGroupName", "Stars",
            "Medal1", "11", "Medal3", "99", "Medal4", "12", "Medal6", "13");
        PlayerAttrData attr = player.PlayerAttr.AttrData;
        // With a VIP flag and level set, the test expects the yellow name and the second Momo
        // sprite, while the VIP level sprite stays hidden.
        LoginLogic.loginLogic.MMUseData.IsMMVIP = true;
        LoginLogic.loginLogic.MMUseData.MMVIPLevel = 3;
        PlayerTitle title = BuildTitle(player);
        GameObject guild = Ui.Get<Transform>(title, "m_GuildGroup").gameObject;
        GameObject couple = Ui.Get<Transform>(title, "m_CoupleGroup").gameObject;

        title.SetPlayerTitle();

        Assert.Equal("Ann", Ui.Get<TextMesh>(title, "m_PlayerNameTxt").text);
        Assert.Equal(Color.yellow, Ui.Get<TextMesh>(title, "m_PlayerNameTxt").color);
        // The "All_Level" tip text is prefixed to the level number: "Lv." and "12" give "Lv.12".
        Assert.Equal("Lv.12", Ui.Get<TextMesh>(title, "m_PlayerLevelTxt").text);
        Assert.Same(Ui.Get<Sprite[]>(title, "m_MomoSpriteArr")[1], Ui.Get<SpriteRenderer>(title, "m_MomoSprite").sprite);
        Assert.False(Ui.Get<SpriteRenderer>(title, "m_VipLevelSprite").gameObject.activeSelf);
        Assert.True(guild.activeSelf);
        Assert.False(couple.activeSelf);
        // With a guild only, no alternating invoke is scheduled.
        Assert.False(title.IsInvoking("ExchangeCoupleAndGuildInfo"));
        // By priority, the unknown medal after the known ones; the spare slot is hidden.
        MedalItem[] medals = Ui.Get<MedalItem[]>(title, "m_MedalSprites");
        // Four medals fill slots 0 to 3; slot 3 stays active with a null sprite for the unknown
        // medal.
        Assert.Equal(new Sprite[] { icons[12], icons[13], icons[11], null }, Array.ConvertAll(medals[..4], m => m.GetComponentInChildren<SpriteRenderer>().sprite));
        Assert.True(medals[3].gameObject.activeSelf);
        Assert.False(medals[4].gameObject.activeSelf);

        // A partner without a guild: only the couple group shows, with no turns.
        attr.SetDanceGroupId(0);
        attr.CoupleId = 7;
        attr.LoverName = "Bob";
        attr.IsMarried = true;
        // Naming the changed attribute is what refreshes the title; the fields set above show
        // nothing until this call.
        title.FitAttribute("CoupleId");
        Assert.False(guild.activeSelf);
        Assert.True(couple.activeSelf);
        Assert.False(title.IsInvoking("ExchangeCoupleAndGuildInfo"));
        // Married, so the "PlayerTitle_CoupleNameMarried" text is prefixed to the lover's name.
        Assert.Equal("Wed to Bob", Ui.Get<TextMesh>(title, "m_LoverNameTxt").text);

        // Both: the couple and guild groups take turns every 10 seconds.
        attr.SetDanceGroupId(5);
        title.FitAttribute("DanceGroupId");
        // One frame is run before reading which group shows first, since either may lead.
        StandIn.RunFrame();
        bool coupleShown = couple.activeSelf;
        Assert.NotEqual(coupleShown, guild.activeSelf);
        // After these frames the test expects the opposite group to be showing, and exactly one of
        // the two active.
        StandIn.RunFrames(210);
        Assert.Equal(!coupleShown, couple.activeSelf);
        Assert.NotEqual(couple.activeSelf, guild.activeSelf);

        // Wedding and team badges outlive a refresh until they are hidden.
        title.SetWeddingStatusTitle(EWeddingScenePlayerStatus.Bride);
        title.SetTeamStatusTitle(TeamId.Team2);
        title.SetPlayerTitle();
        TextMesh wedding = Ui.Get<TextMesh>(title, "m_WeddingStatusTxt");
        SpriteRenderer team = Ui.Get<SpriteRenderer>(title, "m_TeamImgRenderer");
        Assert.True(wedding.gameObject.activeSelf && team.gameObject.activeSelf);
        // The bride status is expected to set the wedding text's font size to 90.
        Assert.Equal(90, wedding.fontSize);
        // Team2 is expected to use the second of the title's team sprites.
        Assert.Same(Ui.Get<Sprite[]>(title, "m_TeamSprites")[1], team.sprite);
        title.HideWeddingStatusTitle();
        title.SetTeamStatusTitle(TeamId.None);
        Assert.False(wedding.gameObject.activeSelf || team.gameObject.activeSelf);
    }

    [Fact]
    public void FitAttributeIgnoresAttributesTheTitleDoesNotShow()
    {
        var attr = new PlayerAttrData { Name = "Ann" };
        PlayerTitle title = BuildTitle(GamePlayer.CreatePlayer(attr, false));
        title.SetPlayerTitle();
        TextMesh name = Ui.Get<TextMesh>(title, "m_PlayerNameTxt");
        // No VIP was set for this player, and the name is expected white.
        Assert.Equal(Color.white, name.color);

        attr.Name = "Cid";
        // Neither "Exp" nor "Popularity" is shown on the title, so the changed name must not be
        // picked up by these calls.
        title.FitAttribute("Exp");
        title.FitAttribute(new List<string> { "Exp", "Popularity" });
        Assert.Equal("Ann", name.text);

        // A list is refreshed if any one of its names is shown: "Name" here brings in "Cid".
        title.FitAttribute(new List<string> { "Exp", "Name" });
        Assert.Equal("Cid", name.text);
    }

    [Fact]
    public void ParticleDepthGivesEveryChildRendererTheSortingLayerAndOrder()
    {
        var prefab = new GameObject("Fx");
        // Renderers at two depths, a mesh on a and a sprite on a/b, with none on the root, to show
        // every child is reached.
        Transform b = Tree(prefab, "a/b");
        b.parent.gameObject.AddComponent<MeshRenderer>();
        b.gameObject.AddComponent<SpriteRenderer>();
        ParticleDepth depth = prefab.AddComponent<ParticleDepth>();
        depth.SortingLayerName = "UI";
        depth.SortingOrder = 7;
        StandIn.RegisterResource("Effect/Fx", prefab);

        // The component is expected to apply the sorting to the copy as it is instantiated,
        // without any frame being run.
        var fx = (GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Effect/Fx"));

        Renderer[] renderers = fx.GetComponentsInChildren<Renderer>();
        // Exactly two renderers: the component must not add one of its own.
        Assert.Equal(2, renderers.Length);
        Assert.All(renderers, r => Assert.Equal(("UI", 7), (r.sortingLayerName, r.sortingOrder)));
    }

    static ItemStaticData ItemRow(int id, EItemType type, string model, string effects = "")
    {
        // Only Id, Type, ModuleName and EffectInfo are filled; an empty effects string means the
        // item has none.
        return Ui.Row<ItemStaticData>("Id", id, "Type", (int)type, "ModuleName", model, "EffectInfo", effects);
    }

    static ItemStaticData Item(int id)
    {
        return GlobalFunc.GetStaticDataById<ItemStaticData>(id);
    }

    /// <summary>
    /// Runs the enumerator as the game does, on a coroutine, until it ends.
    /// </summary>
    static void Run(MonoBehaviour host, IEnumerator itor)
    {
        bool done = false;
        // Finish sets the flag only after the yielded enumerator has run to its end, so done marks
        // the whole enumerator finishing, not its first step.
        host.StartCoroutine(Finish(itor, () => done = true));
        // Fails the test when RunFramesUntil does not report the flag set.
        Assert.True(TestEnv.RunFramesUntil(() => done));
    }

    static IEnumerator Finish(IEnumerator itor, Action done)
    {
        yield return itor;
        done();
    }

    /// <summary>
    /// The part nodes on the body, by name (bones excluded).
    /// </summary>
    static string[] Worn(Transform body)
    {
        var names = new List<string>();
        // Bones carry no renderer, so only part nodes are collected, whatever their depth.
        foreach (Renderer r in body.GetComponentsInChildren<Renderer>())
        {
            names.Add(r.name);
        }
        // Sorted ordinally so the result does not depend on child order in the hierarchy.
        names.Sort(string.CompareOrdinal);
        return names.ToArray();
    }

    /// <summary>
    /// Makes the nodes of a path under root; returns the last.
    /// </summary>
    static Transform Tree(GameObject root, string path)
    {
        Transform node = root.transform;
        // Empty segments are dropped, so "" gives back root itself, and a leading or doubled '/'
        // adds no unnamed node.
        foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            // An existing child of the same name is reused, so overlapping paths share their
            // nodes.
            Transform child = node.Find(name) ?? new GameObject(name).transform;
            child.SetParent(node);
            node = child;
        }
        return node;
    }

    static SkinnedMeshRenderer Skinned(string path, string node, string bonePath)
    {
        // The model root is named after its resource path; the mesh node and its bone chain both
        // sit under it, as siblings.
        var model = new GameObject(path);
        var mesh = new GameObject(node).AddComponent<SkinnedMeshRenderer>();
        mesh.transform.SetParent(model.transform);
        // A single bone, the end of bonePath, so tests can compare bones[0] against the body's
        // node.
        mesh.bones = new[] { Tree(model, bonePath) };
        StandIn.RegisterResource(path, model);
        return mesh;
    }

    static void Hung(string path, string bonePath, string node)
    {
        var model = new GameObject(path);
        var part = new GameObject(node);
        part.AddComponent<MeshRenderer>();
        // The part hangs under the last node of bonePath, or under the model root when the path is
        // empty.
        part.transform.SetParent(Tree(model, bonePath));
        StandIn.RegisterResource(path, model);
    }

    /// <summary>
    /// The head title as its prefab holds it.
    /// </summary>
    static PlayerTitle BuildTitle(GamePlayer owner)
    {
        // Each private field is filled by name through Ui.Set with a child named after that field.
        var go = new GameObject("Title");
        PlayerTitle title = go.AddComponent<PlayerTitle>();
        title.OwnPlayer = owner;
        Ui.Set(title, "m_3DTextShader", Shader.Find("3DText"));
        Ui.Set(title, "m_Font", new Font());
        foreach (string field in new[] { "m_GuildNameTxt", "m_GuildJobTxt", "m_PlayerNameTxt", "m_PlayerLevelTxt", "m_WeddingStatusTxt", "m_LoverNameTxt", "m_CoupleLevelTxt" })
        {
            Ui.Set(title, field, Part<TextMesh>(go, field));
        }
        foreach (string field in new[] { "m_GuildIconSprite", "m_MomoSprite", "m_VipLevelSprite", "m_TeamImgRenderer", "m_MaskSexSprite", "m_LoveIcon" })
        {
            Ui.Set(title, field, Part<SpriteRenderer>(go, field));
        }
        foreach (string field in new[] { "m_PlayerInfoGroup", "m_GuildGroup", "m_CoupleGroup" })
        {
            Ui.Set(title, field, Part<Transform>(go, field));
        }
        Ui.Set(title, "m_MomoSpriteArr", new[] { new Sprite(), new Sprite() });
        Ui.Set(title, "m_GuildIconSprites", new[] { new Sprite(), new Sprite() });
        Ui.Set(title, "m_TeamSprites", new[] { new Sprite(), new Sprite() });
        // Five medal slots, one more than the title test uses, so the spare can be checked as
        // hidden.
        var medals = new MedalItem[5];
        for (int i = 0; i < medals.Length; i++)
        {
            medals[i] = Part<MedalItem>(go, "Medal" + i);
            // Each medal's icon renderer is its child "Icon", which the title test reads with
            // GetComponentInChildren.
            Ui.Set(medals[i], "m_MedalSprite", Part<SpriteRenderer>(medals[i].gameObject, "Icon"));
        }
        Ui.Set(title, "m_MedalSprites", medals);
        return title;
    }

    static T Part<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        // Every GameObject already has a Transform, so that case returns it; other types are
        // added.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }
}
