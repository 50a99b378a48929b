// The match that Start match opens, and the tutorial: the same match in mode TUTORIAL.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>A match; a mode left over from the tutorial becomes a quick match.</summary>
    static void BuildFight(string[] args)
    {
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) GameConstants.mode = GameConstants.GameMode.QUICK_MATCH;
        BuildMatch();
    }

    /// <summary>The match in mode TUTORIAL, with TutorialMenuManager beside ActionSwipeListener.</summary>
    static void BuildTutorial(string[] args)
    {
        GameConstants.mode = GameConstants.GameMode.TUTORIAL;
        ActionSwipeListener controls = BuildMatch();
        controls.tag = "TutorialManager";
        controls.gameObject.AddComponent<TutorialMenuManager>().hintLabel = Obj("Hint", controls.transform.parent.gameObject).AddComponent<UILabel>();
    }

    static ActionSwipeListener BuildMatch()
    {
        LevelManager level = Obj("LevelManager").AddComponent<LevelManager>();
        level.gameObject.AddComponent<SubstitutePlayerManager>();

        // The arena: ring and arena materials with their textures, the wall, the pick-up items, the
        // ladder that is set up at the stair start, and the bench.
        ChangeEnvironment environment = Obj("Arena").AddComponent<ChangeEnvironment>();
        environment.ringTextures = new Texture[] { Art<Texture2D>("Ring_1"), Art<Texture2D>("Ring_2"), Art<Texture2D>("Ring_3") };
        environment.arenaTextures = new Texture[] { Art<Texture2D>("Arena_1"), Art<Texture2D>("Arena_2"), Art<Texture2D>("Arena_3") };
        environment.ringMaterial = Art<Material>("RingMaterial");
        environment.arenaMaterial = Art<Material>("ArenaMaterial");
        Obj("Wall", environment.gameObject, "wall").layer = LayerMask.NameToLayer("Ignore Raycast");
        level.pickupItems = new[] { Item("Chair_1", new Vector3(-3, 0, 2)), Item("Chair_2", new Vector3(3, 0, 2)), Item("Table_1", new Vector3(0, 0, -3)) };
        level.ladder = At(Obj("Ladder"), new Vector3(5.5f, 0, -3.5f));
        level.ladder.SetActive(false);
        At(Obj("StairStart", null, "StairStart"), new Vector3(5, 0, -3)).AddComponent<BoxCollider>().isTrigger = true;
        At(Obj("Bench", null, "SubstitutePlayer"), new Vector3(6, 0, -6));

        // The player's two fighters, the one in the ring and the one waiting, with the collider
        // that meets the pick-up items and the stair start.
        RuntimeAnimatorController boxer = Art<RuntimeAnimatorController>("Boxer");
        boxer.behaviours["GetUp"] = new List<StateMachineBehaviour> { Art<GetUpSMB>("GetUpSMB") };
        GameObject players = Obj("Players");
        level.priPlayer = Fighter("Player_1", players, boxer, new Vector3(0.5f, 0, 0));
        level.subPlayer = Fighter("Player_2", players, boxer, new Vector3(6, 0, -6));
        level.subPlayer.SetActive(false);
        Obj("Model", level.priPlayer, "MainPlayer");
        GameObject collider = Obj("PlayerCollider", players, "PlayerCollider");
        collider.AddComponent<BoxCollider>().isTrigger = true;
        ChairController chairs = collider.AddComponent<ChairController>();
        chairs.chairGrip = level.priPlayer.transform.Find("RightHand").Find("ChairGrip").gameObject;
        chairs.pickupChair = level.pickupItems[0];

        GameObject enemy = At(Obj("Enemy_1", null, "OponentTeam"), new Vector3(0.5f, 0, 4));
        enemy.AddComponent<Animator>().runtimeAnimatorController = Art<RuntimeAnimatorController>("Enemy");
        enemy.AddComponent<AiScript>();
        enemy.AddComponent<AiAnimation>();
        enemy.AddComponent<AiWeaponController>();
        level.enemy = enemy;

        // The camera follows the movement focus, or a weapon while it is thrown.
        GameObject focus = Obj("MovementFocus", null, "MovementFocus");
        focus.AddComponent<MovementCameraFocus>();
        GameObject camera = Obj("Main Camera", null, "MainCamera");
        SmoothFollow follow = camera.AddComponent<SmoothFollow>();
        follow.target = focus.transform;
        CameraScript cameraScript = camera.AddComponent<CameraScript>();
        cameraScript.follow = follow;
        cameraScript.ownFocus = focus.transform;

        // The HUD: combo bar, joystick, the attack buttons, the swipe ends and the combo, defend
        // and substitute buttons, with the script that reads them.
        GameObject hud = Obj("HUD");
        HUDMenu menu = hud.AddComponent<HUDMenu>();
        menu.playerComboBar = Obj("ComboBar", hud).AddComponent<UISlider>();
        menu.joystick = Obj("Joystick", hud, "Joystick");
        GameObject buttons = Obj("ActionButtons", hud);
        foreach (string name in new[] { "Button_Jab_Cross", "ButtonUpperCut_Left_Right", "ButtonHook_Left_Right", "Button_DoublePunch" }) Obj(name, buttons);
        GameObject swipe = Obj("ActionSwipeButtons", hud);
        Obj("LeftEnd", swipe);
        Obj("RightEnd", swipe);
        ActionSwipeListener controls = Obj("Controls", hud).AddComponent<ActionSwipeListener>();
        controls.gameObject.AddComponent<ClickManager>();
        controls.ActionButtons = buttons;
        controls.ActionSwipeButtons = swipe;
        controls.comboButton = Obj("ComboButton", hud);
        controls.defendButton = Obj("DefendButton", hud);
        controls.substituteButton = Obj("SubstituteButton", hud);

        // The key tester: an Animator that the keys drive.
        GameObject tester = Obj("KeyTester");
        tester.AddComponent<Animator>();
        tester.AddComponent<PlayerActionsListener>();
        return controls;
    }

    static GameObject At(GameObject o, Vector3 position)
    {
        o.transform.position = position;
        return o;
    }

    /// <summary>A chair or table: tables have "Ta" in their names; a child for the camera to follow.</summary>
    static GameObject Item(string name, Vector3 position)
    {
        GameObject item = At(Obj(name, null, "PickUp"), position);
        item.AddComponent<Rigidbody>().mass = 5;
        item.AddComponent<BoxCollider>().isTrigger = true;
        item.AddComponent<PickItemManager>();
        Obj("CameraPoint", item);
        return item;
    }

    static GameObject Fighter(string name, GameObject parent, RuntimeAnimatorController controller, Vector3 position)
    {
        GameObject fighter = At(Obj(name, parent, "MyPlayer"), position);
        Animator animator = fighter.AddComponent<Animator>();
        animator.runtimeAnimatorController = controller;
        animator.avatar = Art<Avatar>("Boxer");
        fighter.AddComponent<CharacterController>();
        fighter.AddComponent<playerAnimation>();
        fighter.AddComponent<playerCombat>();
        fighter.AddComponent<playerMovement>();
        Obj("ChairGrip", Obj("RightHand", fighter), "ChairGrip");
        return fighter;
    }
}
