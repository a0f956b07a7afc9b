/*
 * Builds the assets the play scene loads and registers them with the engine. Register first
 * creates the jump-type assets, then the blood effect and the player prefab kept in the static
 * fields. Next come the bullet, explosion and enemy prefabs the maps need, and finally two parkour
 * maps under "map/Map1" and "map/Map2" and two killer maps under "killermode/Killer1" and
 * "killermode/Killer2". The player is assembled as a ragdoll whose limbs, joints, collision
 * controllers, clothes renderers and items are written into PlayerController's arrays by index, so
 * the order of Limbs and of the item loop gives those arrays their meaning. Each map is laid out
 * along x from the start ground to the win flag.
 */
using System.Collections.Generic;
using UnityEngine;

// The play scene's assets: the parkour maps ("map") and killer maps ("killermode"), the player
// prefab with its ragdoll, the enemy, bullet, hit effects, Blood_Type2, and the twelve jump types
// ("jumptype"). Art is blank sprites; positions are only what the scripts and the host commands need.
public static class PlayAssets
{
    /// <summary>
    /// Set by Register and null until it runs.
    /// </summary>
    public static GameObject Player;
    public static GameObject Blood;

    // ChooseJump's icon order; each asset's name = NameJump = the JumpState name
    static readonly string[] JumpNames = { "Wounded", "Rock", "Twerk", "Stretch", "Frontflip", "Star",
        "BreakDance", "Butterfly", "Butterfly2", "Backflip", "Superman", "Ninja" };

    // the 17 ragdoll bodies in _listRigi order: 10 and 13 are the hands, 15 and 16 the feet
    static readonly string[] Limbs = { "Hip", "Head", "Neck", "BodyTop", "BodyBot", "ArmTopRight",
        "ArmTopLeft", "ArmBotRight", "ArmBotLeft", "LegTopRight", "HandRight", "LegBotRight",
        "LegTopLeft", "HandLeft", "LegBotLeft", "InstepRight", "InstepLeft" };

    // PlayerClothes field -> limb carrying that renderer
    static readonly string[,] Clothes = { { "_HeadSprite", "Head" }, { "_NeckSprite", "Neck" },
        { "_BodyTop", "BodyTop" }, { "_ArmPlayerTopRight", "ArmTopRight" }, { "_ArmPlayerBotRight", "ArmBotRight" },
        { "_ArmPlayerTopLeft", "ArmTopLeft" }, { "_ArmPlayerBotLeft", "ArmBotLeft" }, { "_BodyBot", "BodyBot" },
        { "_LegsRightPlayerTop", "LegTopRight" }, { "_LegsRightPlayerBot", "LegBotRight" }, { "_InstepRight", "InstepRight" },
        { "_LegsLeftPlayerTop", "LegTopLeft" }, { "_LegsLeftPlayerBot", "LegBotLeft" }, { "_InstepLeft", "InstepLeft" } };

    public static void Register()
    {
        for (int i = 0; i < JumpNames.Length; i++)
        {
            // Each jump type becomes a ScriptableObject registered as "jumptype/NAME", such as
            // "jumptype/Rock". Cost rises by 50 per place in JumpNames: Wounded costs 100, Rock
            // 150, and Ninja at index 11 costs 650.
            JumpTypeObjectableScript j = Build.Asset<JumpTypeObjectableScript>(JumpNames[i], "jumptype/" + JumpNames[i]);
            j.NameJump = JumpNames[i];
            j.ContentJump = "Jump with the " + JumpNames[i] + " pose";
            j.Cost = 100 + 50 * i;
            j.Icon = Build.Sprite(JumpNames[i]);
            j.Icon_Spin = j.Icon;
        }

        // Blood and Player are built before the maps. The enemy, bullet and explosion prefabs
        // below are only passed into MakeMap.
        Blood = Build.Prefab("Blood_Type2");
        Blood.AddComponent<ParticleSystem>();
        Blood.AddComponent<bloodScr>();
        Player = MakePlayer();

        GameObject bullet = Build.Prefab("Bullet");
        bullet.tag = "bullet";
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<CircleCollider2D>();
        GameObject boom = Build.Prefab("BoomEffect");
        boom.AddComponent<ParticleSystem>();
        GameObject enemy = MakeEnemy();

        for (int i = 0; i < 2; i++)
        {
            // Map2 (i = 1) is the one built with extra, so only it gets the enemy spawner and the
            // pulley rope.
            Engine.RegisterResource("map/Map" + (i + 1), MakeMap("Map" + (i + 1), false, i == 1, enemy, bullet, boom));
        }
        for (int i = 0; i < 2; i++)
        {
            // The number of enemy points is 1 + 2i, so Killer1 gets one point and Killer2 three.
            Engine.RegisterResource("killermode/Killer" + (i + 1), MakeMap("Killer" + (i + 1), true, false, enemy, bullet, boom, 1 + 2 * i));
        }
    }

