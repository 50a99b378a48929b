/*
 * Drives an Animator from held keys. Each frame, only the first matching key in the chain acts: it
 * clears the previous animation's bool, sets a new one and writes the "BlendValue" float. A, S, Z
 * and X all use "attack" with blends 0, 0.166, 0.333 and 0.5, while Space uses "impact" and D uses
 * "dodge", both at 0.66. After the key checks, a state past 80% of its normalized time has its
 * bool cleared.
 */
using UnityEngine;

public class PlayerActionsListener : MonoBehaviour 
{
	private Animator animator;
	private string currentAnimation = string.Empty;

	void Start () 
	{
		animator = GetComponent<Animator>();
	}

	void Update () 
	{
		if(Input.GetKey (KeyCode.A))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.00F );
		}
		else if(Input.GetKey (KeyCode.S))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.166F);
		}
		else if(Input.GetKey (KeyCode.Z))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.333F);
		}
		else if(Input.GetKey (KeyCode.X))
		{
			stopAnimation(currentAnimation);
			currentAnimation = "attack";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.5F );
		}
		else if(Input.GetKey (KeyCode.Space))
		{
			stopAnimation(currentAnimation);
			
			currentAnimation = "impact";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.66F );
		}
		else if(Input.GetKey (KeyCode.D))
		{
			stopAnimation(currentAnimation);
			
			currentAnimation = "dodge";
			playAnimation(currentAnimation);
			animator.SetFloat("BlendValue", 0.66F );
		}
		else if(Input.GetKey (KeyCode.M))
		{
			// "death" is set without being stored in currentAnimation, so neither stopAnimation
			// call in this method ever clears it.
			stopAnimation(currentAnimation);
			playAnimation("death");
		}
		
		
		AnimatorStateInfo currentStateInfo = animator.GetCurrentAnimatorStateInfo(0);
		// Only base layer 0 is checked. normalizedTime above 0.8 means more than 80% of one
		// play-through has elapsed; on a looping state it keeps rising past 1.
		if (currentStateInfo.IsName(currentAnimation) && currentStateInfo.normalizedTime > 0.8f)
		{
			stopAnimation(currentAnimation);
		}
		
	}

	private void playAnimation(string name)
	{
		
		
		animator.SetBool(name, true);
	}

	private void stopAnimation(string name)
	{
		animator.SetBool(name, false);
	}

}
