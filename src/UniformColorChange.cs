using UnityEngine;

/// <summary>
/// Resets the shared speed value to zero each time this object starts.
/// </summary>
public class UniformColorChange : MonoBehaviour {

	public static float speedVal = 0;

	public UISlider speedSet;

	public GameObject playerShortColor;



	Vector3 mPos;
	// Use this for initialization
	void Start () {

		speedSet.value = 0f;
		speedVal = speedSet.value;
 
	}
	
	// Update is called once per frame
	void Update () {
	}
}
