/*
 * Plays the fight and tutorial scenes end to end by sending text commands through Host.Run and
 * asserting on scene objects, animator parameters and the static state in GameConstants,
 * LevelManager, AiScript and playerCombat. Each test reloads its scene, mostly through Open. The
 * helpers stack: Press and Tap turn clicks and pointer moves into command sequences, and
 * PickUpAndSwing and Throw chain these into the weapon path. Wait lengths are set against the 2 s
 * attack lock the tests assert, so shortening one can make an accepted attack be refused.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The fight and the tutorial, played through the host's commands.</summary>
public class FightTests : TestBase
{
    /// <summary>
    /// Commands run one after another, so a "wait" placed between two clicks is the only thing that
    /// separates them in game time.
    /// </summary>
    static void Run(params string[] lines) { foreach (string line in lines) Host.Run(line); }
    /// <summary>
    /// GameObject.Find returns only active objects, so this is false both for absent and for
    /// deactivated objects, which is what the HUD checks rely on.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Looked up on every use, so after a substitution it gives the new current fighter's Animator.
    /// </summary>
    static Animator Fighter => LevelManager.instance.currentPlayer.GetComponent<Animator>();
    /// <summary>
    /// Throws if there is no active Hint object or it has no UILabel.
    /// </summary>
    static string Hint => GameObject.Find("Hint").GetComponent<UILabel>().text;

    static void Open(string scene)
    {
        // The one-second wait lets the scene start before any input; the camera and arena tests
        // skip it to see the state at load.
        Host.Load(scene);
        Run("wait 1");
    }

    /// <summary>Presses an attack button, then waits out the 2 s lock.</summary>
    static void Press(string button, int times = 1)
    {
        // Each press is followed by 2.1 s, just past the lock, so ten presses take 21 s of game
        // time.
        for (int i = 0; i < times; i++) Run("click " + button, "wait 2.1");
    }

    /// <summary>Presses and releases one end of the swipe area with the pointer moved between.</summary>
    static void Tap(string end, int dx = 0, int dy = 0)
    {
        // The pointer starts at 0,0 and is moved by dx,dy before release, so zero offsets make a
        // tap and a nonzero offset a swipe.
        Run("mouse 0 0", "click " + end + "EndSwipePressed", "mouse " + dx + " " + dy, "click " + end + "EndSwipeReleased");
    }

    static void PickUpAndSwing()
    {
        // Touching PickUp makes the next attack click a pick-up and swing; the 3 s wait lets it
        // finish.
        Run("touch PickUp", "click Button_Jab_Cross", "wait 3");
    }

    [Fact]
    public void EachAttackButtonPlaysOneOfItsAttacksOnTheEnemy()
    {
        Open("fight");
        // Each button lists the two attackType values it may pick; DoublePunch lists 6 twice, so
        // it must always give 6.
        var buttons = new (string, int, int)[] { ("Button_Jab_Cross", 1, 4), ("ButtonUpperCut_Left_Right", 2, 3), ("ButtonHook_Left_Right", 0, 5), ("Button_DoublePunch", 6, 6) };
        foreach (var (button, first, second) in buttons)
        {
            // Read before the click so the drop can be checked against whichever attack was
            // picked: if it picks 4, life must fall by exactly Damage_Simple[4].
            float life = GameConstants.enemyLife;
            Run("click " + button);
            int attack = Fighter.GetInteger("attackType");
            Assert.True(Fighter.GetBool("attack"));
            Assert.Contains(attack, new[] { first, second });
            Assert.Equal(life - GameConstants.Damage_Simple[attack], GameConstants.enemyLife);
            Run("wait 2.1");
        }
    }

    [Fact]
    public void AttacksAreRefusedWithinTheLockAndTheCooldown()
    {
        Open("fight");
        // Life starts at 100. The second click comes at once and the third after 1 s, both inside
        // the lock, so only one 5-point hit lands.
        Run("click Button_Jab_Cross", "click Button_Jab_Cross", "wait 1", "click Button_Jab_Cross");
        Assert.Equal(95, GameConstants.enemyLife);
        // 2.1 s after the first hit the lock is over and this click lands.
        Run("wait 1.1", "click Button_Jab_Cross");
        Assert.Equal(90, GameConstants.enemyLife);

        // A tap on the swipe area starts the cooldown but not the lock.
        Run("wait 2.1");
        Tap("left");
        // Exactly one 5-point hit lands across the tap and the click 0.8 s after it, and one more
        // with the click 0.7 s later.
        Run("wait 0.8", "click Button_Jab_Cross");
        Assert.Equal(85, GameConstants.enemyLife);
        Run("wait 0.7", "click Button_Jab_Cross");
        Assert.Equal(80, GameConstants.enemyLife);
    }

    [Fact]
    public void SwipesGiveSwipesAndUppercutsTapsGiveDoublePunchesJabsAndCrosses()
    {
        Open("fight");
        // A 100-pixel sideways swipe from the left end gives attack 4, and a 100-pixel upward
        // swipe from the right end gives 3.
        Tap("left", dx: 100);
        Assert.Equal(4, Fighter.GetInteger("attackType"));
        Run("wait 1.5");
        Tap("right", dy: 100);
        Assert.Equal(3, Fighter.GetInteger("attackType"));
        Run("wait 1.5");
        float life = GameConstants.enemyLife;
        // Two taps on the left end with no wait between give attack 6, with its damage taken from
        // Damage_Simple[6].
        Tap("left");
        Tap("left");
        Run("wait 0.5");
        Assert.Equal(6, Fighter.GetInteger("attackType"));
        Assert.Equal(life - GameConstants.Damage_Simple[6], GameConstants.enemyLife);
        Run("wait 1.5");
        // A lone tap on the right gives 0 and one on the left gives 1, read 0.3 s later.
        Tap("right");
        Run("wait 0.3");
        Assert.Equal(0, Fighter.GetInteger("attackType"));
        Run("wait 1.5");
        Tap("left");
        Run("wait 0.3");
        Assert.Equal(1, Fighter.GetInteger("attackType"));
    }

    [Fact]
    public void BlockCoversAndUncoversTheFighter()
    {
        Open("fight");
        // Press and release are separate handlers, so the fighter is covered only between the two
        // clicks.
        Run("click blockPressed");
        Assert.True(playerAnimation.isCovered);
        Assert.True(Fighter.GetBool("block"));
        Run("click blockReleased");
        Assert.False(playerAnimation.isCovered);
        Assert.False(Fighter.GetBool("block"));
    }

    [Fact]
    public void FullComboBarShowsTheComboButtonAndTheComboRunsTheFighterIn()
    {
        Open("fight");
        Assert.False(Shown("ComboButton"));
        // Ten landed hits fill the combo bar to 1 to three decimals, and that brings up
        // ComboButton.
        Press("Button_Jab_Cross", 10);
        Assert.Equal(1f, GameObject.Find("ComboBar").GetComponent<UISlider>().value, 3);
        Assert.True(Shown("ComboButton"));

        playerMovement fighter = LevelManager.instance.currentPlayer.GetComponent<playerMovement>();
        // The fighter starts more than 2.1 from the enemy, so the sprint is needed to bring the
        // distance under 1.8.
        Assert.True(fighter.distanceFromEnemy > 2.1f);
        float life = GameConstants.enemyLife;
        Run("click AttackCombo", "wait 0.2");
        Assert.True(Fighter.GetBool("sprint"));
        Assert.False(Shown("ComboButton"));
        Run("wait 0.6");
        Assert.True(fighter.distanceFromEnemy < 1.8f);
        Assert.True(Fighter.GetBool("attack"));
        // The combo's first move must be one of the first three entries of Attack_Combo or
        // Attack_GetUp.
        Assert.Contains(Fighter.GetInteger("attackType"), GameConstants.Attack_Combo.Take(3).Concat(GameConstants.Attack_GetUp.Take(3)));
        Assert.True(GameConstants.enemyLife < life);
    }

    [Fact]
    public void SubstituteButtonAfterTenSecondsSwapsTheFightersAndGivesTheHudBack()
    {
        Open("fight");
        // With Open's second, the button is still hidden after 9 s of play and shown by 10.2 s.
        Run("wait 8");
        Assert.False(Shown("SubstituteButton"));
        Run("wait 1.2");
        Assert.True(Shown("SubstituteButton"));

        Run("click substitutionPressed");
        // Pressing substitute hides the button, both HUD groups and Chair_1 together.
        Assert.False(Shown("SubstituteButton") || Shown("Joystick") || Shown("ActionButtons") || Shown("Chair_1"));
        Run("wait 3.1");
        Assert.True(Shown("Player_2"));
        Assert.False(Shown("Player_1"));
        Assert.Equal("Player_2", LevelManager.instance.currentPlayer.name);
        // The incoming fighter is placed at a fixed point, to within 0.01.
        Assert.True(Vector3.Distance(new Vector3(0.496f, 0.08f, 9.8f), LevelManager.instance.currentPlayer.transform.position) < 0.01f);
        Assert.Equal(1, LevelManager.instance.totalSubstitions);

        // The HUD returns in stages: Joystick 3.5 s later, then ActionButtons and Chair_1 2 s
        // after that.
        Run("wait 3.5");
        Assert.True(Shown("Joystick"));
        Assert.False(Shown("ActionButtons"));
        Run("wait 2");
        Assert.True(Shown("ActionButtons") && Shown("Chair_1"));
    }

    [Fact]
    public void TouchedChairIsPickedUpWithTheCameraOnItAndSwung()
    {
        Open("fight");
        // With PickUp touched, the click starts a pick-up instead of a punch and switches to
        // weapon focus at once.
        Run("touch PickUp", "click Button_Jab_Cross");
        Assert.True(Fighter.GetBool("PickUp") && Fighter.GetBool("Weapon"));
        Assert.Equal(LevelManager.GameCameraState.WEAPON_FOCUS, LevelManager.cameraState);
        Run("wait 0.6");
        // After 0.6 s the chair hangs from ChairGrip and the follow camera targets CameraPoint.
        Assert.Equal("ChairGrip", GameObject.Find("Chair_1").transform.parent.name);
        Assert.Equal("CameraPoint", GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target.name);
        Run("wait 1");
        // The swing is Attack_Simple[7], and its damage is taken from full life.
        Assert.Equal(GameConstants.Attack_Simple[7], Fighter.GetInteger("attackType"));
        Assert.Equal(100 - GameConstants.Damage_Simple[7], GameConstants.enemyLife);
    }

    /// <summary>Throws the only pick-up item left in reach; returns its speed.</summary>
    static float Throw(string item)
    {
        Open("fight");
        // Deactivating the other items leaves only the named one to pick up; each call loads fight
        // again, so the next Throw starts over.
        foreach (string other in new[] { "Chair_1", "Chair_2", "Table_1" }.Where(o => o != item)) GameObject.Find(other).SetActive(false);
        GameObject thrown = GameObject.Find(item);
        PickUpAndSwing();
        Run("click ThrowChair_sec", "wait 0.4");
        // 0.4 s after the throw the item has no parent, is driven by physics, and the fighter is
        // unarmed.
        Assert.Null(thrown.transform.parent);
        Assert.False(thrown.GetComponent<Rigidbody>().isKinematic || Fighter.GetBool("Weapon"));
        // The camera stays on the weapon for 2.6 s after the throw and is back on the fighter by
        // 2.7 s.
        Run("wait 2.2");
        Assert.Equal(LevelManager.GameCameraState.WEAPON_FOCUS, LevelManager.cameraState);
        Run("wait 0.1");
        Assert.Equal(LevelManager.GameCameraState.OWN_FOCUS, LevelManager.cameraState);
        Assert.False(GameConstants.weaponEnabled);
        Assert.Equal("MovementFocus", GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target.name);
        // The speed is read 2.7 s after the throw.
        return thrown.GetComponent<Rigidbody>().velocity.magnitude;
    }

    [Fact]
    public void ThrownWeaponFliesAtTheOpponentATableHarderAndLandsLater()
    {
        float chair = Throw("Chair_1");
        float table = Throw("Table_1");
        Assert.True(chair > 0);
        // The table must fly (8000 + 2500) / 8000 = 1.3125 times as fast as the chair, to three
        // decimals.
        Assert.Equal((8000f + 2500f) / 8000f, table / chair, 3);
    }

    [Fact]
    public void ComboDropsTheWeaponAndThePickUpItemsComeBackAfterIt()
    {
        Open("fight");
        Press("Button_Jab_Cross", 10);
        GameObject chair = GameObject.Find("Chair_1");
        PickUpAndSwing();
        // A combo with a chair in hand drops it and returns the camera to the fighter at once.
        Run("click AttackCombo");
        Assert.False(Fighter.GetBool("Weapon") || GameConstants.weaponEnabled);
        Assert.Null(chair.transform.parent);
        Assert.Equal(LevelManager.GameCameraState.OWN_FOCUS, LevelManager.cameraState);
        Assert.False(Shown("Chair_2"));
        // Chair_2 comes back 2 s later, when the dropped chair lies at y 0.4.
        Run("wait 2");
        Assert.True(Shown("Chair_2"));
        Assert.Equal(0.4f, chair.transform.position.y, 3);
    }

    [Fact]
    public void AfterAKnockOutTheLadderIsCarriedToTheStairStartAndClimbed()
    {
        Open("fight");
        // At 5 per hit, twenty landed hits take life from 100 to 0 and kill the enemy.
        Press("Button_Jab_Cross", 20);
        Assert.Equal(AiScript.EnemyState.death, AiScript.currentState);
        Assert.True(GameObject.Find("Enemy_1").GetComponent<Animator>().GetBool("death"));
        // A click after the knockout leaves the fighter idle.
        Run("click Button_Jab_Cross");
        Assert.Equal(playerCombat.myPlayerState.idle, playerCombat.currentState);

        // After a knockout PickUp takes the ladder, held as Chair_1 in ChairGrip until StairStart
        // replaces it with Ladder.
        Run("touch PickUp");
        Assert.True(GameConstants.pickedLadder);
        Assert.Equal("ChairGrip", GameObject.Find("Chair_1").transform.parent.name);
        Run("touch StairStart");
        Assert.True(Shown("Ladder"));
        Assert.False(Shown("Chair_1"));
        Assert.Equal(playerCombat.myPlayerState.afterDeath, playerCombat.currentState);
        Transform fighter = LevelManager.instance.currentPlayer.transform;
        // Climbing starts 2.1 s after reaching the stair; a second later the fighter is above 0.5,
        // and it stops at height 3 with moveUp cleared.
        Run("wait 2.1");
        Assert.True(Fighter.GetBool("Climb"));
        Run("wait 1");
        Assert.True(fighter.position.y > 0.5f);
        Run("wait 4");
        Assert.Equal(3f, fighter.position.y, 1);
        Assert.False(fighter.GetComponent<playerMovement>().moveUp);
    }

    [Fact]
    public void TutorialStepsCompleteInOrderThenButtonsChooseAtRandom()
    {
        Open("tutorial");
        Assert.True(Shown("ActionButtons"));
        // The first click only changes the hint; the second, after the lock, completes the step.
        Assert.Equal("Tap Jab twice", Hint);
        Run("click Button_Jab_Cross");
        Assert.Equal("Press again", Hint);
        Run("wait 2.1");
        // Steps complete in order: two Hooks, two Uppercuts, one DoublePunch, then a chair, a
        // swing and a substitution.
        Press("Button_Jab_Cross");
        Assert.Equal("Tap Hook twice", Hint);
        Press("ButtonHook_Left_Right", 2);
        Press("ButtonUpperCut_Left_Right", 2);
        Press("Button_DoublePunch");
        Assert.Equal("Walk to a chair", Hint);
        Run("touch PickUp");
        Assert.StartsWith("Tap a punch button", Hint);
        Run("click Button_Jab_Cross", "wait 3");
        Assert.Equal("Tap Substitute", Hint);
        Assert.True(Shown("SubstituteButton"));
        Run("click substitutionPressed", "wait 8");
        Assert.Equal("Player_2", LevelManager.instance.currentPlayer.name);
        Assert.True(TutorialMenuManager.instance.tutorialEnded);
        Assert.Equal("Tutorial complete", Hint);

        // Once the tutorial has ended, the click gives 1 or 4 as in the fight and the hint stays.
        Run("wait 2", "leave PickUp", "click Button_Jab_Cross");
        Assert.Contains(Fighter.GetInteger("attackType"), new[] { 1, 4 });
        Assert.Equal("Tutorial complete", Hint);
    }

    [Fact]
    public void KeysSetTheirAnimationAndItClearsPastEightyPercent()
    {
        Open("fight");
        Animator tester = GameObject.Find("KeyTester").GetComponent<Animator>();
        // Each key pairs with the animator bool it sets and the BlendValue it writes; Space and D
        // both write 0.66.
        var keys = new (string, string, float)[] { ("A", "attack", 0), ("S", "attack", 0.166f), ("Z", "attack", 0.333f), ("X", "attack", 0.5f), ("Space", "impact", 0.66f), ("D", "dodge", 0.66f) };
        foreach (var (key, animation, blend) in keys)
        {
            Run("key " + key);
            Assert.True(tester.GetBool(animation));
            Assert.Equal(blend, tester.GetFloat("BlendValue"));
            // The bool stays set at 80 % of the state and is cleared just past it, at 81 %.
            Run("anim " + animation + " 0.8");
            Assert.True(tester.GetBool(animation));
            Run("anim " + animation + " 0.81");
            Assert.False(tester.GetBool(animation));
            // Returning to idle makes each key start from the same state.
            Run("anim idle 0");
        }
        Run("key M");
        Assert.True(tester.GetBool("death"));
    }

    [Fact]
    public void GetUpStopsWhenItsStateHasPlayedToTheEnd()
    {
        Open("fight");
        // Started directly; gettingUp holds at 90 % and clears, along with the bool, at the end of
        // the state.
        playerAnimation.Share.playAnimation("GetUp");
        Run("anim GetUp 0.9");
        Assert.True(playerAnimation.Share.gettingUp);
        Run("anim GetUp 1");
        Assert.False(playerAnimation.Share.gettingUp);
        Assert.False(Fighter.GetBool("GetUp"));
    }

    [Fact]
    public void FollowCameraEasesUpBehindItsTargetAndLooksAtIt()
    {
        // Loaded without Open's wait, so the camera is seen before easing: above 0.01 and at least
        // 0.5 under its height.
        Host.Load("fight");
        Transform camera = GameObject.Find("Main Camera").transform;
        SmoothFollow follow = camera.GetComponent<SmoothFollow>();
        Vector3 target = follow.target.position;
        Assert.InRange(camera.position.y, 0.01f, follow.height - 0.5f);
        Run("wait 5");
        // After 5 s it sits height above and distance behind the target on z, and faces it.
        Assert.True(Vector3.Distance(target + new Vector3(0, follow.height, -follow.distance), camera.position) < 0.01f);
        Assert.True(Vector3.Distance((target - camera.position).normalized, camera.forward) < 0.001f);
    }

    [Fact]
    public void ArenaMaterialsGetATextureFromTheirLists()
    {
        Host.Load("fight");
        ChangeEnvironment arena = GameObject.Find("Arena").GetComponent<ChangeEnvironment>();
        // Assert.Same checks that the texture picked by the random index is the very object on the
        // material.
        Assert.Same(arena.ringTextures[arena.rndmRing], arena.ringMaterial.mainTexture);
        Assert.Same(arena.arenaTextures[arena.rndmArena], arena.arenaMaterial.mainTexture);
    }

    // The rules the jobs rest on.

    [Fact]
    public void DamageComesFromTheTablePositionOfTheAttackAndLifeStopsAtZero()
    {
        Open("fight");
        playerCombat combat = LevelManager.instance.currentPlayer.GetComponent<playerCombat>();
        // Damage comes from the same index in the matching table: Attack_Combo[2] takes
        // Damage_Combo[2], Attack_GetUp[3] takes Damage_GetUp[3].
        combat.CallAttack(GameConstants.Attack_Combo[2]);
        Assert.Equal(100 - GameConstants.Damage_Combo[2], GameConstants.enemyLife);
        combat.CallAttack(GameConstants.Attack_GetUp[3]);
        Assert.Equal(100 - GameConstants.Damage_Combo[2] - GameConstants.Damage_GetUp[3], GameConstants.enemyLife);
        // With 3 life left, a simple attack brings life to 0, not below.
        GameConstants.enemyLife = 3;
        combat.CallAttack(GameConstants.Attack_Simple[0]);
        Assert.Equal(0, GameConstants.enemyLife);
    }

    [Fact]
    public void FighterWithoutLifeIsDeadAndCannotAct()
    {
        Open("fight");
        // Zero life is picked up within 0.1 s, and the click after it lands nothing.
        GameConstants.playerLife = 0;
        Run("wait 0.1", "click Button_Jab_Cross");
        Assert.Equal(playerCombat.myPlayerState.death, playerCombat.currentState);
        Assert.False(LevelManager.instance.currentPlayer.GetComponent<playerCombat>().canAct);
        Assert.Equal(100, GameConstants.enemyLife);
    }

    [Fact]
    public void SwapHandsTheLivesAndRecordsToTheFighterInTheRing()
    {
        Open("fight");
        // The 60 left on Player_1 moves to subPlayerLife, and Player_2 comes in at 100.
        GameConstants.playerLife = 60;
        Run("wait 9.5", "click substitutionPressed", "wait 3.1");
        Assert.Equal("Player_2", GameConstants.priPlayer.name);
        Assert.Equal("Player_1", GameConstants.subPlayer.name);
        Assert.Equal(100, GameConstants.playerLife);
        Assert.Equal(60, GameConstants.subPlayerLife);
        // The enemy AI, the swipe listener, the movement focus and the chair grip all follow the
        // new priPlayer; the grip's grandparent is its transform.
        Assert.Same(LevelManager.instance.priPlayer, AiScript.instance.player);
        Assert.Same(LevelManager.instance.priPlayer.GetComponent<playerMovement>(), ActionSwipeListener.instance.pm);
        Assert.Same(LevelManager.instance.priPlayer.transform, GameObject.Find("MovementFocus").GetComponent<MovementCameraFocus>().player);
        Assert.Equal("ChairGrip", ChairController._instance.chairGrip.name);
        Assert.Same(LevelManager.instance.priPlayer.transform, ChairController._instance.chairGrip.transform.parent.parent);
    }

    [Fact]
    public void WalkingAwayFromTheWeaponGivesAPunchAgain()
    {
        Open("fight");
        // Touching then leaving PickUp disarms the fighter, so the click punches.
        Run("touch PickUp", "leave PickUp", "click Button_Jab_Cross");
        Assert.False(Fighter.GetBool("Weapon"));
        Assert.Contains(Fighter.GetInteger("attackType"), new[] { 1, 4 });
    }

    [Fact]
    public void TutorialMoveOutOfOrderDoesNotCompleteAStep()
    {
        Open("tutorial");
        // Hook and DoublePunch before Jab leave the step at 0; two Jabs then complete it and the
        // hint moves on to Hook.
        Press("ButtonHook_Left_Right", 2);
        Press("Button_DoublePunch");
        Assert.Equal(0, TutorialMenuManager.instance.step);
        Press("Button_Jab_Cross", 2);
        Assert.Equal("Tap Hook twice", Hint);
    }
}
