// The scenes, built in code in place of the engine's scene files; art is blank placeholders named
// for what they show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

namespace Example
{
    public static class Scenes
    {
        /// <summary>
        /// Each builder runs inside Engine.Load after the scene is cleared. A name must be
        /// registered here before Host.Start or a SceneManager.LoadScene call uses it.
        /// </summary>
        public static void Register()
        {
            Engine.scenes["Scenes/MainMenu"] = () => Menu("MainMenu", "BtnStrat", "BtnHelp", "BtnQuit");
            Engine.scenes["Scenes/Help"] = () =>
                Add<Text>(Obj("HelpText", parent: Menu("Help", "Btnreturn"))).text =
                    "鼠标转向，B 弓箭：右键搭箭，左键拉弓，松开射箭；F 点火；M 小地图，= - 缩放；1-9 九宫格填数；Esc 暂停";
            Engine.scenes["Scenes/WXM"] = Level;
        }

        /// <summary>
        /// Builds one object carrying a MainMenu, with an empty child per handler name whose clicks
        /// go to that MainMenu. The object is returned so Help can hang its text under it.
        /// </summary>
        static GameObject Menu(string name, params string[] handlers)
        {
            GameObject menu = Obj(name);
            MainMenu m = Add<MainMenu>(menu);
            foreach (string h in handlers) Button(h, menu, m);
            return menu;
        }

