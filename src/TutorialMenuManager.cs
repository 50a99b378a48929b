using System.Collections;
using UnityEngine;

/// <summary>
/// Walks the player through the moves in order. ActionSwipeListener, on the same object, reports
/// each move by SendMessage: a move completes only its own step, and the hint then moves on to the
/// next one. After the last step the tutorial has ended.
/// </summary>
public class TutorialMenuManager : MonoBehaviour
{
    public static TutorialMenuManager instance;

    public bool tutorialEnded = false;
    public UILabel hintLabel;
    public int step = 0;
    /// <summary>The steps in order, each named by the message that completes it.</summary>
    public string[] steps = { "JabPerformed", "KicksPerformed", "CutPunchesPerformed", "DoublePunchPerformed", "WeaponAttackPerformed", "SwitchPerformed", "ComboPerformed" };
    public string[] hints = { "Tap Jab twice", "Tap Hook twice", "Tap Uppercut twice", "Tap Double Punch", "Walk to a chair", "Tap Substitute", "Your new fighter comes in with a combo" };
    public string pressAgainHint = "Press again";
    public string weaponHint = "Tap a punch button to swing the chair";
    public string endHint = "Tutorial complete";

    void Awake()
    {
        instance = this;
    }

    /// <summary>Waits until ActionSwipeListener has hidden the buttons, then shows them with the first hint.</summary>
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        ActionSwipeListener.instance.ActionButtons.SetActive(true);
        ShowStep();
    }

    void ShowStep()
    {
        hintLabel.text = tutorialEnded ? endHint : hints[step];
        if (!tutorialEnded && steps[step] == "SwitchPerformed")
        {
            ActionSwipeListener.instance.substituteButton.SetActive(true);
        }
    }

    void Completed(string move)
    {
        if (tutorialEnded || steps[step] != move)
        {
            return;
        }
        step++;
        tutorialEnded = step == steps.Length;
        ShowStep();
    }

    void JabPerformed() { Completed("JabPerformed"); }
    void KicksPerformed() { Completed("KicksPerformed"); }
    void CutPunchesPerformed() { Completed("CutPunchesPerformed"); }
    void DoublePunchPerformed() { Completed("DoublePunchPerformed"); }
    void WeaponAttackPerformed() { Completed("WeaponAttackPerformed"); }
    void SwitchPerformed() { Completed("SwitchPerformed"); }
    void ComboPerformed() { Completed("ComboPerformed"); }

    void PressAgain()
    {
        if (!tutorialEnded)
        {
            hintLabel.text = pressAgainHint;
        }
    }

    /// <summary>The fighter reached a weapon: at the weapon step the hint says how to swing it.</summary>
    public void StartAttackWeapon()
    {
        if (!tutorialEnded && steps[step] == "WeaponAttackPerformed")
        {
            hintLabel.text = weaponHint;
        }
    }

    /// <summary>The fighter left the weapon: the step's own hint again.</summary>
    public void StartForWeapon()
    {
        if (!tutorialEnded)
        {
            ShowStep();
        }
    }
}
