/*
 * Picks one random texture from each array at scene start and assigns it to the ring or arena
 * material; the chosen indices stay readable in rndmRing and rndmArena.
 */
using UnityEngine;

public class ChangeEnvironment : MonoBehaviour
{
	public Texture[] ringTextures;
	public Texture[] arenaTextures;

	public Material ringMaterial;
	public Material arenaMaterial;
	int minRndm;
	int maxRndm;

	public int rndmRing;
	public int rndmArena;

	// Use this for initialization
	void Start ()
	{
		minRndm = 0;
		maxRndm = ringTextures.Length;
		
		// The integer Random.Range leaves out its maximum, so with 4 textures the index is 0 to 3.
		rndmRing = Random.Range (minRndm, maxRndm);
		ringMaterial.mainTexture = ringTextures [rndmRing];
		
		maxRndm = arenaTextures.Length;


		rndmArena = Random.Range (minRndm, maxRndm);
		arenaMaterial.mainTexture = arenaTextures [rndmArena];
	}
	

}