        /// <summary>
        /// Builds the level in one pass, setting each script's fields by assignment. The areas lie
        /// along x: Basilisk at 100, coconut shy 140, magic square 180, double door 220, wood house
        /// 260, poles 300, gates from 340, transit doors 420 and 460, village 500.
        /// </summary>
        static void Level()
        {
            // The player starts at z -30. Its collider is the one Host passes with enter and exit.
            GameObject player = Obj("Player", 0, 0, -30);
            player.tag = "Player";
            Add<Collider>(player);
            Add<AudioSource>(player);
            FirstPersonController fpc = Add<FirstPersonController>(player);
            // The camera is a child at eye height 1.6, so the bow, hand and blur move with the
            // player.
            GameObject cam = Obj("Camera", 0, 1.6f, 0, player);
            Add<Camera>(cam);
            UnderWater under = Add<UnderWater>(cam);
            under.blur = Add<BlurOptimized>(cam);
            under.water = Obj("Water", 0, -1, 300).transform;
            Obj("RightHand", 0.3f, -0.2f, 0.5f, cam);
            BowArrow bow = Add<BowArrow>(cam);
            // The three bow states are built hidden at one spot in front of the camera, with the
            // nocked arrow 0.1 further out.
            bow.shutBow = Obj("ShutBow", 0, -0.2f, 0.5f, cam, true);
            bow.openBow = Obj("OpenBow", 0, -0.2f, 0.5f, cam, true);
            bow.setArrow = Obj("NockedArrow", 0, -0.2f, 0.6f, cam, true);
            bow.setArrowSound = Clip("SetArrow");
            bow.openBowSound = Clip("OpenBow");
            bow.shootArrowSound = Clip("ShootArrow");
            // Prefabs stay out of Engine.objects, so neither arrow ticks or can be found until
            // copies are made.
            bow.flyArrow = Body("Arrow");
            Add<FlyArrow>(bow.flyArrow.gameObject).deadArrow = Prefab("DeadArrow");

            Game game = Add<Game>(Obj("Game"));
            game.fpc = fpc;
            game.MessageAudio = Clip("Message");
            game.Messagetext = Add<Text>(Obj("Messagetext", parent: Obj("MessagePanel", hidden: true)));
            game.pauseWin = Obj("PauseWin", hidden: true);
            // The pause window's buttons route clicks to Game, not to a MainMenu.
            Button("BtnContinue", game.pauseWin, game);
            Button("BtnReturn", game.pauseWin, game);

            NpcDialogue talk = Add<NpcDialogue>(Obj("NpcDialogue"));
            talk.fpc = fpc;
            talk.dialogueWin = Obj("DialogueWin", hidden: true);
            talk.txtNpc = Add<Text>(Obj("TxtNpc", parent: talk.dialogueWin));
            talk.txtPlayer = Add<Text>(Obj("TxtPlayer", parent: talk.dialogueWin));
            talk.imgNpc = Add<Image>(Obj("ImgNpc", parent: talk.dialogueWin));
            talk.npcList = new[] { new Sprite { name = "村长" } };
            GameObject npc = Obj("NPC", 0, 0, -50);
            // Faces -z, so goto NPC puts the player at (0, 0, -52).
            npc.transform.localRotation = Quaternion.Euler(0, 180, 0);
            Add<Animator>(npc);
            Add<Collider>(npc);
            Add<NPC>(npc);
            MapWin map = Add<MapWin>(Obj("Map"));
            map.mapWin = Obj("MapWindow", hidden: true);
            map.mapCam = Add<Camera>(Obj("MapCamera", 0, 100, 0, hidden: true));
            map.mapCam.orthographicSize = 120;

            // 火: the Basilisk; its timeline's signals as (second, message).
            Basilisk boss = Trigger<Basilisk>("Basilisk", 100, 0);
            PlayableDirector pd = Add<PlayableDirector>(boss.gameObject);
            pd.signals.AddRange(new[] { (1.0, "ThrowKuLou"), (4.5, "ThrowKuLou"), (11.5, "DeadToLp") });
            // The spawn point is a child of the Basilisk, 2 up and 1 ahead, so it moves with it.
            boss.kuLouTrans = Obj("SkullSpawn", 0, 2, 1, boss.gameObject).transform;
            boss.kuLouPrefab = Body("Skull");
            // ThrowKuLou sits on the skull prefab itself, with the explosion sound and effect set
            // there.
            ThrowKuLou skull = Add<ThrowKuLou>(boss.kuLouPrefab.gameObject);
            skull.exploreSound = Clip("Explode");
            skull.exploreEffect = Prefab("Explosion");
            boss.hpUi = (RectTransform)new GameObject("HpBar", true).transform;
            boss.hpUi.SetParent(Obj("HpPanel", hidden: true).transform);
            boss.hpUi.localScale = new Vector3(3, 1, 1);
            // The fire token starts hidden at (100, 0, 5) and Basilisk gets it in hlp. ShyGame and
            // Jgg get theirs the same way.
            boss.hlp = Token(WxType.Huo, 100, 5, true);

            // 木: the coconut shy; each target under a holder under the mat.
            ShyGame shy = Trigger<ShyGame>("Mat", 140, 0);
            shy.coconut = Body("Coconut");
            // Host's hit finds thrown coconuts by the name Coconut(Clone), not by this tag.
            shy.coconut.gameObject.tag = "Coconut";
            shy.throwSound = Clip("Throw");
            shy.imgCrossHair = Obj("CrossHair", hidden: true);
            shy.mlp = Token(WxType.Mu, 140, -5, true);
            for (int i = 1; i <= 4; i++)
            {
                // Holders sit at x = i * 2 - 5, z 10, inside the mat. Target2 sits 1 up in
                // Holder2, at (-1, 1, 10) relative to the mat.
                Target t = Add<Target>(Obj("Target" + i, 0, 1, 0, Obj("Holder" + i, i * 2 - 5, 0, 10, shy.gameObject)));
                Add<Collider>(t.gameObject);
                t.downSound = Clip("TargetDown");
                t.upSound = Clip("TargetUp");
            }

            // 土: the magic square, nine cells in rows.
            Jgg jgg = Trigger<Jgg>("MagicSquare", 180, 0);
            jgg.setSound = Clip("SetNumber");
            jgg.winSound = Clip("Win");
            jgg.jggWin = Obj("JggWin", hidden: true);
            // Ten of each, indexed by the number 0 to 9 that each is named for.
            jgg.sprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
            jgg.numTextures = Enumerable.Range(0, 10).Select(i => new Texture2D { name = i.ToString() }).ToArray();
            jgg.uiImages = new Image[9];
            jgg.blockRender = new MeshRenderer[9];
            for (int i = 0; i < 9; i++)
            {
                jgg.uiImages[i] = Add<Image>(Obj("Img" + (i + 1), parent: jgg.jggWin));
                // Cells sit in rows of three inside the square, at x = column * 2 and z = row * 2
                // + 3; i = 4 is Cell5 at (2, 0, 5). index keeps the 0-based i while the names
                // count from 1.
                JggBlock cell = Trigger<JggBlock>("Cell" + (i + 1), i % 3 * 2, i / 3 * 2 + 3, jgg.gameObject);
                cell.jgg = jgg;
                cell.index = i;
                jgg.blockRender[i] = Add<MeshRenderer>(cell.gameObject);
                jgg.blockRender[i].material = new Material { name = cell.name };
            }
            // The texts are built as rows, columns, then diagonals. The tuple below hands them out
            // in that order, so the two lists must stay aligned.
            Text[] sums = "R1 R2 R3 C1 C2 C3 Dj1 Dj2".Split(' ').Select(n => Add<Text>(Obj(n, parent: jgg.jggWin))).ToArray();
            (jgg.txtR1, jgg.txtR2, jgg.txtR3, jgg.txtC1, jgg.txtC2, jgg.txtC3, jgg.txtDj1, jgg.txtDj2) =
                (sums[0], sums[1], sums[2], sums[3], sums[4], sums[5], sums[6], sums[7]);
            jgg.hlp = Token(WxType.Tu, 180, -5, true);

            // 金: the element fires under TgWx open the double door, behind which the token lies.
            TgWx tg = Add<TgWx>(Obj("TgWx", 220, 0, 0));
            tg.wxMat1 = new Material { name = "Plaque1" };
            tg.wxMat2 = new Material { name = "Plaque2" };
            // One plaque texture per WxType in enum order, each named with Game.Han's text for it.
            tg.wxTexture = Enum.GetValues<WxType>().Select(t => new Texture2D { name = Game.Han(t) }).ToArray();
            foreach (WxType t in Enum.GetValues<WxType>())
            {
                // Fires sit 3 apart inside TgWx at x = value * 3 - 6, so the element with value 2
                // sits at its centre.
                FireTrigger f = Trigger<FireTrigger>(t + "Fire", (int)t * 3 - 6, 0, tg.gameObject);
                f.wxType = t;
                f.fire = Obj(t + "Flame", parent: f.gameObject, hidden: true);
            }
            DoubleRotateDoor door = Trigger<DoubleRotateDoor>("DoubleDoor", 220, 10);
            tg.doorTrigger = door.GetComponent<Collider>();
            // The door's own trigger starts disabled and TgWx holds it, so Host's enter DoubleDoor
            // sends nothing until it is enabled.
            tg.doorTrigger.enabled = false;
            door.door1 = Obj("LeafL", -1, 0, 0, door.gameObject).transform;
            door.door2 = Obj("LeafR", 1, 0, 0, door.gameObject).transform;
            door.rotateAngle1 = new Vector3(0, -90, 0);
            door.rotateAngle2 = new Vector3(0, 90, 0);
            door.openSound = Clip("DoorOpen");
            door.shutSound = Clip("DoorShut");
            // This token is shown from the start, behind the door, and no script here keeps it.
            Token(WxType.Jin, 220, 15, false);

            // 水: five water spirits unlock the wood house, where the token lies.
            for (int i = 1; i <= 5; i++) Trigger<Well>("Well" + i, 260 + i * 3, 0).collectSound = Clip("Spirit");
            WoodHouse house = Trigger<WoodHouse>("WoodHouse", 260, 20);
            Add<Animation>(house.gameObject);
            Obj("door", 0, 0, -2, house.gameObject);
            house.opeandoorSound = Clip("HouseOpen");
            house.closedoorSound = Clip("HouseShut");
            Token(WxType.Shui, 260, 22, false);

            // The poles, the tower door and the tower.
            foreach (WxType t in Enum.GetValues<WxType>())
            {
                // Poles sit 5 apart by element value from x 300. Each also gets a SphereCollider
                // of radius 1, which Physics.Raycast takes as its size, where a plain Collider
                // counts as 0.5.
                PoleTrigger pole = Add<PoleTrigger>(Obj(t + "Pole", 300 + (int)t * 5, 0, 0));
                Add<SphereCollider>(pole.gameObject).radius = 1;
                pole.wxType = t;
                pole.activeEffect = Obj(t + "PoleEffect", parent: pole.gameObject, hidden: true);
                pole.activeSound = Clip("PoleActive");
            }
            CszDoor gate = Trigger<CszDoor>("TowerDoor", 310, 20);
            gate.door1 = Obj("DoorL", -1, 0, 0, gate.gameObject);
            gate.door2 = Obj("DoorR", 1, 0, 0, gate.gameObject);
            gate.tjt1 = Obj("Statue1", -3, 0, 0, gate.gameObject);
            gate.tjt2 = Obj("Statue2", 3, 0, 0, gate.gameObject);
            gate.cszEffect = Obj("TowerEffect", parent: gate.gameObject, hidden: true);
            gate.doorSound = Clip("TowerDoorOpen");
            Trigger<Csz>("Tower", 310, 30);

            // The rest of the level.
            Transform back = Obj("ReturnPos", 360, 0, -10).transform;
            foreach (ShiChen s in Enum.GetValues<ShiChen>())
            {
                // One gate per ShiChen value, 4 apart from x 340.
                DzDoorTrigger dz = Trigger<DzDoorTrigger>("Gate" + s, 340 + (int)s * 4, 0);
                dz.shi = s;
                dz.ReturnPos = back;
                dz.audio = Clip("Gate");
            }
            TransDoor d1 = Trigger<TransDoor>("TransDoor1", 420, 0), d2 = Trigger<TransDoor>("TransDoor2", 460, 40);
            Obj("Target", 0, 0, 2, d1.gameObject);
            Obj("Target", 0, 0, 2, d2.gameObject);
            (d1.otherDoor, d2.otherDoor) = (d2.gameObject, d1.gameObject);
            d1.transSound = d2.transSound = Clip("Teleport");
            VillageDoor village = Trigger<VillageDoor>("VillageDoor", 500, 0);
            Add<Animator>(village.gameObject);
            village.opeandoorSound = Clip("VillageOpen");
            village.closedoorSound = Clip("VillageShut");
            Trigger<VillageTrigger>("VillageNotice", 500, -10);
            Eye eye = Trigger<Eye>("Eyes", 540, 0);
            (eye.eye1, eye.eye2, eye.eye3, eye.eye4) = (Obj("Eye1", hidden: true), Obj("Eye2", hidden: true), Obj("Eye3", hidden: true), Obj("Eye4", hidden: true));
            FrieTrigger2 fire = Trigger<FrieTrigger2>("Fire2", 580, 0);
            fire.fire = Obj("Fire2Flame", parent: fire.gameObject, hidden: true);
            fire.wxType = WxType.Huo;
            Add<coconut>(Obj("CoconutThrower", 620, 1, 0)).coconuts = shy.coconut;
            CameraTarget view = Add<CameraTarget>(Obj("ViewCamera", 0, 10, -40));
            Add<Camera>(view.gameObject);
            view.m_TargetOffset = player.transform;
        }

