/*
 * Builds the GamePlay and Tutorial scenes in code through the shared BuildPlay, whose flag only
 * adds UITutorialManager and the tutorial objects. BuildPlay works in dependency order. The
 * scene-wide objects and the GameController object come first, so that every later button, panel
 * and text can be bound straight to its scripts' handlers and fields. HUD controls are gathered
 * into TweenPosition arrays that UIGameController drives. The jump shop gets one slot per
 * "jumptype" resource. The three chosen slots are linked by index to the three jump buttons, and
 * the third slot also serves the tutorial's drop step.
 */
using System;
using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;

// The play scene (GamePlay) and the Tutorial, built by one builder: camera, object pool, player,
// the GameController object with its scripts, the HUD and its panels, all wired as in the editor;
// the Tutorial adds the UITutorial_* objects on top.
public static class PlaySceneBuilder
{
    public static void BuildGamePlay()
    {
        BuildPlay(false);
    }

    public static void BuildTutorial()
    {
        BuildPlay(true);
    }

    static void BuildPlay(bool tutorial)
    {
        // Created before everything else, so it is already in the scene when each later object is
        // added.
        Build.Obj(null, "EventManager").AddComponent<EventManager>();

        GameObject cam = Build.Obj(null, "Main Camera", true, "MainCamera");
        // z -10 keeps the camera in front of the z 0 plane used by the start point and the
        // tutorial targets, and x 10 matches the 10-unit OverallOffset set below.
        cam.transform.position = new Vector3(10, 0, -10);
        cam.AddComponent<Camera>().orthographicSize = 20;
        ProCamera2D pro = cam.AddComponent<ProCamera2D>();
        pro.OverallOffset = new Vector2(10f, 0);
        cam.AddComponent<FPSDisplay>();
        // CamPos and DragTarget both copy the camera's starting position. CamPos goes to
        // GameController._CamPos and DragTarget to DragCameraControl.Target, so both begin where
        // the camera looks.
        GameObject camPos = Build.Obj(null, "CamPos");
        camPos.transform.position = cam.transform.position;
        GameObject dragTarget = Build.Obj(null, "DragTarget");
        dragTarget.transform.position = cam.transform.position;
        dragTarget.AddComponent<DragCamera>();

        ObjectPool pool = Build.Add<ObjectPool>(null, "ObjectPool", true, "ObjectPool");
        // One pooled prefab, Blood, with Count 5. The ListGameObjectPooleds list is created empty
        // here so it is not null.
        pool.ListObjects = new List<ObjectPooled> { new ObjectPooled { ObjectPrefbs = PlayAssets.Blood, Count = 5, ListGameObjectPooleds = new List<GameObject>() } };

        GameObject startPoint = Build.Obj(null, "StartPoint");
        startPoint.transform.position = new Vector3(0, 1, 0);
        // The player prefab is spawned at StartPoint (0, 1, 0) and registered as the ProCamera2D
        // target, so the camera follows this instance from the first frame.
        pro.AddCameraTarget(UnityEngine.Object.Instantiate(PlayAssets.Player, startPoint.transform.position, Quaternion.identity).transform);
        GameObject arrow = Build.Obj(null, "Arrow");
        arrow.AddComponent<Animator>();
        arrow.AddComponent<SpriteRenderer>().sprite = Build.Sprite("Arrow");

        // Every gameplay script shares this one object. tm stays null outside the Tutorial and is
        // only passed on inside the tutorial branch.
        GameObject go = Build.Obj(null, "GameController", true, "GameController");
        GameController gc = go.AddComponent<GameController>();
        UIGameController ui = go.AddComponent<UIGameController>();
        PlayerManager pm = go.AddComponent<PlayerManager>();
        MapController mc = go.AddComponent<MapController>();
        killermode km = go.AddComponent<killermode>();
        go.AddComponent<TimeControlAds>();
        SimulatorScr sim = go.AddComponent<SimulatorScr>();
        UITutorialManager tm = tutorial ? go.AddComponent<UITutorialManager>() : null;
        gc.Arrow = arrow;
        gc._CamPos = camPos.transform;
        pm.PlayerPref = PlayAssets.Player;
        pm.StartPoint = startPoint.transform;
        // the inspector list; AllMapLoaded (from StartScene) replaces it with the chosen mode's maps
        mc.ListMap = Resources.LoadAll<GameObject>("map");
        // The starting health in killer mode.
        km.numHealth = 2;

        // The simulator panel is created with false (inactive, as with the tutorial touch area
        // below). Its three sliders start at 5, 10 and 20 on a 0..100 scale.
        gc.SimulatorCanvas = Build.Obj(null, "SimulatorPanel", false);
        sim.SliderYforce = SimSlider(gc.SimulatorCanvas, "SliderYforce", 5f);
        sim.SliderXforce = SimSlider(gc.SimulatorCanvas, "SliderXforce", 10f);
        sim.SliderDistance = SimSlider(gc.SimulatorCanvas, "SliderDistance", 20f);
        Build.Button(gc.SimulatorCanvas, "btnSimulate", sim.Action_Click);

        // The root for all the UI built below.
        GameObject canvas = Build.Obj(null, "Canvas");
        // The active TouchScreen, tagged "TouchScreen". The tutorial's second one starts inactive
        // so this one is found first.
        Build.Obj(canvas, "TouchScreen", true, "TouchScreen").AddComponent<TouchScreen>();
        ui.LoaddingPanel = Build.Panel(canvas, "LoaddingPanel");
        ui.PnIpadTop = Build.Panel(canvas, "PnIpadTop");
        ui.PnIpadBot = Build.Panel(canvas, "PnIpadBot");

        // HUD; _TweenPosTypeShop slides these in before the run and out at the launch
        GameObject hud = Build.Obj(canvas, "HUDPanel");
        ui.TriggerSlow = Build.Obj(hud, "TriggerSlow");
        GameObject btnItem = Build.Button(hud, "btnItem", ui.PanelChooseItem_Click).gameObject;
        GameObject btnPower = Build.Button(hud, "btnPower", ui.btnPower_Click).gameObject;
        ui.btnStart = Build.Image(hud, "btnStart").gameObject;
        Build.Pointer(ui.btnStart, ui.PointerDown_Click, ui.PointerUp_Click);
        ui._ImagePush = Build.Image(hud, "ImagePush");
        ui._ImagePush.color = new Color(1, 0.5f, 0, 1);
        GameObject btnChooseJump = Build.Button(hud, "btnChooseJump", ui.PanelChooseJump_Click).gameObject;
        GameObject btnClothes = Build.Button(hud, "btnClothes", ui.PanelClothes_Click).gameObject;
        ui.UIZoom = Build.Button(hud, "btnZoom", ui.CameraZoom_Click).GetComponent<Image>();
        ui.UiSpriteZoomIn = Build.Sprite("ZoomIn");
        ui.UISpriteZoomOut = Build.Sprite("ZoomOut");
        GameObject btnPause = Build.Button(hud, "btnPause", gc.setActivePanelMenu_Click).gameObject;
        GameObject jumps = Build.Obj(hud, "JumpButtons");
        GameObject gold = Build.Obj(hud, "Gold");
        ui.txtGoldInGame = Build.Text(gold, "txtGoldInGame");
        ui.EnemyNum = Build.Obj(hud, "EnemyNum");
        km.txtNumEnemy = Build.Text(ui.EnemyNum, "txtNumEnemy");
        ui.HealthPlayer = Build.Obj(hud, "HealthPlayer");
        km.txtHealth = Build.Text(ui.HealthPlayer, "txtHealth");
        // The order of this array sets each control's column: item i slides from x = -400 + 150 *
        // i. For example, btnItem (i = 0) sits at -400 and HealthPlayer (i = 11) at 1250.
        GameObject[] shop = { btnItem, btnPower, ui.btnStart, ui._ImagePush.gameObject, btnChooseJump, btnClothes,
            ui.UIZoom.gameObject, btnPause, jumps, gold, ui.EnemyNum, ui.HealthPlayer };
        ui._TweenPosTypeShop = new TweenPosition[shop.Length];
        for (int i = 0; i < shop.Length; i++)
        {
            // Each control rises from y -848 to -440 at its own x. Tween also places it at y -848,
            // so it starts out of view.
            ui._TweenPosTypeShop[i] = Tween(shop[i], new Vector3(-400 + 150 * i, -848, 0), new Vector3(-400 + 150 * i, -440, 0));
        }

        // in-flight buttons: rotate (held) and let go of the rope
        GameObject left = Build.Image(hud, "btnRotateLeft").gameObject;
        Build.Pointer(left, gc.PlayerRotationLeft_ClickDown, gc.PlayerRotateLeft_clickUp);
        GameObject right = Build.Image(hud, "btnRotateRight").gameObject;
        Build.Pointer(right, gc.PlayerRotationRight_clickDown, gc.PlayerRotationRight_clickUp);
        // Index 0 is the left rotate button at x -800 and index 1 the right one at x 800. Both
        // rise from y -900 to -400.
        ui._Tweenbtn = new TweenPosition[] { Tween(left, new Vector3(-800, -900, 0), new Vector3(-800, -400, 0)),
            Tween(right, new Vector3(800, -900, 0), new Vector3(800, -400, 0)) };
        // The rope-release button moves from y -900 up to -300 at the centre.
        ui.tweenbtnOffHoldHand = Tween(Build.Button(hud, "btnOffHoldHand", ui.btnOffHoldhand_off_click).gameObject,
            new Vector3(0, -900, 0), new Vector3(0, -300, 0));

        // the jump-type shop: three chosen slots (Iventory) and a shop slot per jump type
        ui.PanelChooseJump = Build.Panel(canvas, "PanelChooseJump");
        ui.txtGold = Build.Text(ui.PanelChooseJump, "txtGold");
        // Kept in a variable because the tutorial attaches UITutorial_btnXChoosJump to this
        // button.
        Button btnJumpClose = Build.Button(ui.PanelChooseJump, "btnJumpClose", ui.PanelChooseJumpExit_Click);
        Build.Image(ui.PanelChooseJump, "AvatarShow").gameObject.AddComponent<UIShowAvatarJumptype>();
        // These three labels are shared: every shop item below gets the same three, so each item
        // writes to one common name, description and cost display.
        Text txtTop = Build.Text(ui.PanelChooseJump, "txtJumpName");
        Text txtContent = Build.Text(ui.PanelChooseJump, "txtJumpContent");
        Text txtCost = Build.Text(ui.PanelChooseJump, "txtJumpCost");
        // The buy dialog starts inactive. Its close button only deactivates the dialog through the
        // lambda.
        GameObject buyPanel = Build.Panel(ui.PanelChooseJump, "BuyJumpPanel", false);
        UIBuyJumpPanel buy = buyPanel.AddComponent<UIBuyJumpPanel>();
        buy.txtCost = Build.Text(buyPanel, "txtBuyCost");
        buy.txtNameJump = Build.Text(buyPanel, "txtBuyName");
        Build.Button(buyPanel, "btnBuy", buy.Buy_Click);
        Build.Button(buyPanel, "btnBuyClose", () => buyPanel.SetActive(false));
        GameObject inventory = Build.Obj(ui.PanelChooseJump, "Iventory");
        Iventory inv = inventory.AddComponent<Iventory>();
        GameObject slots = Build.Obj(inventory, "Slots");
        // Set by field name through Build.Field, not by direct assignment.
        Build.Field(inv, "slots", slots.transform);
        // The three chosen slots. Slot i is linked to jump button i below, and slot index 2 is the
        // drop target in the tutorial.
        GameObject[] jumpSlots = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            jumpSlots[i] = Build.Image(slots, "JumpSlot" + (i + 1)).gameObject;
            jumpSlots[i].AddComponent<Slot>();
            jumpSlots[i].AddComponent<UIOnCheckActiveChoosed>();
        }
        GameObject shopSlots = Build.Obj(inventory, "ShopSlots");
        Sprite spriteLock = Build.Sprite("Lock");
        Sprite spriteTick = Build.Sprite("Tick");
        // One shop slot per jump-type asset. The asset's NameJump names the objects and is parsed
        // into PlayerController.JumpState, so it must match an enum member exactly, or Enum.Parse
        // throws and the build stops.
        foreach (JumpTypeObjectableScript jt in Resources.LoadAll<JumpTypeObjectableScript>("jumptype"))
        {
            GameObject shopSlot = Build.Obj(shopSlots, "ShopSlot" + jt.NameJump);
            shopSlot.AddComponent<Slot>();
            shopSlot.AddComponent<UICheckJumpSetOffImg>();
            // The click lambda captures the variable it, which is still null here. It is assigned
            // a few lines below, before any click can happen, so the click reaches this slot's
            // items component.
            items it = null;
            Button b = Build.Button(shopSlot, jt.NameJump, () => it.ItemClick());
            b.GetComponent<Image>().sprite = jt.Icon;
            it = b.gameObject.AddComponent<items>();
            b.gameObject.AddComponent<Draggable>();
            it._MyJump = jt;
            // For example, an asset with NameJump "X" needs a JumpState member named X. Enum.Parse
            // here is case-sensitive.
            it._JumpState = (PlayerController.JumpState)Enum.Parse(typeof(PlayerController.JumpState), jt.NameJump);
            it.ImgLock = Build.Image(b.gameObject, "ImgLock");
            it.ImgKey = Build.Image(b.gameObject, "ImgKey");
            it.SpriteLock = spriteLock;
            it.SpriteTick = spriteTick;
            it.txtNameJump = Build.Text(b.gameObject, "txtNameJump", jt.NameJump);
            it._BuyJumpPanel = buyPanel;
            it.txtTop = txtTop;
            it.txtContent = txtContent;
            it.txtCost = txtCost;
        }

