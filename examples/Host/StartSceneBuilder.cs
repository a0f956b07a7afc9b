/*
 * Creates StartScene and the prize, skin and item assets that only this scene uses. RegisterAssets
 * has to run before Build, because BuildWheel reads the static arrays that RegisterAssets fills.
 * The helper class is reached through the alias Make, since inside this class the name Build
 * refers to the Build method. Build adds the managers at the root, then the canvas with its mode,
 * level, menu and spin panels, the settings and the sale offers. Where a component's method is the
 * click handler, the button is first made with no handler and bound once the component exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DevOne.LocalAnalytic;
using Make = Build;

// StartScene: the menu, level list, lucky wheel, settings and sale offers, with the assets only it uses
// (spin prizes, skins, items).
public static class StartSceneBuilder
{
    /// <summary>
    /// Filled by RegisterAssets and read by BuildWheel. They stay null until RegisterAssets has
    /// run.
    /// </summary>
    static ItemSpinObjectableScript[] prizes;
    static skinsObjectableScript[] skins;
    static ItemObjectableScript[] items;

    public static void RegisterAssets()
    {
        // Six prizes. Their order is the wheel's slot order, because BuildWheel makes slot i for
        // prize i. Only the two Gold prizes carry an amount: 250 and 100.
        prizes = new ItemSpinObjectableScript[]
        {
            Prize("Lucky", ItemSpinType.Lucky, 0),
            Prize("Skin", ItemSpinType.Skins, 0),
            Prize("Gold250", ItemSpinType.Gold, 250),
            Prize("Item", ItemSpinType.Item, 0),
            Prize("Gold100", ItemSpinType.Gold, 100),
            Prize("TypeJump", ItemSpinType.TypeJump, 0),
        };
        skins = new skinsObjectableScript[] { Skin("Blue"), Skin("Green") };
        items = new ItemObjectableScript[] { Item(PlayerController.ItemState.BoxingGloves), Item(PlayerController.ItemState.axe) };
    }

    static ItemSpinObjectableScript Prize(string name, ItemSpinType type, int gold)
    {
        // The asset and its icon sprite share the prize name.
        ItemSpinObjectableScript p = Make.Asset<ItemSpinObjectableScript>(name);
        p.Icon = Make.Sprite(name);
        p.Gold = gold;
        p.Type = type;
        return p;
    }

    static skinsObjectableScript Skin(string name)
    {
        // Every public Sprite field is filled by reflection with a sprite named skin name plus
        // field name. For example, a Sprite field named Head on the skin "Blue" would get the
        // sprite "BlueHead".
        skinsObjectableScript s = Make.Asset<skinsObjectableScript>(name, "skins");
        s.Name = name;
        foreach (var f in typeof(skinsObjectableScript).GetFields())
        {
            if (f.FieldType == typeof(Sprite))
            {
                f.SetValue(s, Make.Sprite(name + f.Name));
            }
        }
        return s;
    }

    static ItemObjectableScript Item(PlayerController.ItemState state)
    {
        // The enum member's name is used for the asset, NameItem and the spin sprite, for example
        // "axe".
        ItemObjectableScript i = Make.Asset<ItemObjectableScript>(state.ToString());
        i.NameItem = state.ToString();
        i.Avatar_spin = Make.Sprite(state.ToString());
        return i;
    }

    public static void Build()
    {
        // The managers sit at the root, not under the canvas.
        Make.Add<EventManager>(null, "EventManager");
        Make.Add<LocalAnalytic>(null, "LocalAnalytic");
        Make.Add<AdsManager>(null, "AdsManager");
        Make.Add<FBManager>(null, "FBManager");
        // the parkour maps, as set in the scene, until a level list hands over the chosen mode's
        Make.Add<AllMapLoaded>(null, "AllMapLoaded")._ListAllMap = Resources.LoadAll<GameObject>("map");
        Make.Add<Camera>(null, "Main Camera", true, "MainCamera");

        // HUD: loading, mode buttons, level list, menu buttons
        GameObject canvas = Make.Obj(null, "Canvas");
        HUDGameControl hud = canvas.AddComponent<HUDGameControl>();
        // UIStartScreen is a root object of its own. Its methods are the handlers for most of the
        // HUD buttons below.
        UIStartScreen ui = Make.Add<UIStartScreen>(null, "UIStartScreen");

        // The loading panel starts hidden and shows the text "Loading...".
        hud.LoadingPanel = Make.Panel(canvas, "LoadingPanel", false);
        Make.Text(hud.LoadingPanel, "txtLoading", "Loading...");

        hud.BGbtn = Make.Panel(canvas, "BGbtn");
        Make.Button(hud.BGbtn, "Adventure", ui.Adventure_Click);
        Make.Button(hud.BGbtn, "Killer", ui.killermode_Click);

        hud.BGSelectMap = Make.Panel(canvas, "BGSelectMap", false);
        // The level list starts hidden. Its button prefab is copied into contentParent.
        UISelectLevelControl select = hud.BGSelectMap.AddComponent<UISelectLevelControl>();
        select.SpriteKillerMode = Make.Sprite("KillerMode");
        select.SpriteParkour = Make.Sprite("Parkour");
        select._UILevel = Make.Image(hud.BGSelectMap, "UILevel");
        select.txtGold = Make.Text(hud.BGSelectMap, "txtGold");
        select.contentParent = Make.Obj(hud.BGSelectMap, "Content");
        Make.Button(hud.BGSelectMap, "Back", select.Back_Click);
        select.btnpref = LevelButtonPrefab();

        hud.MapController = Make.Obj(canvas, "MapController");
        ui._MapDemo = Make.Obj(hud.MapController, "MapDemo");

        hud.pnBtn = Make.Panel(canvas, "pnBtn");
        Make.Button(hud.pnBtn, "Spin", ui.SpinOn);
        Make.Button(hud.pnBtn, "BuyGold", ui.pnBuyGold_Click);
        Make.Button(hud.pnBtn, "Exit", ui.btnExit_Click);
        ui.btnFreeSpin = Make.Button(hud.pnBtn, "btnFreeSpin", ui.FreeSpin_Click).gameObject;
        // The paid-spin button calls ShowAds. Both spin buttons are kept on UIStartScreen
        // alongside the two time labels.
        ui.btnSpin250Gold = Make.Button(hud.pnBtn, "btnSpin250Gold", ui.ShowAds).gameObject;
        ui.txTime1 = Make.Text(hud.pnBtn, "txTime1").transform;
        ui.txtTime2 = Make.Text(hud.pnBtn, "txtTime2").transform;

        // One panel object is shared by both HUDGameControl and UIStartScreen.
        hud.pnBuyGold = ui.pnBuyGold = ClosablePanel(canvas, "pnBuyGold");
        ui.pnDailyReward = ClosablePanel(canvas, "pnDailyReward");
        Make.Text(ui.pnDailyReward, "txtDailyReward", "Daily reward");
        ui.pnNotEnoughtGold = ClosablePanel(canvas, "pnNotEnoughtGold");
        Make.Text(ui.pnNotEnoughtGold, "txtNotEnoughtGold", "Not enough gold");

        ui.Spin = Make.Panel(canvas, "pnSpin", false);
        BuildWheel(ui.Spin);

        // TimeManager gets the UIStartScreen instance.
        Make.Add<TimeManager>(null, "TimeManager")._ui = ui;

        // settings
        GameObject settings = Make.Panel(canvas, "pnSetting");
        // The sound sliders and the three toggles drop their new value and call their handlers
        // with no argument.
        UISoundManager sound = settings.AddComponent<UISoundManager>();
        sound._musicslide = Make.Slider(settings, "MusicSlider", v => sound.OnChangeValuemusic());
        sound._soundslide = Make.Slider(settings, "SoundSlider", v => sound.OnchangeValueSound());
        UIMenuControl menu = settings.AddComponent<UIMenuControl>();
        menu._ToogleBlood = Make.Toggle(settings, "ToggleBlood", v => menu.OnToogleBlood_Click());
        menu._ToogleSlowmotionOnKill = Make.Toggle(settings, "ToggleSlowmotionOnKill", v => menu.OnToogleSLowmotionOnKill_Click());
        menu._ToogleSlowmotionOnStart = Make.Toggle(settings, "ToggleSlowmotionOnStart", v => menu.OnToogleSLowmotionOnStart_Click());
        UIHealthPanel health = Make.Add<UIHealthPanel>(settings, "UIHealthPanel");
        health.txtBlood = Make.Text(health.gameObject, "txtBlood", "Blood");

        BuildSales(canvas);
        Make.Add<OneSignalController>(null, "OneSignalController");
    }

    // a panel (inactive) with a close button "btnClose<name>" carrying UIOffpanel
    static GameObject ClosablePanel(GameObject parent, string name)
    {
        // For example, "pnBuyGold" starts inactive and gets the close button "btnClosepnBuyGold".
        GameObject pn = Make.Panel(parent, name, false);
        OffButton(pn, "btnClose" + name);
        return pn;
    }

    // a close button carrying UIOffpanel for the panel it sits in
    static void OffButton(GameObject pn, string name)
    {
        // The button is built with no handler. UIOffpanel is then added and pointed at the panel,
        // and only then is its OffPnClick bound.
        Button close = Make.Button(pn, name, null);
        UIOffpanel off = close.gameObject.AddComponent<UIOffpanel>();
        off.pnOff = pn;
        close.onClick.AddListener(off.OffPnClick);
    }

    // the level button that UISelectLevelControl copies, one per map
    static GameObject LevelButtonPrefab()
    {
        // A prefab, not a scene object. Its lock colours are white when open and grey (0.5) when
        // locked.
        GameObject btn = Make.Prefab("btnLevel");
        Image img = btn.AddComponent<Image>();
        btn.AddComponent<Button>();
        Make.Text(btn, "Text");
        UILockButton lockBtn = btn.AddComponent<UILockButton>();
        lockBtn.ImgButton = img;
        lockBtn._ColorNormal = Color.white;
        lockBtn._ColorLock = new Color(0.5f, 0.5f, 0.5f, 1f);
        btn.AddComponent<UIbtnSelectLevel>();
        return btn;
    }

    static void BuildWheel(GameObject pnSpin)
    {
        UILuckyWheel wheel = pnSpin.AddComponent<UILuckyWheel>();
        wheel._ListItemSpin = prizes;
        wheel._ListSkins = skins;
        wheel._ListItems = items;
        wheel._ListJumpTypes = Resources.LoadAll<JumpTypeObjectableScript>("jumptype");
        // One UiItemCustom per prize, at the same index, each with its own Icon image.
        wheel._ListItem = new UiItemCustom[prizes.Length];
        for (int i = 0; i < prizes.Length; i++)
        {
            UiItemCustom slot = Make.Add<UiItemCustom>(pnSpin, "Slot" + i);
            slot._iconInstant = Make.Image(slot.gameObject, "Icon");
            wheel._ListItem[i] = slot;
        }

        Button spin = Make.Button(pnSpin, "btnSpin", wheel.Spin_Click);
        UIBtnSpinController spinCtrl = spin.gameObject.AddComponent<UIBtnSpinController>();
        spinCtrl.ImgLock = Make.Image(spin.gameObject, "ImgLock");
        spinCtrl.txtSpin = Make.Text(spin.gameObject, "txtSpin");
        OffButton(pnSpin, "btnCloseSpin");

        // The gift popup starts hidden and is handed to the wheel as _GiftPopup.
        GameObject pnGift = Make.Panel(pnSpin, "pnGift", false);
        UIGiftLuchkyWheel gift = pnGift.AddComponent<UIGiftLuchkyWheel>();
        gift.Winparticle = Make.Prefab("WinParticle");
        gift.CoinParticle = Make.Prefab("CoinParticle");
        gift.txtTopGiftWheel = Make.Text(pnGift, "txtTopGiftWheel");
        gift.txtContent = Make.Text(pnGift, "txtContent");
        gift.Avatar = Make.Image(pnGift, "Avatar");
        gift._ColortxtTopGiftWheelYellow = Color.yellow;
        gift._ColortxtTopGiftWheelWhite = Color.white;
        gift.txtBtnOk = Make.Text(Make.Button(pnGift, "btnOk", gift.BtnOk_Click).gameObject, "txtBtnOk");
        wheel._GiftPopup = gift;
    }

    static void BuildSales(GameObject canvas)
    {
        // FlashSales: three packs (each a UIDialogFlashSales with its two linked objects), a hot-sale button
        GameObject fsGo = Make.Obj(canvas, "FlashSales");
        List<GameObject> packs = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            GameObject t = Make.Obj(fsGo, "FsShade" + i, false);
            GameObject t2 = Make.Obj(fsGo, "FsFrame" + i, false);
            GameObject pack = Make.Panel(fsGo, "PnFlashSalePack" + i, false);
            UIDialogFlashSales dialog = pack.AddComponent<UIDialogFlashSales>();
            dialog._t = t;
            dialog._t2 = t2;
            Make.Button(pack, "btnXPack" + i, dialog.btnX_Click);
            Make.Text(pack, "txtPack" + i, "Sale pack " + i);
            packs.Add(pack);
        }
        // The hot-sale button gets no handler here. It and the timer texts are set on FlashSales
        // by field name through Make.Field.
        Button hot = Make.Button(fsGo, "btnHotSale", null);
        FlashSales fs = fsGo.AddComponent<FlashSales>();
        Make.Field(fs, "Packs", packs);
        Make.Field(fs, "hotSaleButtonGos", new List<GameObject> { hot.gameObject });
        Make.Field(fs, "timeSaleButtonText", Make.Text(hot.gameObject, "txtHotSaleTime"));
        Make.Field(fs, "timeSaleDialogText", Make.Text(fsGo, "txtFsDialogTime"));
        Make.Field(fs, "timesalebuttons", Make.Text(fsGo, "txtFsSeconds"));
        Make.Field(fs, "saleOffButton", hot);

        GameObject soGo = Make.Obj(canvas, "SaleOffController");
        // SaleOffController receives the same kind of button and timer fields as FlashSales, but
        // no packs.
        Button saleOff = Make.Button(soGo, "btnSaleOff", null);
        SaleOffController so = soGo.AddComponent<SaleOffController>();
        Make.Field(so, "hotSaleButtonGos", new List<GameObject> { saleOff.gameObject });
        Make.Field(so, "timeSaleButtonText", Make.Text(saleOff.gameObject, "txtSaleOffTime"));
        Make.Field(so, "timeSaleDialogText", Make.Text(soGo, "txtSaleOffDialogTime"));
        Make.Field(so, "saleOffButton", saleOff);
    }
}