    // a child at a local position, with a tag and components added by the caller
    static GameObject At(GameObject parent, string name, float x, float y, string tag = null)
    {
        GameObject go = Build.Obj(parent, name, true, tag);
        // The position is local, so the coordinates are relative to the parent; a map's x places
        // an object along that map.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    // a body with a box collider (trigger or solid) and optionally a Rigidbody2D
    static GameObject Solid(GameObject parent, string name, float x, float y, string tag, bool body, bool trigger = false)
    {
        GameObject go = At(parent, name, x, y, tag);
        // Trigger colliders mark zones that report contact without blocking, while solid ones
        // block. The sprite is named after the object.
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        go.AddComponent<SpriteRenderer>().sprite = Build.Sprite(name);
        if (body)
        {
            go.AddComponent<Rigidbody2D>();
        }
        return go;
    }

    static GameObject MakePlayer()
    {
        GameObject root = Build.Prefab("Player");
        root.tag = "Player";
        // The mover sits on the root while every physics part lives under PlayerBody;
        // PlayerController is pointed back at the mover below.
        PlayerMoverMent mover = root.AddComponent<PlayerMoverMent>();
        mover.moveSpeed = 10;

        GameObject body = Build.Obj(root, "PlayerBody");
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<Animator>();
        PlayerController pc = body.AddComponent<PlayerController>();
        body.AddComponent<PlayerAnimatorCtrl>();
        LevelController level = body.AddComponent<LevelController>();
        RotateLevelPlayer rotate = body.AddComponent<RotateLevelPlayer>();
        PlayerClothesCtrl clothes = body.AddComponent<PlayerClothesCtrl>();
        body.AddComponent<PlayerItemsController>();
        // The loop writes indices 0 to 9, so both arrays must already exist with at least ten
        // slots. LevelController's force rises from 1 at level 1 to 3.25 at level 10 (1 + 0.25 ×
        // 9), and the rotation force from 10 to 28 (10 + 2 × 9).
        for (int i = 0; i < 10; i++)
        {
            level._ListLevelUp[i] = new LevelUpdate { Level = i + 1, force = 1f + 0.25f * i };
            rotate._ListLevelUp[i] = new LevelUpdate { Level = i + 1, force = 10f + 2f * i };
        }

        pc._PlayerMove = mover;
        pc._listRigi = new Rigidbody2D[Limbs.Length];
        pc._CollisionCtrl = new CollisionControler[Limbs.Length];
        // _ListComponentPlayer is one longer than Limbs: index 0 is PlayerBody and limb i goes to
        // i + 1. The 14 hinges cover limbs 1 to 14, so the hip (0) and the two insteps (15, 16)
        // get none, and each hinge index is the limb index minus one.
        pc._ListComponentPlayer = new Transform[Limbs.Length + 1];
        pc._ListComponentPlayer[0] = body.transform;
        pc._ListHingeJoin = new HingeJoint2D[14];
        pc._ListRigiItems = new List<Rigidbody2D>();
        Dictionary<string, GameObject> limb = new Dictionary<string, GameObject>();
        for (int i = 0; i < Limbs.Length; i++)
        {
            bool hand = i == 10 || i == 13;
            // Limbs stack downward from y 4 in half-unit steps, with the hip at 4 and InstepLeft
            // at -4. Only the two hands are tagged Hand.
            GameObject l = Solid(body, Limbs[i], 0, 4 - 0.5f * i, hand ? "Hand" : null, true);
            limb[Limbs[i]] = l;
            pc._listRigi[i] = l.GetComponent<Rigidbody2D>();
            pc._ListComponentPlayer[i + 1] = l.transform;
            if (i >= 1 && i <= 14)
            {
                pc._ListHingeJoin[i - 1] = l.AddComponent<HingeJoint2D>();
            }
            // the flash shown on a hard hit
            GameObject flash = Build.Obj(l, "SpriteChange");
            flash.AddComponent<SpriteRenderer>().sprite = Build.Sprite("SpriteChange");
            flash.AddComponent<ChangeColor>();
            // Each limb's CollisionControler gets its own flash object, and the controllers sit in
            // _CollisionCtrl in Limbs order.
            CollisionControler cc = l.AddComponent<CollisionControler>();
            cc.SpriteChange = new GameObject[] { flash };
            pc._CollisionCtrl[i] = cc;
        }
        // Only Head and Neck get a FixedJoint2D.
        pc._FixJoin2D = new FixedJoint2D[] { limb["Head"].AddComponent<FixedJoint2D>(), limb["Neck"].AddComponent<FixedJoint2D>() };

        clothes._PlayerClothes = new PlayerClothes();
        for (int i = 0; i < Clothes.GetLength(0); i++)
        {
            // GetField with no binding flags finds only public fields, so each name in Clothes
            // must be a public field of PlayerClothes. Each receives the SpriteRenderer that Solid
            // put on the named limb.
            typeof(PlayerClothes).GetField(Clothes[i, 0]).SetValue(clothes._PlayerClothes, limb[Clothes[i, 1]].GetComponent<SpriteRenderer>());
        }

        pc.HandRight = limb["HandRight"];
        pc.HandLeft = limb["HandLeft"];
        HandController right = pc.HandRight.AddComponent<HandController>();
        HandController left = pc.HandLeft.AddComponent<HandController>();
        // Each hand is wired to its own lower arm and to the opposite arm and hand: the right hand
        // gets ArmBotRight, ArmBotLeft and HandLeft.
        Hands(right, pc, limb["ArmBotRight"], limb["ArmBotLeft"], pc.HandLeft);
        Hands(left, pc, limb["ArmBotLeft"], limb["ArmBotRight"], pc.HandRight);

        // item pairs, right hand then left hand, in ItemState order (BoxingGloves .. sword)
        pc._ListItems = new HingeJoint2D[22];
        for (int i = 0; i < 22; i++)
        {
            GameObject hand = i % 2 == 0 ? pc.HandRight : pc.HandLeft;
            // Even i is the right hand and odd i the left, and i / 2 + 1 picks the ItemState. So i
            // = 0 and 1 are ItemState 1 as "_R" and "_L", and i = 20 and 21 are ItemState 11.
            GameObject item = Solid(hand, ((PlayerController.ItemState)(i / 2 + 1)).ToString() + (i % 2 == 0 ? "_R" : "_L"), 0, 0, "items", true);
            pc._ListItems[i] = item.AddComponent<HingeJoint2D>();
        }

        // PointWarning is a scene child of the body, while BufferHit and GroundHit are separate
        // prefab assets, not children of the player.
        pc.PointWarning = Build.Obj(body, "PointWarning");
        pc.PointWarning.AddComponent<SpriteRenderer>().sprite = Build.Sprite("PointWarning");
        pc.BufferHitPref = Build.Prefab("BufferHit");
        pc.BufferHitPref.AddComponent<SpriteRenderer>();
        pc.GroundHitPref = Build.Prefab("GroundHit");
        pc.GroundHitPref.AddComponent<SpriteRenderer>();
        return root;
    }

    static void Hands(HandController h, PlayerController pc, GameObject arm, GameObject otherArm, GameObject otherHand)
    {
        // holdhand2 and _HandHand2 both point to the other hand.
        h._Player = pc;
        h.thisHand = arm;
        h.thisHandHand = h.gameObject;
        h._Hand2 = otherArm;
        h._HandHand2 = otherHand;
        h.holdhand2 = otherHand;
    }

    static GameObject MakeEnemy()
    {
        GameObject e = Build.Prefab("Enemy_stickman");
        e.tag = "Enemy_stickman";
        Enemy_Stickman es = e.AddComponent<Enemy_Stickman>();
        es._RigiBodyEnemy = e.AddComponent<Rigidbody2D>();
        // The slow-motion zone is a trigger without a body, six units to the enemy's left.
        es._TriggerSlowmotion = Solid(e, "TriggerSlowmotion", -6, 0, "Slowmotion_withEnemy", false, true);
        string[] parts = { "Head", "Body", "ArmLeft", "ArmRight", "LegLeft", "LegRight" };
        for (int i = 0; i < parts.Length; i++)
        {
            // Six parts are stacked from y 2 down to -0.5, each hinged to the enemy's main body
            // and tagged EnemyComponent.
            GameObject l = Solid(e, "Enemy" + parts[i], 0, 2 - i * 0.5f, "EnemyComponent", true);
            l.AddComponent<HingeJoint2D>().connectedBody = es._RigiBodyEnemy;
            // The fade from opaque to transparent is added disabled, so it does nothing until
            // something enables it.
            TweenAlpha fade = l.AddComponent<TweenAlpha>();
            fade.from = 1;
            fade.to = 0;
            fade.enabled = false;
            Enemy_stickman_component c = l.AddComponent<Enemy_stickman_component>();
            // Each part links back to its Enemy_Stickman and gets its own ChangeColor.
            c._Enem = es;
            c._ChangeColor = l.AddComponent<ChangeColor>();
        }
        return e;
    }

    // platforms, the SLOWMOTION zone, FLAG (edge), FLAGWIN and the level objects; killer maps add
    // their enemy spawn points (one on the first, three on the second), one parkour map an enemy
    // spawner and a pulley rope
    static GameObject MakeMap(string name, bool killer, bool extra, GameObject enemy, GameObject bullet, GameObject boom, int enemies = 0)
    {
        // the root is tagged Platform too, so MapController.offAllPlatform hides a whole old map
        GameObject map = Build.Prefab(name);
        map.tag = "Platform";
        // Along x the objects sit at: Ground 10, SLOWMOTION 30, FLAG 45, rope 60, bumpers 65 and
        // 70, Box 75, Landing 80, Stone 85, TNT 90, Shotgun 95, FLAGWIN 100 and Wall 110. Only the
        // three zones are triggers.
        Solid(map, "Ground", 10, -3, "Platform", false);
        Solid(map, "Landing", 80, -3, "Platform", false);
        Solid(map, "Wall", 110, 5, "Platform", false);
        Solid(map, "SLOWMOTION", 30, 0, "SLOWMOTION", false, true);
        Solid(map, "FLAG", 45, 0, "FLAG", false, true);
        Solid(map, "FLAGWIN", 100, -1, "FLAGWIN", false, true);

        Rope(map, "RopeLadder", 60, 12, false);
        Solid(map, "Box", 75, -1, "box", true).AddComponent<boxScript>();
        GameObject stone = At(map, "Stone", 85, -1, "Circle_Stone");
        stone.AddComponent<CircleCollider2D>();
        stone.AddComponent<Rigidbody2D>();
        stone.AddComponent<Circle_Stone>();

        GameObject tnt = Solid(map, "TNT", 90, -1, null, true);
        TNTBoom t = tnt.AddComponent<TNTBoom>();
        t.BoomEffect = boom;
        t.BoomCircle = At(tnt, "BoomCircle", 0, 0, "Trap");
        t.BoomCircle.AddComponent<CircleCollider2D>().isTrigger = true;
        // The blast circle is a Trap-tagged trigger child of the TNT and starts inactive.
        t.BoomCircle.SetActive(false);

        Solid(map, "Bumper", 65, -2, "Buffer", true).AddComponent<buffer>();
        Solid(map, "Bumper2", 70, -2, "Buffer_2", true).AddComponent<BufferComponent>();

        GameObject gun = Solid(map, "Shotgun", 95, 2, null, false);
        ShotgunBehaviourScript s = gun.AddComponent<ShotgunBehaviourScript>();
        s.PointBullet_after = At(gun, "PointBullet_after", 0, 0).transform;
        // PointBullet sits 0.2 units left of PointBullet_after, and timeAttack is 3.
        s.PointBullet = At(gun, "PointBullet", -0.2f, 0).transform;
        s.BulletPref = bullet;
        s.timeAttack = 3;

        if (extra)
        {
            Rope(map, "Truckle", 55, 14, true);
            // The spawner gets two spawn points, one at the spawner and one 5 units to its right,
            // and is given the map's transform as MapParrent.
            UIInstanEnemyManager spawner = At(map, "EnemySpawner", 85, 0).AddComponent<UIInstanEnemyManager>();
            spawner.EnemyPref = enemy;
            spawner.ListPostion = new Transform[] { At(spawner.gameObject, "SpawnA", 0, 0).transform, At(spawner.gameObject, "SpawnB", 5, 0).transform };
            spawner.MapParrent = map.transform;
            spawner.timeInSec = 3;
        }
        if (killer)
        {
            MapControlInstantEnemy m = map.AddComponent<MapControlInstantEnemy>();
            // The controller starts inactive with an empty enemy list. Spawn points lie at y -1
            // from x 70 in steps of 8, so Killer2 has them at 70, 78 and 86.
            m.active = false;
            m.EnemyPref = new GameObject[] { enemy };
            m._ListEnemy = new List<GameObject>();
            m.ListTransformEnemy = new Transform[enemies];
            for (int i = 0; i < enemies; i++)
            {
                m.ListTransformEnemy[i] = At(map, "EnemyPoint" + (i + 1), 70 + 8 * i, -1).transform;
            }
        }
        return map;
    }

    // a hanging rope of five segments tagged Rope; a pulley (truckle) rope frees its anchor when a hand touches it
    static void Rope(GameObject map, string name, float x, float y, bool truckle)
    {
        GameObject rope = At(map, name, x, y);
        Rope_ladder r = rope.AddComponent<Rope_ladder>();
        r.isTruckle = truckle;
        // Each segment after the first hangs from the previous one by a HingeJoint2D, so the first
        // segment, at the rope's origin, has no hinge. The segments lie at y 0, -2, -4, -6 and -8
        // below the origin.
        Rigidbody2D last = null;
        for (int i = 0; i < 5; i++)
        {
            GameObject seg = Solid(rope, name + "Rope" + (i + 1), 0, -2 * i, "Rope", true);
            if (last != null)
            {
                seg.AddComponent<HingeJoint2D>().connectedBody = last;
            }
            last = seg.GetComponent<Rigidbody2D>();
        }
        if (truckle)
        {
            // Children 0 to 4 are the five segments, so the truckle goes on the bottom segment,
            // with the second segment's Rigidbody2D as its _rigiMain.
            rope.transform.GetChild(4).gameObject.AddComponent<truckle>()._rigiMain = rope.transform.GetChild(1).GetComponent<Rigidbody2D>();
        }
    }
}