        // the three jump buttons, each showing what its chosen slot holds
        ui._ListChoose = new ChooseJump[3];
        for (int i = 0; i < 3; i++)
        {
            // The same late-capture pattern as the shop items: cj is filled in on the next line,
            // before any click.
            ChooseJump cj = null;
            Button b = Build.Button(jumps, "Jump" + (i + 1), () => cj.ChooseJumpClick());
            cj = b.gameObject.AddComponent<ChooseJump>();
            // Read from the button's Image before anything else changes it, so ChooseJump has the
            // original sprite to return to.
            cj._DefaultSprite = b.GetComponent<Image>().sprite;
            cj.ImageBtn = b.GetComponent<Image>();
            cj.BGJump = Build.Image(b.gameObject, "ImgBGJump");
            cj.ThisImgClickChoosed = Build.Image(b.gameObject, "ImgChoosed");
            cj.ThisText = Build.Text(b.gameObject, "txtJump", "Jump " + (i + 1));
            cj.JumpType = jumpSlots[i];
            cj.IdJump = i;
            ui._ListChoose[i] = cj;
        }

        // The item, power and clothes panels all start inactive and are opened from the HUD
        // buttons.
        ui.PanelChooseItem = Build.Panel(canvas, "PanelChooseItem", false);
        ui.txtGoldItems = Build.Text(ui.PanelChooseItem, "txtGoldItems");
        Build.Button(ui.PanelChooseItem, "btnItemClose", ui.PanelChooseItem_Exit);

