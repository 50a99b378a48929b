/*
 * Lets the player pick up a nearby object tagged PickUp, hold it at a grip point, and then throw
 * it or drop it; it also carries and places a ladder. Trigger and collision callbacks store the
 * touched object in tempCollided_GO and set the shared GameConstants flags that allow an attack.
 * AttackChairButtonCalled takes that object, makes its Rigidbody kinematic and, half a second
 * later, parents it to chairGrip. ThrowChair_sec or DropChair then unparent it and hand it back to
 * physics, and a chain of delayed Invoke calls restores the controller, the camera focus and the
 * idle state. isChairIdle decides whether this object's own collider is on and whether a released
 * object is clamped to the arena bounds.
 */
using UnityEngine;
using System.Collections;

public class ChairController : MonoBehaviour
{
	/// <summary>
	/// Only the first instance to wake is stored here; later instances leave it unchanged.
	/// </summary>
	public static ChairController _instance;

	public GameObject chairGrip, pickupChair;
	GameObject ladder;

	/// <summary>
	/// ThrowChair applies this force; objects whose name contains "Table" also get
	/// forceForHeavyObjects, so the defaults give 8000 + 2500 = 10500.
	/// </summary>
	public float forceToThrow = 8000f;
	public float forceForHeavyObjects = 2500f;

	public BoxCollider colliderThis;
	Vector3 onGround = Vector3.zero;
	float force;
    public bool weaponAttackCompleted = false;
	float originalMass;
	/// <summary>
	/// TurnGravity sets this local height on a dropped object.
	/// </summary>
	float yPositioin = 0.4f;
	public bool isChairIdle = true;

	/// <summary>
	/// DecreaseCollider and IncreaseCollider divide or multiply the BoxCollider size by this on
	/// every axis, so with 3 a size of 1.5 becomes 0.5 and then 1.5 again.
	/// </summary>
	float divisionValue = 3;

	/// <summary>
	/// Holds the last PickUp object touched. AttackChairButtonCalled picks it up, so it must be
	/// non-null when the attack button is pressed.
	/// </summary>
	public GameObject tempCollided_GO;

	Rigidbody p_rbody;
	BoxCollider p_collider;
    public bool focusWeapon;
	bool tem_Focus;
	GameObject itemsContainer;

	/// <summary>
	/// Update clamps a released object to these ranges, with the minimum in x and the maximum in y
	/// of each vector.
	/// </summary>
	public Vector2 x_MinMax = new Vector2 (-5.6f, 5.8f);
	public Vector2 y_MinMax = new Vector2 (0.1f, 4f);
	public Vector2 z_MinMax = new Vector2 (-3.8f, 4.22f);

	public CharacterController c_Controller;

	void Awake(){
		if (_instance == null) {
			_instance = this;
		}
	}

	void Start ()
	{
		// Resets the shared weapon flags at scene start.
		GameConstants.isWeaponTable = false;
		GameConstants.attackingWithWeapon = false;
		GameConstants.weaponEnabled = false;
		GameConstants.canAttackWithWeapon = false;
		colliderThis = GetComponent<BoxCollider>();
		c_Controller = LevelManager.instance.player.gameObject.GetComponent<CharacterController>();
		// The mass is read from the object assigned in the Inspector; pickupChair is then cleared,
		// so nothing is held at start.
		originalMass = pickupChair.GetComponent<Rigidbody> ().mass;
		pickupChair = null;
	}

	void Update ()
	{
		// While idle, this object's collider is on so it can detect PickUp objects; while holding,
		// it is off, so no trigger or collision callbacks fire.
		if (isChairIdle) {
			colliderThis.enabled = true;
			if (pickupChair != null ) {
				pickupChair.transform.position = new Vector3 (Mathf.Clamp(pickupChair.transform.position.x, x_MinMax.x, x_MinMax.y), Mathf.Clamp(pickupChair.transform.position.y, y_MinMax.x, y_MinMax.y), Mathf.Clamp(pickupChair.transform.position.z, z_MinMax.x, z_MinMax.y));
			}
		} else {
			colliderThis.enabled = false;
		}


		// While an object is carried, not being thrown and not in the pickup animation, it is
		// snapped back to the grip's origin every frame.
		if (!focusWeapon && !playerAnimation.Share.animator.GetBool ("PickUp") && !isChairIdle) {
			pickupChair.transform.localPosition = Vector3.zero;
			pickupChair.transform.localEulerAngles = Vector3.zero;
        }
	}

	public void ReleaseChair(){
		pickupChair = null;
	}

	public void setHandsForChair(){
			if (GameObject.FindGameObjectWithTag ("ChairGrip")) {
				chairGrip = GameObject.FindGameObjectWithTag ("ChairGrip");
			}
	}