        /// <summary>
        /// Builds an element token: a trigger at (x, 0, z) with its icon hidden at the scene root,
        /// itself hidden if asked. The Huo, Mu and Tu tokens start hidden, while Jin and Shui start
        /// shown.
        /// </summary>
        static GameObject Token(WxType t, float x, float z, bool hidden)
        {
            Wxlp w = Trigger<Wxlp>(t + "Token", x, z);
            w.wxType = t;
            w.collectSound = Clip("Token");
            w.ui = Obj(t + "Icon", hidden: true);
            w.gameObject.SetActive(!hidden);
            return w.gameObject;
        }

        /// <summary>
        /// Position is local to the parent, and activation is set last. A shown child of a hidden
        /// object still counts as hidden in activeInHierarchy.
        /// </summary>
        static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool hidden = false)
        {
            GameObject g = new GameObject(name);
            g.transform.SetParent(parent?.transform);
            g.transform.localPosition = new Vector3(x, y, z);
            g.SetActive(!hidden);
            return g;
        }

        static T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();

        /// <summary>
        /// Builds a ground-level object with a plain Collider plus T, the shape Host's enter, exit
        /// and goto work with.
        /// </summary>
        static T Trigger<T>(string name, float x, float z, GameObject parent = null) where T : Component, new()
        {
            GameObject g = Obj(name, x, 0, z, parent);
            Add<Collider>(g);
            return Add<T>(g);
        }

        /// <summary>
        /// Engine.Prefab takes the object and its children out of Engine.objects, so Frame skips
        /// them and Host.Find cannot see them.
        /// </summary>
        static GameObject Prefab(string name)
        {
            GameObject g = new GameObject(name);
            Engine.Prefab(g);
            return g;
        }

        /// <summary>
        /// Returns the Rigidbody, the type the scripts' prefab fields take.
        /// </summary>
        static Rigidbody Body(string name)
        {
            GameObject g = Prefab(name);
            Add<Collider>(g);
            return Add<Rigidbody>(g);
        }

        static AudioClip Clip(string name) => new AudioClip { name = name };

        /// <summary>
        /// A button is an empty child named for its handler plus an entry in Host.buttons. A
        /// repeated name keeps only the last target, and the lookup is case-sensitive, so BtnReturn
        /// and Btnreturn are different buttons.
        /// </summary>
        static void Button(string handler, GameObject parent, MonoBehaviour target)
        {
            Obj(handler, parent: parent);
            Host.buttons[handler] = target;
        }
    }
}