        ui.PanelPower = Build.Panel(canvas, "PanelPower", false);
        ui.txtGoldPower = Build.Text(ui.PanelPower, "txtGoldPower");
        ui.txtGoldInPowerPn = Build.Text(ui.PanelPower, "txtGoldInPowerPn");
        // The power panel's add and subtract buttons call GameController directly, not
        // UIGameController.
        Build.Button(ui.PanelPower, "btnForceAdd", gc.PlayerUpdateLevelForceAdd);
        Build.Button(ui.PanelPower, "btnForceSub", gc.PlayerUpdateLevelForceSub);
        Build.Button(ui.PanelPower, "btnRotateAdd", gc.PlayerUpdateRotateForceAdd);
        Build.Button(ui.PanelPower, "btnRotateSub", gc.PlayerUpdateRotateForceSub);
        Build.Button(ui.PanelPower, "btnPowerClose", ui.btnPowerOff_Click);

        ui.PanelClothes = Build.Panel(canvas, "PanelClothes", false);
        ui.txtGoldInLuckypn = Build.Text(ui.PanelClothes, "txtGoldInLuckypn");
        Build.Button(ui.PanelClothes, "btnClothesClose", ui.PanelClothes_off_Click);

        // pause menu: tabs with outlines, settings, click-out
        ui.PanelMenu = Build.Panel(canvas, "PanelMenu", false);
        UIMenuControl menu = ui.PanelMenu.AddComponent<UIMenuControl>();
        // Built with no handler, because UIMenuClick must be added first. Its OnClick is bound on
        // the next lines.
        ui.UIImgOffMenupn = Build.Button(ui.PanelMenu, "ImgOffMenu", null).gameObject;
        UIMenuClick clickOut = ui.UIImgOffMenupn.AddComponent<UIMenuClick>();
        ui.UIImgOffMenupn.GetComponent<Button>().onClick.AddListener(clickOut.OnClick);
        ui.BtnMenuBg = Build.Button(ui.PanelMenu, "btnMenuTab", ui.MenuPanel_Click).gameObject;
        ui.BtnBloodBg = Build.Button(ui.PanelMenu, "btnBloodTab", ui.BloodPanel_Click).gameObject;
        ui.BtnSoundBg = Build.Button(ui.PanelMenu, "btnSoundTab", ui.SoundPanel_Click).gameObject;
        // Each of the three menu tabs gets an Outline.
        foreach (GameObject tab in new[] { ui.BtnMenuBg, ui.BtnBloodBg, ui.BtnSoundBg })
        {
            tab.AddComponent<Outline>();
        }
        // The three tab pages are created active inside the inactive PanelMenu.
        ui.BGMenuPanel = Build.Panel(ui.PanelMenu, "BGMenuPanel");
        Build.Button(ui.BGMenuPanel, "btnContinue", gc.setContinuePanelMenu_Click);
        Build.Button(ui.BGMenuPanel, "btnMenuRestart", gc.btnReStart_Click);
        Build.Button(ui.BGMenuPanel, "btnHome", gc.LoadStartScene_Click);
        ui.BGBloodPanel = Build.Panel(ui.PanelMenu, "BGBloodPanel");
        // The toggle's new value v is dropped; each handler is called with no argument.
        menu._ToogleBlood = Build.Toggle(ui.BGBloodPanel, "ToggleBlood", v => menu.OnToogleBlood_Click());
        menu._ToogleSlowmotionOnKill = Build.Toggle(ui.BGBloodPanel, "ToggleSlowmotionOnKill", v => menu.OnToogleSLowmotionOnKill_Click());
        menu._ToogleSlowmotionOnStart = Build.Toggle(ui.BGBloodPanel, "ToggleSlowmotionOnStart", v => menu.OnToogleSLowmotionOnStart_Click());
        ui.BGBloodPanel.AddComponent<UIHealthPanel>().txtBlood = Build.Text(ui.BGBloodPanel, "txtBlood", "BLOOD");
        ui.BGSoundPanel = Build.Panel(ui.PanelMenu, "BGSoundPanel");
        UISoundManager sound = ui.BGSoundPanel.AddComponent<UISoundManager>();
        // The slider value v is dropped in the same way for both sound sliders.
        sound._musicslide = Build.Slider(ui.BGSoundPanel, "SliderMusic", v => sound.OnChangeValuemusic());
        sound._soundslide = Build.Slider(ui.BGSoundPanel, "SliderSound", v => sound.OnchangeValueSound());

