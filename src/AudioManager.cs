using UnityEngine;

public class AudioManager : MonoBehaviour {

	public double bpm;
	public int numBeatsPerSegment;
	public AudioClip[] clips = new AudioClip[2];
	private AudioSource[] sources = new AudioSource[2];
	private double nextSegment;
	private int next;

	// Two silent sources, "<name>-0" and "-1", play the segments in turn.
	void Start () {
		for (int i = 0; i < 2; i ++){
			GameObject child = new GameObject(gameObject.name + "-" + i);
			child.transform.parent = transform;
			sources[i] = child.AddComponent<AudioSource>();
			sources[i].volume = 0f;
		}
		nextSegment = AudioSettings.dspTime + 1.0;
	}

	// A second ahead, the next source gets its clip and is scheduled for the next segment.
	void Update () {
		if(AudioSettings.dspTime + 1.0 >= nextSegment)
		{
			sources[next].clip = clips[next];
			sources[next].PlayScheduled(nextSegment);
			nextSegment += 60.0 / bpm * numBeatsPerSegment;
			next = 1 - next;
		}
	}
}
