// The scenes and prefabs, built as the engine would load them from the scene files: objects,
// the game's own components on them and the public fields a scene sets. Children that the code
// only looks up by name for an engine widget (Text, Image, Button, ...) are left to the engine
// stand-in, which makes them blank on first lookup; what is built here is what that cannot give:
// the game's components, field references, lists found by GetComponentsInChildren, objects found
// scene-wide by GameObject.Find, and states at load (inactive objects, toggles on, groups).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public const string Loading = "Loading";
    public const string Game = "Game";
    public const string Demo = "TestMain";

    public static void Register()
    {
        SceneManager.Register(Loading, BuildLoading);
        SceneManager.Register(Game, BuildGame);
        SceneManager.Register(Demo, BuildDemo);
    }

    // ---- helpers ----

    /// <summary>
    /// The object at path "a/b/c" under parent, made where missing (with parent null, the first
    /// name is always a new scene root), with the components added. Children are parented before
    /// any component is added, so nothing under a prefab wakes.
    /// </summary>
    static GameObject Node(Transform parent, string path, params Type[] components)
    {
        Transform t = parent;
        foreach (string name in path.Split('/'))
        {
            Transform next = null;
            for (int i = 0; t != null && i < t.childCount && next == null; i++)
                if (t.GetChild(i).name == name) next = t.GetChild(i);
            if (next == null)
            {
                next = new GameObject(name).transform;
                if (t != null) next.SetParent(t, false);
            }
            t = next;
        }
        foreach (Type c in components) t.gameObject.AddComponent(c);
        return t.gameObject;
    }

    /// <summary>Adds a T to the object at path under parent and returns it.</summary>
    static T Add<T>(Transform parent, string path) where T : Component
    {
        return Node(parent, path).AddComponent<T>();
    }

    /// <summary>A prefab asset with a T on its root; build fills in the rest.</summary>
    static GameObject Prefab<T>(string name, Action<Transform, T> build = null) where T : Component
    {
        GameObject prefab = GameObject.CreatePrefab(name);
        T main = prefab.AddComponent<T>();
        if (build != null) build(prefab.transform, main);
        return prefab;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>Toggles under group, each in the group, the first one on.</summary>
    static void Tabs(Transform parent, string group, params string[] toggles)
    {
        ToggleGroup g = Add<ToggleGroup>(parent, group);
        foreach (string name in toggles)
        {
            Toggle t = Add<Toggle>(g.transform, name);
            t.group = g;
            t.isOn = name == toggles[0];
        }
    }

    /// <summary>
    /// A scroll view: ScrollRect with viewport and content ("Viewport/Content") and a scrollbar
    /// whose handle fades (ScrollBarControl's "Scrollbar/Sliding Area/Handle").
    /// </summary>
    static ScrollRect Scroll(Transform view, bool scrollbar)
    {
        ScrollRect rect = view.gameObject.AddComponent<ScrollRect>();
        rect.viewport = (RectTransform)Node(view, "Viewport").transform;
        rect.content = (RectTransform)Node(view, "Viewport/Content").transform;
        if (scrollbar)
        {
            Node(view, "Scrollbar", typeof(Scrollbar));
            Node(view, "Scrollbar/Sliding Area/Handle", typeof(Image));
        }
        return rect;
    }

    /// <summary>A recycled list: item is the row template in the content, rows made of it.</summary>
    static void WarpList(UIWarpContent list, ScrollRect rect, float itemHeight, int viewCount)
    {
        list.item = Node(rect.content, "Item");
        list.itemHeight = itemHeight;
        list.viewCount = viewCount;
    }

    /// <summary>An effect with a Spine skeleton on a child, as TankDust and the others find it.</summary>
    static GameObject SpineEffect(string name)
    {
        GameObject prefab = GameObject.CreatePrefab(name);
        Node(prefab.transform, "Skeleton", typeof(SkeletonAnimation));
        return prefab;
    }

    // ---- the loading scene ----

    static void BuildLoading()
    {
        Transform canvas = Node(null, "Canvas", typeof(ScaleWithStandardScreenSize)).transform;
        Node(canvas, "ImageLoadingBar", typeof(Image));
        Node(canvas, "TextLoadingInfo", typeof(Text));
        Node(canvas, "InputServerIP", typeof(InputField));
        Node(canvas, "InputPlayerID", typeof(InputField));
        Node(canvas, "inputButton", typeof(Button));
        Node(null, "SceneTrans", typeof(SceneTrans));
        Node(null, "NetworkManager", typeof(NetworkManager));

        HttpManager http = Add<HttpManager>(null, "HttpManager");
        GameObject netLost = Node(http.transform, "PanelNetDisconnected", typeof(PanelNetDisconnected));
        Node(netLost.transform, "Button", typeof(Button), typeof(ButtonNetException));
        netLost.SetActive(false);
        http.PanelNetDisconnected = netLost;

        AudioManager audio = Add<AudioManager>(null, "AudioManager");
        audio.speedUpAudio = AudioClip.Create("speedUp.wav", 0, 1, 44100, false);
        Node(null, "NativeCodeCallback", typeof(NativeCodeCallback));
        GameObject logger = Node(null, "TLogger");
        Node(logger.transform, "Logger", typeof(Text));
        logger.AddComponent<TLogger>();
    }

    // ---- the game scene ----

    static void BuildGame()
    {
        Node(null, "Main Camera", typeof(Camera), typeof(CameraFollow), typeof(CameraShake));

        Transform canvas = Node(null, "Canvas", typeof(ScaleWithStandardScreenSize)).transform;
        Node(canvas, "MobileInput/FireButton/FireCDImage", typeof(Image));
        Node(canvas, "MobileInput/FireButton", typeof(Image), typeof(FireButton));
        Node(canvas, "MobileInput/SpeedUpButton", typeof(Image), typeof(SpeedUpButton));
        Node(canvas, "TipControl/Text", typeof(Text));
        Node(canvas, "TipControl/Button", typeof(Button));
        Node(canvas, "TipControl", typeof(Animator), typeof(TipControl));
        Node(null, "CanvasWorld");

        // Before GameManager, so its Start (loading the head images) runs first.
        Node(null, "SystemHeadControl", typeof(SystemHeadControl));

        Add<PromptControl>(null, "PromptControl").item = Prefab<Animator>("Prompt", (p, a) =>
        {
            Node(p, "Text", typeof(Text));
            p.gameObject.SetActive(false);
        });
        Add<EffectTextMovePool>(null, "EffectTextMovePool").item = Prefab<Text>("EffectText", (p, t) =>
        {
            p.gameObject.AddComponent<Animator>();
            p.gameObject.AddComponent<EffectText>().m_clip = new AnimationClip { name = "EffectAddWeight" };
        });

        GameObject manager = Node(null, "GameManager", typeof(GameManager));
        Map(manager.AddComponent<MapManager>());
        UI(manager.AddComponent<UIManager>());
    }

    static void Map(MapManager map)
    {
        map.prefab_tank = Prefab<TankData>("Tank", (p, data) =>
        {
            Node(p, "Skeleton", typeof(SkeletonAnimation));
            Node(p, "firePos");
            GameObject go = p.gameObject;
            go.AddComponent<TankMove>();
            go.AddComponent<TankFire>();
            go.AddComponent<TankName>();
            go.AddComponent<TankSkin>().skele_tank =
                TankSkinIds().Select(id => new SkeletonDataAsset { name = "tank" + id }).ToArray();
            go.AddComponent<TankReuse>();
            TankDust dust = go.AddComponent<TankDust>();
            dust.prefab_dust1 = SpineEffect("Dust");
            dust.prefab_fire = SpineEffect("SpeedUpFire");
            go.AddComponent<TankInvincibleEffect>().prefab = SpineEffect("Invincible");
        });
        map.prefab_bullet = Prefab<Bullet>("Bullet", (p, b) => p.gameObject.AddComponent<BulletSkin>());
        map.prefab_foods = new[] { "Food1", "Food2", "Food3" }
            .Select(name => Prefab<Food>(name, (p, f) => p.gameObject.AddComponent<SpriteRenderer>())).ToArray();
        map.prefab_bg = Prefab<Renderer>("MapBackground");
        map.prefab_bullet1_effect = new[]
        {
            // GameData.TypeEffect_Fire: the muzzle flash, a Spine animation started a little late.
            Prefab<AutoDestroy>("BulletFire", (p, a) =>
            {
                p.gameObject.AddComponent<SkeletonAnimation>();
                p.gameObject.AddComponent<SkeletonAnimationDelayPlay>().delay = 0.05f;
            }),
            // GameData.TypeEffect_Explode: the hit, a one-frame sprite sheet.
            Prefab<AutoDestroy>("BulletExplode", (p, a) =>
            {
                a.delay = 0.3f;
                p.gameObject.AddComponent<SpriteRenderer>();
                p.gameObject.AddComponent<SpriteSheetPlayer>().sprites = new[] { Art("explode") };
            }),
        };
    }

    /// <summary>The tank skins' ids in skin.txt, 10001 on (TankSkin keys its assets from 10001).</summary>
    static IEnumerable<int> TankSkinIds()
    {
        string file = Path.Combine(Application.dataPath, "StreamingAssets", "skin.txt");
        foreach (string line in File.ReadAllLines(file).Skip(1))
        {
            int id;
            if (int.TryParse(line.Split(',')[0], out id) && id >= 10001) yield return id;
        }
    }

    static void UI(UIManager ui)
    {
        ui.prefab_tankName = Prefab<Text>("TankName", (p, t) => Node(p, "fireCD/bulletFillImage", typeof(Image)));

        ui.PanelFace = Prefab<PanelFace>("PanelFace");
        ui.PanelRevive = Prefab<PanelRevive>("PanelRevive");
        ui.PanelGameOver = Prefab<PanelGameOver>("PanelGameOver", (p, panel) =>
        {
            panel.m_animatorSeal = Add<Animator>(p, "Seal");
            panel.m_animatorNewBest = Add<Animator>(p, "NewBest");
        });
        ui.PanelRank = Prefab<PanelRank>("PanelRank", (p, panel) =>
        {
            Node(p, "WeightWord");
            Node(p, "KillWord");
            Tabs(p, "TabGroup", "Tab1", "Tab2");
            panel.scrollView = Prefab<UIWarpContent>("RankScrollView", (v, list) => RankList(v, list));
            panel.m_scrollViewKill = Prefab<UIWarpContentKill>("KillScrollView", (v, list) => RankList(v, list));
        });
        ui.PanelStart = Prefab<PanelStart>("PanelStart", (p, panel) =>
        {
            // The red dots show only when the mail count or PanelSign (today unsigned) says so.
            Node(p, "sign/redPoint").SetActive(false);
            Node(p, "mail/redPoint/Text", typeof(Text));
            Node(p, "mail/redPoint").SetActive(false);
        });
        ui.PanelRule = Prefab<PanelRule>("PanelRule", (p, panel) =>
        {
            p.gameObject.AddComponent<Button>();
            Tabs(p, "ToggleGroup", "Toggle1", "Toggle2", "Toggle3", "Toggle4");
            ScrollRect rule = Add<ScrollRect>(p, "rule");
            rule.content = (RectTransform)Node(rule.transform, "Content").transform;
            for (int i = 1; i <= 4; i++) Node(rule.content, "Page" + i);
            rule.gameObject.AddComponent<RuleScroll>();
        });
        ui.PanelSetting = Prefab<PanelSetting>("PanelSetting");
        ui.PanelSkin = Prefab<PanelSkin>("PanelSkin", (p, panel) =>
        {
            Tabs(p, "TabGroup", "TabBtn1", "TabBtn2");
            panel.m_scrollView = Prefab<SkinScrollView>("SkinScrollView", (v, view) =>
            {
                // SkinItem finds the view two levels up and the panel three: no viewport between.
                view.content = Node(v, "SkinContent");
                v.gameObject.AddComponent<ScrollRect>().content = (RectTransform)view.content.transform;
                view.item = Prefab<SkinItem>("SkinItem", (i, item) => i.gameObject.AddComponent<Button>());
            });
            panel.m_skinScrollView = panel.m_scrollView.GetComponent<SkinScrollView>();
        });
        ui.PanelGoldNotEnough = Prefab<PanelGoldNotEnough>("PanelGoldNotEnough");
        ui.PanelBuySkin = Prefab<PanelBuySkin>("PanelBuySkin");
        ui.PanelAccount = Prefab<PanelLogin>("PanelAccount");
        ui.PanelChooseHead = Prefab<PanelSystemHead>("PanelChooseHead", (p, panel) =>
        {
            panel.m_scrollView = Prefab<HorizontalScrollView>("HeadScrollView", (v, view) =>
            {
                // HorizontalScrollView finds "Content" scene-wide.
                view.content = Node(v, "Content");
                v.gameObject.AddComponent<ScrollRect>().content = (RectTransform)view.content.transform;
                view.item = Prefab<ItemHead>("ItemHead", (i, item) =>
                {
                    Node(i, "Mask/HeadSkin", typeof(Image));
                    Node(i, "Border", typeof(Image));
                    Node(i, "Hook", typeof(Image));
                    i.gameObject.AddComponent<Button>();
                });
            });
            panel.m_scrollViewScript = panel.m_scrollView.GetComponent<HorizontalScrollView>();
        });
        ui.PanelShare = Prefab<PanelShare>("PanelShare");
        ui.PanelAlreadyLogin = Prefab<PanelAlreadyLogin>("PanelAlreadyLogin", (p, panel) =>
        {
            panel.m_IconMan = Art("icon_man");
            panel.m_IconWoman = Art("icon_woman");
        });
        ui.PanelAccountInfo = Prefab<PanelAccountInfo>("PanelAccountInfo", (p, panel) =>
            Tabs(p, "Container/ToggleGroup", "ToggleMan", "ToggleWoman"));
        ui.PanelExtend = Prefab<PanelExtend>("PanelExtend");
        ui.PanelCopySucceed = Prefab<PanelCopySucceed>("PanelCopySucceed");
        ui.PanelPlatformSelect = Prefab<PanelPlatformSelect>("PanelPlatformSelect", (p, panel) =>
            Node(p, "CtnPlatformIcons", typeof(Animator)));
        ui.PanelAnnouncementBoard = Prefab<PanelAnnouncementBoard>("PanelAnnouncementBoard");
        ui.PanelSign = Prefab<PanelSign>("PanelSign", (p, panel) =>
        {
            panel.greyBg = Art("btn_grey");
            Add<Image>(p, "SignBg/ButtonSign").sprite = Art("btn_yellow");
            Node(p, "SignBg/ButtonSign", typeof(Button));
            for (int day = 1; day <= 31; day++)
            {
                Transform item = Node(p, "Days/Day" + day.ToString("00")).transform;
                Node(item, "Reward", typeof(Image));
                item.gameObject.AddComponent<Image>();
                item.gameObject.AddComponent<SignRewardItem>();
            }
        });
        ui.PanelSignPop = Prefab<PanelSignPop>("PanelSignPop", (p, panel) =>
        {
            panel.txtTotalSignTips = Add<Text>(p, "TxtTotalSignTips");
            panel.imgWuPin = Add<Image>(p, "ImgWuPin");
            panel.txtWuPinCount = Add<Text>(p, "TxtWuPinCount");
            panel.btnConfirm = Add<Button>(p, "BtnConfirm");
        });
        ui.PanelMail = Prefab<PanelMail>("PanelMail", (p, panel) =>
        {
            GameObject view = Node(p, "ScrollView");
            Scroll(view.transform, false);
            Node(view.transform, "Tips", typeof(Text));
            view.AddComponent<ScrollViewShowTips>();
            panel.mailItemPrefab = Prefab<MailItem>("MailItem", (i, item) =>
            {
                i.gameObject.AddComponent<Button>();
                item.spriteNotOpen = Art("mail_closed");
                item.spriteOpen = Art("mail_open");
            });
        });
        ui.PanelMailContent = Prefab<PanelMailContent>("PanelMailContent", (p, panel) =>
            panel.rewardItemPrefab = Prefab<RewardItem>("RewardItem"));
        ui.PanelRewardPop = Prefab<PanelRewardPop>("PanelRewardPop", (p, panel) =>
            Add<RewardItem>(p, "RewardItem").disableClick = true);
        ui.PanelExitGame = Prefab<PanelExitGame>("PanelExitGame");
    }

    /// <summary>A rank list: scroll view, fading scrollbar, rows copied from its Item template.</summary>
    static void RankList(Transform view, UIWarpContent list)
    {
        ScrollRect rect = Scroll(view, true);
        view.gameObject.AddComponent<ScrollBarControl>();
        WarpList(list, rect, 100, 5);
    }

    // ---- the list demo ----

    static void BuildDemo()
    {
        GameObject demo = Node(null, "TestMain");
        Transform view = Node(demo.transform, "ScrollView").transform;
        ScrollRect rect = Scroll(view, false);
        UIWarpContent list = view.gameObject.AddComponent<UIWarpContent>();
        // The demo's view is tall enough for all 50 rows.
        WarpList(list, rect, 40, 50);
        Node(list.item.transform, "Text", typeof(Text));
        demo.AddComponent<TestMain>();
    }
}