	void OnTriggerEnter (Collider other)
	{
		// Reaching a StairStart trigger while carrying the ladder starts DropLadder.
		if (other.tag == "StairStart" && GameConstants.pickedLadder) {
			StartCoroutine (DropLadder ());
		} 

		// Nothing happens while the PickUp animation is running. If the player or the AI is in its
		// death state, the touched object is treated as the ladder and put in the grip; otherwise
		// it becomes the attack candidate.
		if (other.tag == "PickUp" && !playerAnimation.Share.animator.GetBool("PickUp")) {
			if (playerCombat.currentState == playerCombat.myPlayerState.death || AiScript.currentState == AiScript.EnemyState.death) {
				GameConstants.pickedLadder = true;
				ladder = other.gameObject;
				AssignPositionForLadder ();
			} else {
				if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
					GameObject.FindGameObjectWithTag ("TutorialManager").GetComponent<TutorialMenuManager> ().StartAttackWeapon ();
				}
				// Any name containing "Ta" marks the object as a table.
				if (other.gameObject.name.Contains ("Ta")) {
					GameConstants.isWeaponTable = true;
				} else {
					GameConstants.isWeaponTable = false;
				}
				tempCollided_GO = other.gameObject;
				GameConstants.canAttackWithWeapon = true;
			}

		} 


	}

	void OnTriggerExit (Collider other)
	{
		if (other.tag == "PickUp" && !playerAnimation.Share.animator.GetBool("PickUp")) {
			if (GameConstants.mode == GameConstants.GameMode.TUTORIAL) {
				GameObject.FindGameObjectWithTag ("TutorialManager").GetComponent<TutorialMenuManager> ().StartForWeapon ();
			}
			// Leaving the object clears the candidate and both flags.
			tempCollided_GO = null;
			GameConstants.canAttackWithWeapon = false;
			GameConstants.isWeaponTable = false;
		} 
	}

	/// <summary>
	/// Collisions set the candidate the same way as triggers, but leave isWeaponTable unchanged.
	/// </summary>
	void OnCollisionEnter (Collision other){
		if (other.gameObject.tag == "PickUp" && !playerAnimation.Share.animator.GetBool("PickUp")) {
			tempCollided_GO = other.gameObject;
			GameConstants.canAttackWithWeapon = true;
		}
	}

	void OnCollisionExit (Collision other){
		if (other.gameObject.tag == "PickUp" && !playerAnimation.Share.animator.GetBool("PickUp")) {
			tempCollided_GO = null;
			GameConstants.canAttackWithWeapon = false;
		}
	}

	void AssignPositionForLadder ()
	{
		ladder.transform.parent = chairGrip.transform;
		ladder.transform.localPosition = Vector3.zero;
		ladder.transform.localEulerAngles = Vector3.zero;
	}

	IEnumerator DropLadder ()
	{
		LevelManager.instance.ladder.SetActive (true);
		// The target uses the player's x and z at the ladder's own height, so the ladder turns
		// only about its vertical axis.
		Vector3 playerPosition = new Vector3 (LevelManager.instance.player.transform.position.x, LevelManager.instance.ladder.transform.position.y,LevelManager.instance.player.transform.position.z);
		LevelManager.instance.ladder.transform.LookAt(playerPosition);
		// Hides the carried ladder because the scene ladder now stands in its place.
		ladder.gameObject.SetActive (false);
		playerCombat.currentState = playerCombat.myPlayerState.afterDeath;
		playerMovement._instance.lookatLadder = true;
		// The two waits put two seconds between facing the ladder and starting the climb.
		yield return new WaitForSeconds (1f);
		yield return new WaitForSeconds (1f);
		playerMovement._instance.moveUp = true;
		playerAnimation.Share.playAnimation ("Climb");
		yield break;
	}

	public void AttackChairButtonCalled ()
	{
		// AssignPosition runs 0.5 s later, after pickupChair is set below, and StopPickUp_Anim
		// clears the PickUp flag after 1 s. The kinematic Rigidbody lets the object follow the
		// grip without being moved by physics.
		Invoke("AssignPosition", 0.5f);
		AiWeaponController._instance.ReleaseChair ();
		CameraScript.instance.AssignGameobject(tempCollided_GO.gameObject.transform.GetChild(0).transform);
		GameConstants.weaponEnabled = true;
		pickupChair = tempCollided_GO.gameObject;
		p_rbody = pickupChair.GetComponent<Rigidbody> ();
		p_collider = pickupChair.GetComponent<BoxCollider> ();
		p_rbody.isKinematic = true;
		Invoke ("StopPickUp_Anim", 1f);
		isChairIdle = false;
		playerAnimation.Share.animator.SetBool ("PickUp", true);
		playerAnimation.Share.animator.SetBool ("Weapon", true);
	}

	void AssignPosition ()
	{
		//Chair
		if (pickupChair && chairGrip) {
			pickupChair.transform.parent = chairGrip.transform;
			pickupChair.transform.localPosition = Vector3.zero;
			pickupChair.transform.localEulerAngles = Vector3.zero;
		}else{
			setHandsForChair();
			// Tries again only once both are there, so a missing grip or a released chair ends here.
			if (pickupChair && chairGrip) {
				AssignPosition ();
			}
		}

		if (GameConstants.isWeaponTable) {
		}

	}

	void DecreaseCollider ()
	{
		BoxCollider coll = pickupChair.GetComponent<BoxCollider> ();
		coll.size = new Vector3 (coll.size.x / divisionValue, coll.size.y / divisionValue, coll.size.z / divisionValue);
	}

	/// <summary>
	/// Calling IncreaseCollider after DecreaseCollider gives back the first size, apart from float
	/// rounding.
	/// </summary>
	void IncreaseCollider ()
	{
		BoxCollider coll = pickupChair.GetComponent<BoxCollider> ();
		coll.size = new Vector3 (coll.size.x * divisionValue, coll.size.y * divisionValue, coll.size.z * divisionValue);
	}

	void StopPickUp_Anim ()
	{
		playerAnimation.Share.animator.SetBool ("PickUp", false);
	}

	/// <summary>
	/// Turns off the CharacterController and clears the candidate at once, then throws 0.35 s
	/// later. TurnControllerOn turns the controller back on 1 s after the throw.
	/// </summary>
	public void ThrowChair_sec(){
		c_Controller.enabled = false;
		tempCollided_GO = null;
		GameConstants.canAttackWithWeapon = false;
		Invoke ("ThrowChair", 0.35f);
	}

	/// <summary>
	/// Unparents the held object, turns it toward the first object tagged OponentTeam and hands it
	/// back to physics. The force uses this component's forward axis. SetChair_OnGround ends the
	/// weapon state 2.3 s later.
	/// </summary>
	public void ThrowChair ()
	{
		focusWeapon = true;
		Debug.Log ("Throw Chair method is called");
		p_rbody = pickupChair.GetComponent<Rigidbody> ();
		p_collider = pickupChair.transform.GetComponent<BoxCollider> ();
		if (pickupChair.gameObject.name.Contains ("Table")) {
			force = forceToThrow + forceForHeavyObjects;
		} else {
			force = forceToThrow;
		}
		pickupChair.GetComponent<PickItemManager> ().StartClamping ();
		pickupChair.transform.parent = null;
		pickupChair.transform.LookAt (GameObject.FindGameObjectWithTag ("OponentTeam").gameObject.transform);
		p_rbody.useGravity = true;
		p_collider.isTrigger = false;
		p_rbody.isKinematic = false;
		p_rbody.AddForce (transform.forward * force);
		GameConstants.attackingWithWeapon = false;
		playerAnimation.Share.animator.SetBool ("PickUp", false);
		playerAnimation.Share.animator.SetBool ("Weapon", false);
		Invoke ("TurnControllerOn", 1.0f);
		Invoke ("SetChair_OnGround", 2.3f);
	}

	void TurnControllerOn(){
		c_Controller.enabled = true;
	}

	/// <summary>
	/// Hands the camera back to OWN_FOCUS, clears weaponEnabled and marks this object idle.
	/// TriggerOn sets idle again 1.5 s later.
	/// </summary>
	void SetChair_OnGround ()
	{
		focusWeapon = false;
		LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
		GameConstants.weaponEnabled = false;

		p_collider.isTrigger = false;
		isChairIdle = true;

		Invoke ("TriggerOn", 1.50f);
	}

	void TriggerOn ()
	{
		isChairIdle = true;
	}

	void ChangeCameraFocus ()
	{
		LevelManager.cameraState = LevelManager.GameCameraState.OWN_FOCUS;
	}

	/// <summary>
	/// Releases the held object where it is, without force. It uses the p_rbody and p_collider set
	/// in AttackChairButtonCalled.
	/// </summary>
	public void DropChair ()
	{
		pickupChair.transform.parent = null;
		isChairIdle = true;
		ChangeCameraFocus ();
		p_rbody.useGravity = true;
		p_collider.isTrigger = false;
		p_rbody.isKinematic = false;
		Invoke ("TurnGravity", 1.50f);
		GameConstants.weaponEnabled = false;
		GameConstants.attackingWithWeapon = false;
		playerAnimation.Share.animator.SetBool ("PickUp", false);
		playerAnimation.Share.animator.SetBool ("Weapon", false);
	}


	/// <summary>
	/// The object has no parent now, so setting its local height sets its world height. TriggerOn
	/// runs 3 s later.
	/// </summary>
	void TurnGravity ()
	{
		pickupChair.transform.localPosition = new Vector3 (pickupChair.transform.localPosition.x, yPositioin, pickupChair.transform.localPosition.z );
		Invoke ("TriggerOn", 3f);
	}
}
