/*
 * Builds four music layers under a parent at start, then on each physics step turns the player's
 * stress into on/off flags per layer and sets the matching audio sources' volumes. Start must run
 * first, since it fetches the player and fills audioLayers. Volumes are set through objects looked
 * up by name, so "LayerN-0" and "LayerN-1" objects must exist in the scene.
 */
using UnityEngine;
using UnityEditor;

public class SoundEngine : MonoBehaviour {

	public Transform parent;
	public GameObject Layer;
	GameObject[] audioLayers;
	
	LightPulseScript lps;
	
	private PlayerController playerManager;
	private bool playLayer1 = false;
	private bool playLayer2 = false;
	private bool playLayer3 = false;
	private bool playLayer4 = true;
	private float timeLeft = 0.0f;
	private float x = 0.0f;
	
	// Use this for initialization
	void Start () {	
        playerManager = GameObject.Find("Player").GetComponent<PlayerController>();

		// Only indices 1 to 4 are filled; slots 0 and 5 stay null.
		audioLayers = new GameObject[6];
		for (int i = 1; i < 5; i ++){
			audioLayers[i] = Instantiate(Layer);
			audioLayers[i].transform.parent = parent;
			audioLayers[i].name = "Layer" + i;
			audioLayers[i].AddComponent<AudioManager>();
			audioLayers[i].GetComponent<AudioManager>().bpm = 97;
			audioLayers[i].GetComponent<AudioManager>().numBeatsPerSegment = 16;
			
			// Layer 4 uses 32 beats per segment, the others 16.
			if(i == 4)
				audioLayers[i].GetComponent<AudioManager>().numBeatsPerSegment = 32;
			
			
			// Both clip slots get the same clip for a layer.
			audioLayers[i].GetComponent<AudioManager>().clips[0] = Resources.Load<AudioClip>("music/layer" + i);
			audioLayers[i].GetComponent<AudioManager>().clips[1] = Resources.Load<AudioClip>("music/layer" + i);
		}
	}
	
	void FixedUpdate () {

		// When the player is dead, every layer's clips are cleared, but the volume logic below
		// still runs.
		if(playerManager.dead)
		{
			for(int i = 1; i < 5; i++){
				audioLayers[i].GetComponent<AudioManager>().clips[0] = null;
				audioLayers[i].GetComponent<AudioManager>().clips[1] = null;
			}

		}


		// playLayer1 starts false and is only ever set true, so layer 1 stays on once stress has
		// reached 1 or below.
		if(playerManager.stress <= 1f)
		{
			playLayer1 = true;
		}

		// Example: stress 5 turns layers 2 and 3 on and layer 4 off.
		if(playerManager.stress <= 2f)
		{
			playLayer2 = false;
		}

		else{
			playLayer2 = true;
		}
	
		if(playerManager.stress <= 4f)
		{
			playLayer3 = false;
		}

		else{
			playLayer3 = true;
		}

		if(playerManager.stress <= 6f)
		{
			playLayer4 = false;
		}

		else{
			playLayer4 = true;
		}




		CheckLayers();
	}
	
	void CheckLayers(){

		// In the main menu no volume changes, so the last values hold.
		if(GameObject.Find("UI").GetComponent<StartOptions>().inMainMenu == false)
		{
			if(playLayer1)
			{
				GameObject.Find("Layer1-0").GetComponent<AudioSource>().volume = 0.8f;
				GameObject.Find("Layer1-1").GetComponent<AudioSource>().volume = 0.8f;
			}

			else
			{
				GameObject.Find("Layer1-0").GetComponent<AudioSource>().volume = 0f;
				GameObject.Find("Layer1-1").GetComponent<AudioSource>().volume = 0f;
			}

			if(playLayer2)
			{
				// Layer 2 plays at half the volume of the other layers.
				GameObject.Find("Layer2-0").GetComponent<AudioSource>().volume = 0.4f;
				GameObject.Find("Layer2-1").GetComponent<AudioSource>().volume = 0.4f;
			}

			else
			{
				GameObject.Find("Layer2-0").GetComponent<AudioSource>().volume = 0f;
				GameObject.Find("Layer2-1").GetComponent<AudioSource>().volume = 0f;
			}

			if(playLayer3)
			{
				GameObject.Find("Layer3-0").GetComponent<AudioSource>().volume = 0.8f;
				GameObject.Find("Layer3-1").GetComponent<AudioSource>().volume = 0.8f;
			}

			else
			{
				GameObject.Find("Layer3-0").GetComponent<AudioSource>().volume = 0f;
				GameObject.Find("Layer3-1").GetComponent<AudioSource>().volume = 0f;
			}

			if(playLayer4)
			{
				GameObject.Find("Layer4-0").GetComponent<AudioSource>().volume = 0.8f;
				GameObject.Find("Layer4-1").GetComponent<AudioSource>().volume = 0.8f;
			}

			else
			{
				GameObject.Find("Layer4-0").GetComponent<AudioSource>().volume = 0f;
				GameObject.Find("Layer4-1").GetComponent<AudioSource>().volume = 0f;
			}
		}

	}
}