        // end of a round: the continue panel leads to the win or the restart panel
        ui.PanelWin = Build.Panel(canvas, "PanelWin", false);
        UIWinPanel win = ui.PanelWin.AddComponent<UIWinPanel>();
        win.txtGoldWin = Build.Text(ui.PanelWin, "txtGoldWin");
        Build.Button(ui.PanelWin, "btnNext", ui.NextLevel);
        Build.Button(ui.PanelWin, "btnWinRestart", gc.btnReStart_ClickWin);
        Build.Button(ui.PanelWin, "btnWinHome", gc.LoadStartScene_Click);
        ui.RestartPanel = Build.Panel(canvas, "RestartPanel", false);
        ui.RestartPanel.AddComponent<UIRestart>();
        // The restart box tweens from (0, 600, 0) down to zero and starts at y 600. Its TweenScale
        // starts from zero; its to value is not set here. The TweenPosition is not stored.
        GameObject box = Build.Obj(ui.RestartPanel, "RestartBox");
        Tween(box, new Vector3(0, 600, 0), Vector3.zero);
        TweenScale scale = box.AddComponent<TweenScale>();
        scale.from = Vector3.zero;
        Build.Button(box, "btnRestart", gc.btnReStart_Click);
        Build.Button(box, "btnRestartHome", gc.LoadStartScene_Click);
        // active at the start so Coutin's Awake hears OnPlayerCompleted; UIGameController.Start hides it
        ui.CountinPanel = Build.Panel(canvas, "CountinPanel");
        // Coutin sits on the panel that the tutorial's result controller and ContinuePanelEvent
        // also use.
        ui.CountinPanel.AddComponent<Coutin>();

