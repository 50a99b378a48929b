/*
 * Routes a fighting game's attack, combo, block and substitution inputs to the current fighter's
 * combat script. The button handlers first pass isAttackAllowed, which requires both fighters to
 * be idle and a cooldown to have run out. They then choose a move: a chair attack when a weapon is
 * usable, a scripted order in the tutorial, or a random pick. Each move sets timeForNextAttack,
 * which Update counts down to reopen canAttack. Update also runs the substitute-button timer,
 * combo-button visibility and deferred combos. Substitution runs substitutionPressed, then
 * switchPlayers, then resetSubstitutions, or a tutorial combo, with the shared flags held in
 * GameConstants.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Tutorial progress is reported with SendMessage. That calls the named method on every component
/// of this same GameObject, so the tutorial receivers must live here.
/// </summary>
public class ActionSwipeListener : MonoBehaviour {
    //Global
    public playerCombat playerCombatScript;
    public playerAnimation playeranimation;
    public playerMovement pm;
    public int clickCount;
    public int totalCombo = 0;
    /// <summary>
    /// Screen positions from Input.mousePosition, captured by the swipe press and release handlers
    /// on either side.
    /// </summary>
    public Vector3 initialPosition;
    public Vector3 finalPosition;
    /// <summary>
    /// Absolute pixel deltas between press and release. The swipe handlers compare them with each
    /// other and with a 10 pixel threshold.
    /// </summary>
    public float swipeDistanceY;
    public float swipeDistanceX;
    public bool hasTouched = false;
    public bool leftShield = false;
    public bool rightShield = false;
    public bool isBlocked = false;
    /// <summary>
    /// Seconds left on the 2 second lock that isAttackAllowed starts. Update counts it down.
    /// </summary>
    float spanAttackTime;
    /// <summary>
    /// False while that lock runs; Update sets it back to true once spanAttackTime reaches zero.
    /// </summary>
    bool AttackAvailable = true;
    float blockTime;


    //-------
    //Combo Metterial
    public GameObject[] players;
    public GameObject enemy;
    public GameObject player;
    public GameObject primaryPlayer;
    public GameObject comboButton;
    public GameObject defendButton;
    public GameObject substituteButton;
    public bool isSubstitutionTriggered = false;
    public string[] Combos;
    int totalCombos;
    /// <summary>
    /// Set at random in [minComboNumber, maxComboNumber) or from a button name. AttackCombo only
    /// tests whether it is below 4 to choose a table, then overwrites it.
    /// </summary>
    public int comboNumber;
    /// <summary>
    /// Random.Range with ints excludes the maximum, so with 5 combos comboNumber falls in 0..4.
    /// </summary>
    public int minComboNumber, maxComboNumber;
    public bool isComboButtonActive = false;
    public bool playingCombo = false;
    /// <summary>
    /// Distance from the enemy to players[0], refreshed in Update whenever both references are set.
    /// </summary>
    float playerEnemyGap;
    public GameObject ActionSwipeButtons;
    public GameObject ActionButtons;

    //Attack parameters
    public float timeForNextAttack;
    public float attackRatio;//sec
    public bool canAttack = false;
    GameObject joystick;
    /// <summary>
    /// Far and calledCombo together defer a combo. AttackCombo sets both when the enemy is beyond
    /// 2.1 units, and Update plays the combo once Far clears inside 1.8 units.
    /// </summary>
    bool Far = false;
    bool calledCombo = false;

    /// <summary>
    /// Tutorial press counters, incremented before the attack runs. The first press (count 1) sends
    /// "PressAgain"; from the second press (count 2) the attack reports it was performed.
    /// </summary>
    public int jabButtonPressed;
    public int kickButtonPressed;
    public int cutPunchButtonPressed;

    /// <summary>
    /// The first instance to run Awake claims this; any later instance keeps running but is not
    /// reachable through it.
    /// </summary>
    public static ActionSwipeListener instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Start is a coroutine, so the references below are fetched only after a 0.1 second wait,
    /// during which Update already runs.
    /// </summary>
    IEnumerator Start()
    {

        //Assegniamo i valori delle combo al vettore di stringhe
        Combos = new string[GameConstants.Combos.Length];
        for (int x = 0; x < GameConstants.Combos.Length; x++)
        {
            Combos[x] = GameConstants.Combos[x];
        }


        // With no combos, Random.Range(0, 0) returns 0.
        totalCombos = Combos.Length;
        minComboNumber = 0;
        maxComboNumber = totalCombos;
        attackRatio = GameConstants.playerAttackRatio;
        substituteButton.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        comboButton.SetActive(false);
        // These lookups need a LevelManager instance with currentPlayer and an object tagged
        // "OponentTeam" that carries an AiScript.
        players = GameObject.FindGameObjectsWithTag("MyPlayer");
        enemy = GameObject.FindGameObjectWithTag("OponentTeam");
        playerCombatScript = LevelManager.instance.currentPlayer.GetComponent<playerCombat>();
        playeranimation = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();
        pm = LevelManager.instance.currentPlayer.GetComponent<playerMovement>();
        enemy.GetComponent<AiScript>().player = LevelManager.instance.currentPlayer;
        joystick = GameObject.FindGameObjectWithTag("Joystick");
        player = players[0];

        // Only the tutorial rolls comboNumber here. In other modes Update rolls it again every
        // frame while the combo button condition holds.
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            comboNumber = Random.Range(minComboNumber, maxComboNumber);
        }

        // The swipe buttons are hidden in every mode; the action buttons appear only outside the
        // tutorial.
        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            ActionSwipeButtons.SetActive(false);
            ActionButtons.SetActive(true);
        }
        else
        {
            ActionSwipeButtons.SetActive(false);
            ActionButtons.SetActive(false);
        }

    }

    /// <summary>
    /// Succeeds only while the enemy is idle, the player is idle and the cooldown has run out.
    /// On success it claims the attack state and starts a 2 second lock that Update counts down, so
    /// a second tap within 2 seconds is refused even if canAttack is true again.
    /// </summary>
    bool isAttackAllowed()
    {
        if (AiScript.currentState == AiScript.EnemyState.idle && playerCombat.currentState == playerCombat.myPlayerState.idle && canAttack)
        {
            if (AttackAvailable)
            {
                playerCombat.currentState = playerCombat.myPlayerState.attack;
                AttackAvailable = false;
                spanAttackTime = 2f;
                return true;
            }
            return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Goes through isAttackAllowed, so it also needs both fighters idle and starts the 2 second
    /// lock. It then replaces the attack state with substitute.
    /// </summary>
    public void substitutionPressed()
    {
        if (!isAttackAllowed())
        {
            return;
        }
        // The substitute state lets AttackCombo skip its isAttackAllowed gate, which the later
        // scheduled combo relies on.
        playerCombat.currentState = playerCombat.myPlayerState.substitute;
        // StartCoroutine runs switchPlayers up to its first yield right away. The fighter
        // therefore already faces the fixed point and has "ringEntry" set before the lines below
        // run.
        StartCoroutine(switchPlayers());

        //TUTORIAL
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            // Reports to the tutorial before the button is hidden, so the tutorial sees the switch
            // even though the swap itself runs in switchPlayers.
            SendMessage("SwitchPerformed");
        }

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            GameConstants.inTutotialSubstitute = true;
            // The collider is turned back on within the same call, so its enabled state is
            // unchanged once the button is hidden.
            ChairController._instance.colliderThis.enabled = false;
            substituteButton.SetActive(false);
            ChairController._instance.colliderThis.enabled = true;
        }
        else
        {
            // The joystick, action buttons and pickups hidden here are restored by
            // resetSubstitutions about 5.5 seconds after the swap.
            HUDMenu.Share.HideJoystick();
            ActionButtons.SetActive(false);
            // While true, this keeps Update from showing the combo button.
            isSubstitutionTriggered = true;

            ChairController._instance.colliderThis.enabled = false;
            substituteButton.SetActive(false);
            ChairController._instance.colliderThis.enabled = true;

            LevelManager.instance.Deactivate_PickupItems();
        }


    }

    /// <summary>
    /// Evaluates the busy flags and returns. It changes no state either way. AiAnimation.Share is
    /// checked for null before use, but playeranimation must be set.
    /// </summary>
    public void substitutionReleased()
    {
        
        if (GameConstants.ComboCheck || (AiAnimation.Share && AiAnimation.Share.isPlayingImpactAnimation()) || GameConstants.EnemyComboStatus || playeranimation.gettingUp ||
            (AiAnimation.Share && AiAnimation.Share.isPlayingPunchAnimation()) || GameConstants.enemyCalledTheAttack
             || GameConstants.enemyCanAttackWithWeapon || GameConstants.enemyAttackingWithWeapon || GameConstants.attackingWithWeapon)
        {
            return;
        }
    }

    /// <summary>
    /// Timeline from the press: the entry animation starts at once and the fighters swap 3 seconds
    /// later. Outside the tutorial, resetSubstitutions then adds 2 seconds, then 1.5 more, then 2
    /// more, for 8.5 seconds in all. In the tutorial, AttackCombo runs 3.5 seconds after the swap.
    /// </summary>
    public IEnumerator switchPlayers()
    {
        GameConstants.isSubsituted = true;
        LevelManager.instance.substitute = true;

        // The same fixed world point is used first as the look target and later as the position
        // the current player is moved to.
        Vector3 lookTo = new Vector3(0.496f, 0.08f, 9.8f);

        LevelManager.instance.currentPlayer.transform.LookAt(lookTo);

      
        playerAnimation.Share.animator.SetBool("ringEntry", true);
      
        yield return new WaitForSeconds(3.0f);

        playerAnimation.Share.reEnter = true;

        LevelManager.instance.substitute = true;
        // Any exception in the swap is only logged. The coroutine still schedules the reset or the
        // tutorial combo, even if the swap stopped partway.
        try
        {
            LevelManager.instance.currentPlayer.transform.LookAt(LevelManager.instance.enemy.transform);

           
            // Swaps priPlayer and subPlayer through a temporary. The incoming fighter is activated
            // before the outgoing one, now in subPlayer, is deactivated.
            GameObject currentPlayer = LevelManager.instance.priPlayer;

            LevelManager.instance.subPlayer.SetActive(true);
            LevelManager.instance.totalSubstitions++;

            LevelManager.instance.priPlayer = LevelManager.instance.subPlayer;
            LevelManager.instance.subPlayer = currentPlayer;

            LevelManager.instance.subPlayer.SetActive(false);
            // Points the shared animator at the new primary's Animator, so later SetBool calls
            // drive the fighter now in the ring.
            playerAnimation.Share.animator = LevelManager.instance.priPlayer.GetComponent<Animator>();

            SubstitutePlayerManager.instance.substitutionHandler();

            LevelManager.instance.currentPlayer.transform.position = lookTo;


            playerMovement.canMove = false;
            // The "PlayerCollider" object is optional. "MovementFocus" and "wall" are not
            // null-checked, and a missing one jumps to the catch and skips the lines after it.
            if (GameObject.FindGameObjectWithTag("PlayerCollider"))
            {
                GameObject.FindGameObjectWithTag("PlayerCollider").GetComponent<ChairController>().setHandsForChair();

            }
            GameObject.FindGameObjectWithTag("MovementFocus").GetComponent<MovementCameraFocus>().setPlayerCamera();
            GameConstants.isSubsituted = true;
            GameObject.FindGameObjectWithTag("wall").gameObject.layer = LayerMask.NameToLayer("Default");
            playerAnimation.Share.animator.SetBool("ringEntry", true);
        }
        catch (System.Exception e)
        {
            Debug.Log("-------Exception:" + e);
        }

        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            StartCoroutine(resetSubstitutions());
        }
        else
        {
            // Invoked by name. The state is still substitute at that point, so AttackCombo runs
            // without the idle check.
            Invoke("AttackCombo", 3.5f);
        }
    }

    /// <summary>
    /// Clears LevelManager's substitute flag after 2 seconds and shows the joystick 1.5 seconds
    /// later. It then starts a combo or returns to idle, and after 2 more seconds restores the
    /// buttons and pickups.
    /// </summary>
    public IEnumerator resetSubstitutions()
    {
        yield return new WaitForSeconds(2.0f);
        LevelManager.instance.substitute = false;
        yield return new WaitForSeconds(1.5f);

        HUDMenu.Share.ShowJoystick();

        // With enemyLife 12 a combo starts at once; with 11 the player simply returns to idle. For
        // whole-number values this is the same boundary Update uses for the combo button.
        if (GameConstants.enemyLife > 11)
        {
            AttackCombo();
        }
        else
        {
            playerCombat.currentState = playerCombat.myPlayerState.idle;
        }
        yield return new WaitForSeconds(2.0f);

        ActionButtons.SetActive(true);

        LevelManager.instance.Activate_PickupItems();
    }
     /// <summary>
     /// Seconds the player must stay more than 5 units from the substitute before its button
     /// reappears.
     /// </summary>
     float subTiming = 10;
    // Update is called once per frame
    void Update()
    {
        // Example: a successful isAttackAllowed sets 2 seconds. At 60 fps about 120 frames later
        // the value reaches zero and attacks are accepted again.
        if (!AttackAvailable)
        {
            spanAttackTime -= Time.deltaTime;
            if (spanAttackTime <= 0)
            {
                AttackAvailable = true;
            }
        }


        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            // Needs an object tagged "SubstitutePlayer" outside the tutorial. The timer is not
            // reset when the player comes back within 5 units, so time spent away adds up across
            // visits.
            if ((Vector3.Distance(LevelManager.instance.currentPlayer.transform.position, GameObject.FindGameObjectWithTag("SubstitutePlayer").transform.position) > 5f))
            {
                if (!substituteButton.activeInHierarchy)
                {
                    subTiming = subTiming - Time.deltaTime;
                    if (subTiming < 0)
                    {
                        substituteButton.SetActive(true);
                        subTiming = 10;
                    }
                }
            }
        }

        // Re-fetches the fighter references every frame while a "MainPlayer" object exists. It
        // stops once 3 seconds of such frames have added up, which follows fighter changes during
        // that window.
        if (GameObject.FindGameObjectWithTag("MainPlayer") && !check)
        {
            players = GameObject.FindGameObjectsWithTag("MyPlayer");
            enemy = GameObject.FindGameObjectWithTag("OponentTeam");

            playerCombatScript = LevelManager.instance.currentPlayer.GetComponent<playerCombat>();
            playeranimation = LevelManager.instance.currentPlayer.GetComponent<playerAnimation>();
            pm = LevelManager.instance.currentPlayer.GetComponent<playerMovement>();
            enemy.GetComponent<AiScript>().player = LevelManager.instance.currentPlayer;
            checkTime += Time.deltaTime;
            if(checkTime > 3.0f)
            {
                check = true;
                checkTime = 0;
            }
            
        }

        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            // Example: enemy life 50, enemy not breathing, combo bar at 0.96 and no substitution.
            // The combo button and bar show, and comboNumber is rolled again each frame, so a
            // click uses whatever value was last drawn.
            if (GameConstants.enemyLife > 10 && AiScript.enemyCurrentState != AiScript.enemyState.breathing && HUDMenu.Share.playerComboBar.value > 0.95f && !GameConstants.isSubsituted && !isSubstitutionTriggered)
            {
                playerCombat.playerCurrentState = playerCombat.playerState.offensive;
                comboButton.SetActive(true);
                HUDMenu.Share.playerComboBar.gameObject.SetActive(true);
                comboNumber = Random.Range(minComboNumber, maxComboNumber);
            }
            else if (GameConstants.enemyLife < 11 || (playerAnimation.Share && !playerAnimation.Share.reEnter && GameConstants.isSubsituted))
            {
                comboButton.SetActive(false);
                HUDMenu.Share.playerComboBar.gameObject.SetActive(false);
            }
            else
            {
                comboButton.SetActive(false);
            }
        }

        // Forces the guard down once the defended punch count goes past the allowed number, as if
        // the player had let go of block.
        if (playerAnimation.isCovered && playerAnimation.totalPunchDefended > GameConstants.totalPunchesDefendable)
        {
            blockReleased();
        }

        if (leftShield && rightShield)
        {
        }

        if (enemy && player)
        {
            playerEnemyGap = Vector3.Distance(enemy.transform.position, player.transform.position);
        }

        // Runs every frame, so a cooldown set by any attack is counted down here.
        Allow_AttackOrNot();

        // Only Far is cleared here. A deferred combo still waits while the enemy is playing an
        // impact or running its own combo, and retries on each later frame.
        if (pm && pm.distanceFromEnemy < 1.8f)
        {
            Far = false;
        }

        if (!Far && calledCombo)
        {
            if ((AiAnimation.Share && AiAnimation.Share.isPlayingImpactAnimation()) || GameConstants.EnemyComboStatus)
            {
                return;
            }
            playComboAnimation();
            calledCombo = false;
        }

    }



    /// <summary>
    /// Example: with attackRatio 0.5, canAttack stays false for about 0.5 seconds after a move. In
    /// the frame where the counter crosses zero, the second check turns canAttack on again straight
    /// away.
    /// </summary>
    void Allow_AttackOrNot()
    {
        if (timeForNextAttack > 0)
        {
            timeForNextAttack -= Time.deltaTime;
            canAttack = false;
        }

        if (timeForNextAttack <= 0)
        {
            canAttack = true;
        }


    }

    #region AttackingMoves
    ///<summary>
    /// This method has paramater time which indicates the time to attack with chair
    /// </summary>
    /// <param name="sec"></param>
    public void AttackChair_Sec(float sec)
    {
        // Both modes do the same thing. The chair controller is told at once, and AttackChair runs
        // by name after the delay, with a delay of 0 replaced by 0.5 seconds.
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            GameConstants.weaponEnabled = true;
            ChairController._instance.AttackChairButtonCalled();
            if (sec == 0)
            { sec = 0.5f; }
            Invoke("AttackChair", sec);
        }
        else
        {
            GameConstants.weaponEnabled = true;
            ChairController._instance.AttackChairButtonCalled();
            if (sec == 0)
            { sec = 0.5f; }
            Invoke("AttackChair", sec);
        }
    }

    /// <summary>
    /// Sets the chair controller's completion flag, which AttackChair clears in the tutorial before
    /// it attacks.
    /// </summary>
    private void weaponAttackProcessComplete()
    {
        ChairController._instance.weaponAttackCompleted = true;
    }

    public void AttackChair()
    {

        // In the tutorial the weapon attack skips the canAct and punch-animation checks. Elsewhere
        // it needs both to pass.
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {

            SendMessage("WeaponAttackPerformed");
            GameConstants.attackingWithWeapon = true;
            ChairController._instance.weaponAttackCompleted = false;
            // The table entry is replaced by Attack_GetUp[3] when the weapon in use is the table.
            int attkIndex = GameConstants.Attack_Simple[7];
            if (GameConstants.isWeaponTable)
            {
                attkIndex = GameConstants.Attack_GetUp[3];
            }
            playerCombatScript.CallAttack(attkIndex);

            timeForNextAttack = attackRatio;
        }
        else if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                GameConstants.attackingWithWeapon = true;

                int attkIndex = GameConstants.Attack_Simple[7];
                if (GameConstants.isWeaponTable)
                {
                    attkIndex = GameConstants.Attack_GetUp[3];
                }
                playerCombatScript.CallAttack(attkIndex);

                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {

                    SendMessage("WeaponAttackPerformed");

                }
                else
                {

                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// canAttack is cleared even when the move is refused. Allow_AttackOrNot turns it back on next
    /// frame if no cooldown is running.
    /// </summary>
    public void AttackJab()
    {
        canAttack = false;

        if (playerCombatScript.canAct && !isPlayingPunchAnimation())
        {
            playerCombatScript.CallAttack(GameConstants.Attack_Simple[1]);

            timeForNextAttack = attackRatio;

            if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
            {
                if (jabButtonPressed > 1)
                {
                    SendMessage("JabPerformed");

                }
                else
                {
                    SendMessage("PressAgain");
                }
            }
        }
    }

    /// <summary>
    /// Shares kickButtonPressed with AttackSwipeRight, so either one can report the tutorial step.
    /// </summary>
    public void AttackCross()
    {
        canAttack = false;
        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[0]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (kickButtonPressed > 1)
                    {

                        SendMessage("KicksPerformed");

                    }
                    else
                    {

                        SendMessage("PressAgain");
                    }
                }
                else
                {

                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// Both uppercuts read the same cutPunchButtonPressed counter.
    /// </summary>
    public void AttackUpperCutLeft()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[2]);

                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (cutPunchButtonPressed > 1)
                    {
                        SendMessage("CutPunchesPerformed");

                    }
                    else
                    {
                        SendMessage("PressAgain");
                    }
                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    public void AttackUpperCutRight()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[3]);

                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (cutPunchButtonPressed > 1)
                    {
                        SendMessage("CutPunchesPerformed");

                    }
                    else
                    {
                        SendMessage("PressAgain");
                    }
                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// In the tutorial this reports success on every accepted press, with no press-count check.
    /// </summary>
    public void attackDoublePunch()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[6]);

                timeForNextAttack = attackRatio;
                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    SendMessage("DoublePunchPerformed");
                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// Despite the swipe move, it reports to the tutorial as "JabPerformed" through the jab
    /// counter.
    /// </summary>
    public void AttackSwipe()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[4]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (jabButtonPressed > 1)
                    {

                        SendMessage("JabPerformed");


                    }
                    else
                    {

                        SendMessage("PressAgain");
                    }
                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    public void AttackSwipeRight()
    {
        canAttack = false;

        if (playerCombatScript.canAct)
        {
            if (!isPlayingPunchAnimation())
            {
                playerCombatScript.CallAttack(GameConstants.Attack_Simple[5]);
                timeForNextAttack = attackRatio;

                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {
                    if (kickButtonPressed > 1)
                    {

                        SendMessage("KicksPerformed");
                    }
                    else
                    {

                        SendMessage("PressAgain");
                    }
                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// The clicked object's name must parse as an integer; otherwise int.Parse throws a
    /// FormatException before any attack starts.
    /// </summary>
    public void AttackComboOf(GameObject num)
    {
        comboNumber = int.Parse(num.name);
        AttackCombo();
    }

    /// <summary>
    /// Chosen in AttackCombo and read by playComboAnimation, which may run 0.3 seconds or several
    /// frames later.
    /// </summary>
    int attackType;

    public void AttackCombo()
    {

        // In the substitute state isAttackAllowed returns false without side effects, and the
        // second test lets the combo through. In any other state the normal gate applies.
        if (!isAttackAllowed() && playerCombat.currentState != playerCombat.myPlayerState.substitute)
        {
            return;
        }
        playerCombat.currentState = playerCombat.myPlayerState.attack;
        LevelManager.instance.Deactivate_PickupItems();

        if (GameConstants.weaponEnabled)
        {
            ChairController._instance.DropChair();
        }

        // Stops every coroutine on both animation components before the combo takes over.
        AiAnimation.Share.StopAllCoroutines();
        playeranimation.StopAllCoroutines();

        GameConstants.playerComboStamina=0;
        GameConstants.ComboButtonClicked = true;
        playingCombo = true;
        comboButton.SetActive(false);

            // Random.Range(0, 3) gives 0, 1 or 2. Example: comboNumber 5 selects Attack_GetUp,
            // while 2 selects Attack_Combo.
            if (comboNumber < 4)
            {
                comboNumber = Random.Range(0, 3);
                attackType = GameConstants.Attack_Combo[comboNumber];
            }
            else
            {
                comboNumber = Random.Range(0, 3);
                attackType = GameConstants.Attack_GetUp[comboNumber];
            }

        float comboPlaySpan = 0.3f;

        // Example: at 3 units the player sprints and Update plays the combo once inside 1.8 units.
        // At 2.0 units it plays after 0.3 seconds.
        if (pm.distanceFromEnemy > 2.1f)
        {
            pm.sprint = true;
            Far = true;
            calledCombo = true;
        }
        else
        {
            Invoke("playComboAnimation", comboPlaySpan);

        }

    }

    /// <summary>
    /// Clearing isSubsituted and "ringEntry" lets Update offer the combo button again. playingCombo
    /// and isComboButtonActive are reset only outside the tutorial.
    /// </summary>
    void playComboAnimation()
    {
        GameConstants.isSubsituted = false;
        playerAnimation.Share.animator.SetBool("ringEntry", false);

        if (GameConstants.mode != GameConstants.GameMode.TUTORIAL)
        {
            playerCombatScript.CallAttack(attackType);
            GameConstants.playerComboStamina = 0;
            isComboButtonActive = false;
            playingCombo = false;
        }

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
        {
            playerCombatScript.CallAttack(attackType);
            SendMessage("ComboPerformed");
        }
        GameConstants.substitueInProgress = false;
    }

    /// <summary>
    /// Clears the AI's subStarted flag if it is set.
    /// </summary>
    void ActiveSubstitute()
    {
        if (AiScript.instance.subStarted)
        {
            AiScript.instance.subStarted = false;
        }
    }

    #endregion

    #region RefactoredMethods
    /// <summary>
    /// In the tutorial the first press jabs and later presses swipe until the tutorial ends. After
    /// that, and in other modes, Random.Range(0, 2) yields 0 or 1, so each move has an even chance.
    /// A usable weapon takes priority in every case.
    /// </summary>
    public void Button_Jab_Cross()
    {
        if (!isAttackAllowed())
        {
            return;
        }

        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)//called by tutorial
        {
            jabButtonPressed++;
            
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(1.5f);
            }
            else if (!TutorialMenuManager.instance.tutorialEnded)
            {
                if (jabButtonPressed < 2)
                {
                    AttackJab();

                }
                else
                {
                    AttackSwipe();
                }
            }
            else
            {
                int rand = Random.Range(0, 2);
                if (rand < 1)
                {
                    AttackJab();

                }
                else
                {
                    AttackSwipe();
                }
            }
        }
        else
        {
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(1.5f);
            }
            else
            {
                int rand = Random.Range(0, 2);
                if (rand < 1)
                {
                    AttackJab();

                }
                else
                {
                    AttackSwipe();
                }
            }
            
        }
    }

    /// <summary>
    /// Same selection scheme as Button_Jab_Cross, with left and right uppercuts and the
    /// cutPunchButtonPressed counter.
    /// </summary>
    public void ButtonUpperCut_Left_Right()
    {
        if (!isAttackAllowed())
        {
            return;
        }
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)//called by tutorial
        {
            cutPunchButtonPressed++;
           
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(1.5f);
            }
            else if (!TutorialMenuManager.instance.tutorialEnded)
            {
                if (cutPunchButtonPressed < 2)
                {
                    AttackUpperCutLeft();

                }
                else
                {
                    AttackUpperCutRight();
                }
            }
            else
            {
                int rand = Random.Range(0, 2);
                if (rand < 1)
                {
                    AttackUpperCutLeft();
                }
                else
                {
                    AttackUpperCutRight();
                }
            }
        }
        else
        {

            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(1.5f);
            }
            else
            {
                int rand = Random.Range(0, 2);
                if (rand < 1)
                {
                    AttackUpperCutLeft();
                }
                else
                {
                    AttackUpperCutRight();
                }
            }
            
        }
    }

    /// <summary>
    /// Same scheme again, with cross and right swipe, counted through kickButtonPressed.
    /// </summary>
    public void ButtonHook_Left_Right()
    {
        if (!isAttackAllowed())
        {
            return;
        }
        if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)//called by tutorial
        {
            kickButtonPressed++;
            
            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(1.5f);
            }
            else if (!TutorialMenuManager.instance.tutorialEnded)
            {
                if (kickButtonPressed < 2)
                {
                    AttackCross();

                }
                else
                {
                    AttackSwipeRight();
                }
            }
            else
            {
                int rand = Random.Range(0, 2);
                if (rand < 1)
                {
                    AttackCross();
                }
                else
                {
                    AttackSwipeRight();
                }
            }
        }
        else
        {

            if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
            {
                AttackChair_Sec(1.5f);
            }
            else
            {
                int rand = Random.Range(0, 2);
                if (rand < 1)
                {
                    AttackCross();
                }
                else
                {
                    AttackSwipeRight();
                }
            }
            
        }

    }

    /// <summary>
    /// Has no tutorial branch. Either a chair attack or a double punch follows the gate in every
    /// mode.
    /// </summary>
    public void Button_DoublePunch()
    {
        if (!isAttackAllowed())
        {
            return;
        }
        
        if (GameConstants.canAttackWithWeapon && !GameConstants.enemyInSubstitute)
        {
            AttackChair_Sec(1.5f);
        }
        else 
        {
            attackDoublePunch();
        }
    }
    #endregion

    #region Previous Methods
    public void AttackCovered()
    {

    }

    /// <summary>
    /// Counts a combo hit only when the player can act and neither the player's attack nor the
    /// enemy's impact flag is set.
    /// </summary>
    public void ComboAttack()
    {
        if (playerCombatScript.canAct)
        {

            if (!isPlayingPunchAnimation() && !isPlayingImpactAnimation())
            {
                totalCombo++;
                if (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
                {

                }
                else
                {

                }
            }
        }
        else
        {

        }
    }

    //swipe
    public void rightEndClicked()
    {
        AttackCross();
    }

    public void leftEndClicked()
    {
        AttackJab();
    }

    public void rightEndSwipePressed()
    {
        initialPosition = Input.mousePosition;
    }

    /// <summary>
    /// Example: press at (100,100), release at (130,105): X is 30 and Y is 5, so it swipes right.
    /// With equal deltas, or both at 10 or less, it is a tap. A tap is delayed 0.2 seconds so that
    /// a double click reported by ClickManager can cancel it.
    /// </summary>
    public void rightEndSwipeReleased()
    {
        finalPosition = Input.mousePosition;

        swipeDistanceY = Mathf.Abs(finalPosition.y - initialPosition.y);
        swipeDistanceX = Mathf.Abs(finalPosition.x - initialPosition.x);

        if (swipeDistanceX > swipeDistanceY && swipeDistanceX > 10)
        {
            AttackSwipeRight();
        }
        else if (swipeDistanceY > swipeDistanceX && swipeDistanceY > 10)
        {
            AttackUpperCutRight();
        }

        else if (ClickManager.instance.DoubleClick())
        {
            attackDoublePunch();
            CancelInvoke("rightEndClicked");
        }
        else
        {
            Invoke("rightEndClicked", 0.2f);
        }
    }

    public void doublePunchAttacked()
    {
        attackDoublePunch();
    }

    public void leftEndSwipePressed()
    {
        initialPosition = Input.mousePosition;
    }

    /// <summary>
    /// Left-side counterpart of rightEndSwipeReleased: a horizontal swipe gives AttackSwipe, a
    /// vertical one the left uppercut, and a tap the jab.
    /// </summary>
    public void leftEndSwipeReleased()
    {

        finalPosition = Input.mousePosition;

        swipeDistanceY = Mathf.Abs(finalPosition.y - initialPosition.y);
        swipeDistanceX = Mathf.Abs(finalPosition.x - initialPosition.x);

        if (swipeDistanceX > swipeDistanceY && swipeDistanceX > 10)
        {
            AttackSwipe();
        }
        else if (swipeDistanceY > swipeDistanceX && swipeDistanceY > 10)
        {
            AttackUpperCutLeft();
        }
        else if (ClickManager.instance.DoubleClick())
        {
            attackDoublePunch();
            CancelInvoke("leftEndClicked");
        }
        else if (ClickManager.instance.DoubleClick())
        {
            attackDoublePunch();
            CancelInvoke("leftEndClicked");
        }
        else
        {
            Invoke("leftEndClicked", 0.2f);

        }
    }

    /// <summary>
    /// The press starts the "block_1" defense and the release plays "block_3". Update also triggers
    /// the release when too many punches are defended.
    /// </summary>
    public void blockPressed()
    {

        isBlocked = true;
        playerCombatScript.CallDefense("block_1");
    }

    public void blockReleased()
    {

        isBlocked = false;
        playerCombatScript.CallDefense("block_3");
        blockTime = 0;
    }

    /// <summary>
    /// GetComponentInChildren also searches the player object itself. It reads the "attack"
    /// parameter of the first Animator found and throws if there is none.
    /// </summary>
    public bool isPlayingPunchAnimation()
    {
        Animator animator = playeranimation.gameObject.GetComponentInChildren<Animator>();
        return animator.GetBool("attack");
    }

    /// <summary>
    /// Reads the "impact" parameter from the enemy object's own Animator, not a child's.
    /// </summary>
    public bool isPlayingImpactAnimation()
    {
        Animator animator = enemy.gameObject.GetComponent<Animator>();
        return animator.GetBool("impact");
    }
    #endregion
    /// <summary>
    /// Together these limit Update's reference refresh to 3 seconds in total of frames in which
    /// "MainPlayer" exists.
    /// </summary>
    bool check =false;
    float checkTime;
}