        // Starts inactive and drives the DragTarget object created beside the camera.
        ui.UICameraControl = Build.Obj(canvas, "UICameraControl", false);
        ui.UICameraControl.AddComponent<DragCameraControl>().Target = dragTarget;

        if (tutorial)
        {
            // Only the Tutorial gets these parts. The third jump slot is passed as the drop slot.
            BuildTutorialParts(canvas, hud, ui, gc, tm, btnItem, btnChooseJump, btnJumpClose.gameObject, jumpSlots[2]);
        }
        // Added after the tutorial branch, so in the Tutorial it follows
        // UItutorial_Goodjob_Controller on CountinPanel.
        ui.CountinPanel.AddComponent<ContinuePanelEvent>();
    }

    // a simulator slider over 0..100 (forces and the launch distance)
    static Slider SimSlider(GameObject parent, string name, float value)
    {
        // maxValue is raised to 100 before value is set. A UI Slider clamps value to its range,
        // and with the default maximum of 1, values such as 5, 10 or 20 would be cut to 1.
        Slider s = Build.Slider(parent, name, null);
        s.maxValue = 100;
        s.value = value;
        return s;
    }

    /// <summary>
    /// Adds a TweenPosition with the given endpoints and moves the object to from right away, so it
    /// starts at the tween's start. Callers keep the result in UIGameController's arrays.
    /// </summary>
    static TweenPosition Tween(GameObject go, Vector3 from, Vector3 to)
    {
        TweenPosition t = go.AddComponent<TweenPosition>();
        t.from = from;
        t.to = to;
        go.transform.localPosition = from;
        return t;
    }

    // the UITutorial_* objects: help panels, red targets, purchase steps, result panels, locks
    static void BuildTutorialParts(GameObject canvas, GameObject hud, UIGameController ui, GameController gc, UITutorialManager tm,
        GameObject btnItem, GameObject btnChooseJump, GameObject btnJumpClose, GameObject dropSlot)
    {
        // a second touch area, handed to UIGameController once the third jump is picked; it starts
        // inactive, or PlayerController (which takes the first TouchScreen it finds) would read this
        // one, switched off by the tutorial's block of the third jump, and never aim
        GameObject touch2 = Build.Obj(canvas, "TutorialTouchScreen", false, "TouchScreen");
        touch2.AddComponent<TouchScreen>();
        touch2.AddComponent<CircleCollider2D>();
        touch2.AddComponent<UITutorialTouchScreen>();

        // Tutorialpn holds UITutorial_Controller. pnHelp1 starts shown, and pnHelp2 and pnHelp3
        // start hidden. pnHelp3 sits under the canvas, not under Tutorialpn.
        GameObject pn = Build.Obj(canvas, "Tutorialpn");
        UITutorial_Controller ctrl = pn.AddComponent<UITutorial_Controller>();
        tm._TutorialPn = pn;
        ctrl.pnHelp1 = Build.Panel(pn, "pnHelp1");
        ctrl.pnHelp1.AddComponent<UITutorial_PnHelp1_Child>()._ChildHelp1 = Build.Text(ctrl.pnHelp1, "txtHelp1", "Jump to the RED AREA").gameObject;
        ctrl.pnHelp2 = Build.Panel(pn, "pnHelp2", false);
        Build.Button(ctrl.pnHelp2, "btnOkHelp2", ctrl.OkHelp2_Click);
        ctrl.pnHelp3 = Build.Panel(canvas, "pnHelp3", false);
        GameObject imgHelp = Build.Obj(ctrl.pnHelp3, "ImgHelp");
        ctrl.pnHelp3.AddComponent<UITutorial_ChooseJumped>().UITutorialImgHelp = imgHelp;
        imgHelp.AddComponent<Animator>();
        UITutorial_ImgHelp_Animation help = imgHelp.AddComponent<UITutorial_ImgHelp_Animation>();
        help.Clock = Build.Obj(imgHelp, "Clock", false);
        help.Clock.AddComponent<Animator>();
        // Three red trigger targets placed at x = 75 + 5 * i on y -1: 75, 80 and 85. They are root
        // objects, not UI.
        ctrl.TargetsPnHelp1 = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject target = Build.Obj(null, "Target" + (i + 1));
            target.transform.position = new Vector3(75 + 5 * i, -1, 0);
            target.AddComponent<BoxCollider2D>().isTrigger = true;
            target.AddComponent<SpriteRenderer>().color = Color.red;
            target.AddComponent<UITutorialTarget>();
            ctrl.TargetsPnHelp1[i] = target;
        }

        // bonus gold, then the jump-type purchase (the HUD item and jump-shop buttons start locked)
        ctrl.TutorialPucharse = Build.Obj(canvas, "pnTutorialPucharse", false);
        UITutorialPucharse buy = ctrl.TutorialPucharse.AddComponent<UITutorialPucharse>();
        buy.BonusGold = Build.Panel(ctrl.TutorialPucharse, "pnBonusGold");
        buy.txtGold = Build.Text(buy.BonusGold, "txtBonusGold");
        Build.Button(buy.BonusGold, "btnBonusOk", buy.btnOk_Click);
        buy.PucharseWeapon = Build.Panel(ctrl.TutorialPucharse, "pnPucharseWeapon");
        buy.PucharseChooseJump = Build.Panel(ctrl.TutorialPucharse, "pnPucharseChooseJump");
        buy.PucharseChooseJump.AddComponent<Animator>();
        buy.PucharseChooseJump.AddComponent<UITutorialJumpAnimatorController>().ImageHand = Build.Image(buy.PucharseChooseJump, "ImageHand").gameObject;
        buy.btnWeapon = btnItem;
        buy.btnChooseJump = btnChooseJump;
        // Both buttons start grey (0.5) with their Button component disabled, so clicks do nothing
        // until something enables them again.
        foreach (GameObject locked in new[] { btnItem, btnChooseJump })
        {
            UILockButton l = locked.AddComponent<UILockButton>();
            l.ImgButton = locked.GetComponent<Image>();
            l._ColorLock = new Color(0.5f, 0.5f, 0.5f, 1);
            l._ColorNormal = Color.white;
            locked.GetComponent<Button>().enabled = false;
        }

        // the round's result panels, shown by Coutin through UItutorial_Goodjob_Controller
        UItutorial_Goodjob_Controller results = ui.CountinPanel.AddComponent<UItutorial_Goodjob_Controller>();
        results._GoodjobPn = ResultPanel(canvas, "GoodJob", "WELL DONE !", true, pn);
        results._AgainPn = ResultPanel(canvas, "Again", "Again !", false, pn);
        results._CompletedPn = Build.Panel(canvas, "PanelCompleted", false);
        Build.Button(results._CompletedPn, "btnCompletedOk", gc.LoadStartScene_Click);

        GameObject top = Build.Obj(canvas, "PnTop");
        top.AddComponent<Animator>();
        UITutorial_TopPn topPn = top.AddComponent<UITutorial_TopPn>();
        // UITutorial_TopPn's text and two colours are set by field name through Build.Field.
        Build.Field(topPn, "txtTop", Build.Text(top, "txtTop"));
        Build.Field(topPn, "_normalColor", Color.white);
        Build.Field(topPn, "_AquaColor", new Color(0, 1, 1, 1));
        top.AddComponent<TopPanelEvent>();

        // The start button's lock image is created disabled.
        UITutorialIsLockBtnStart lockStart = ui.btnStart.AddComponent<UITutorialIsLockBtnStart>();
        lockStart.ImgLock = Build.Image(ui.btnStart, "ImgLock");
        lockStart.ImgLock.enabled = false;
        // The third jump button listens for the tutorial's block of it, the block described for
        // the second touch area.
        ui._ListChoose[2].gameObject.AddComponent<UITutorial_ListenBlockbtnJump>();
        btnJumpClose.AddComponent<UITutorial_btnXChoosJump>();
        UITutorialJumpTypeChoosed dropped = dropSlot.AddComponent<UITutorialJumpTypeChoosed>();
        // A drop onto the third slot posts the tutorial's dropped event; the dropped item itself
        // is ignored.
        Build.Drop(dropSlot, item => dropped.PostEventIsDroped());
        GameObject pushHint = Build.Image(hud, "PushHint").gameObject;
        pushHint.AddComponent<Animator>();
        pushHint.AddComponent<UIToturial_PushiImage>();
        Build.Text(hud, "HoldHint", "Hold").gameObject.AddComponent<UITutorialListenPlayerPress>();
    }

    /// <summary>
    /// Builds an inactive result panel. For example, name "GoodJob" gives "PanelGoodJob" with the
    /// button "btnGoodJobOk". The good flag and the caption are the only differences between the
    /// two panels.
    /// </summary>
    static GameObject ResultPanel(GameObject canvas, string name, string caption, bool good, GameObject tutorialPn)
    {
        GameObject panel = Build.Panel(canvas, "Panel" + name, false);
        UITutorial_Goodjob gj = panel.AddComponent<UITutorial_Goodjob>();
        gj._Tutorialpn = tutorialPn;
        gj.isGoodJob = good;
        gj._txtCaption = Build.Text(panel, "txtCaption", caption);
        Build.Button(panel, "btn" + name + "Ok", gj.GoodJob_Ok_Click);
        return panel;
    }
}
