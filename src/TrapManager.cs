/*
 * Fires traps scaled by an intensity from 0 to 1 and paces them with timers. Every timeTrapLapse
 * seconds, Update takes a TrapPercentageContainer from BotUtility, or makes a new one flagged
 * ready when BotUtility has no instance. A ready container is handled once: all-zero values are
 * replaced through RandomNumbers, and OneRandom is applied when IsOneTrap holds. Each positive
 * entry fires its Start method and adds its screen delay, and SendScreen is called once that
 * summed delay runs out. Separately, while spawnActive is set, mummies spawn every spawnTime
 * seconds.
 */
using UnityEngine;
using Boomlagoon.JSON;

public class TrapManager : MonoBehaviour {

	/// <summary>
	/// Sets the static Instance and caches the AudioSource that StartRock and StartMummy play
	/// through.
	/// </summary>
	void Awake(){
		Instance = this;
		audioSrc = (AudioSource)GetComponent(typeof(AudioSource));
	}

	public float timeScreenShot = 3.5f;
	public float timeTrapLapse = 5f;
	public TrapPercentageContainer tpc;
	public float currentTimeScreen;
	public bool screenToSend = false;

	public float maxArrows = 5;
	public float arrowY = 0.3f;
	public float arrowWidth = 0.04f;
	public float bigRockThreshold = 0.75f;
	public Transform player;
	public float currentTime;

	public float spawnTime = 4f;
	public bool spawnActive = true;
	

	// Objects And Audios
	public GameObject arrow;
	public GameObject spike;
	public GameObject bigRock;
	public GameObject smallRock;
	public AudioClip rockAudio;
	public GameObject mummy;
	public AudioClip[] mummyAudios;
	public GameObject bolt;
	public float minBoltWaitTime;
	public float maxBoltWaitTime;

	private AudioSource audioSrc;

	public float screenThunder = 0.6f;
	public float screenRock = 1.5f;
	public float screenMummy = 1.5f;
	public float screenSpike = 1.4f;
	public float screenArrow = 0.7f;
	public static TrapManager Instance {get; private set;}

	public void StartArrow(float perc){
		// Intensity maps linearly to a count rounded to the nearest whole number: with maxArrows
		// 5, perc 0.5 gives 3 arrows.
		int n = Mathf.RoundToInt(Utility.map(perc, 0f, 1f, 1f, maxArrows));		
		// Starts the row half its width left of the player: with n 3, arrowWidth 0.04 and player x
		// 0, the arrows land at -0.06, -0.02 and 0.02.
		float initX = player.position.x - arrowWidth*n/2f;
		for (int i=0; i<n; i++){
			GameObject a = Object.Instantiate(arrow);
			a.transform.position = new Vector3(initX+i*arrowWidth, arrowY);
		}
	}

	public void StartSpikes(float perc){
		GameObject s = Object.Instantiate(spike);
		s.transform.position = player.position;
		s.GetComponent<SpikeSet>().ShowSpike(perc);
	}

	public void StartRock(float perc){
		audioSrc.PlayOneShot(rockAudio);
		if (perc >= bigRockThreshold){
			Object.Instantiate(bigRock);
		}else{
			Object.Instantiate(smallRock);
		}
	}

	public float spawnRemainingTime;
	public void StartMummy(float perc){
		audioSrc.PlayOneShot(mummyAudios[Random.Range(0,mummyAudios.Length)]);
		// Flooring the 1 to 3.5 range yields 1 to 3 mummies: perc 0.5 maps to 2.25, so 2 mummies
		// spawn.
		int n = Mathf.FloorToInt(Utility.map(perc, 0f, 1f, 1f, 3.5f));
		MonsterSpawner.Instance.Spawn(mummy, n);
	}

	public void StartBolt(float perc){	
		// Intensity is inverted, so perc 1 waits minBoltWaitTime and perc 0 waits maxBoltWaitTime.
		float waitTime = Utility.map(1-perc, 0f, 1f, minBoltWaitTime, maxBoltWaitTime);
		GameObject b = Object.Instantiate(bolt);
		b.GetComponent<BoltManager>().setWaiting(waitTime);
	}

	/// <summary>
	/// Debug buttons fire each trap with a random intensity.
	/// </summary>
	public void OnGUI(){
		if (GUI.Button(new Rect(0,0,100,50), "arrow")){
			StartArrow(Random.Range(0f,1f));
		}
		if (GUI.Button(new Rect(0,50,100,50), "spike")){
			StartSpikes(Random.Range(0f,1f));
		}
		if (GUI.Button(new Rect(100,0,100,50), "rock")){
			StartRock(Random.Range(0f,1f));
		}
		if (GUI.Button(new Rect(100,50,100,50), "mummy")){
			StartMummy(Random.Range(0f,1f));
		}
		if (GUI.Button(new Rect(200,0,100,50), "bolt")){
			StartBolt(Random.Range(0f,1f));
		}
	}

	// Use this for initialization
	void Start () {
		tpc = new TrapPercentageContainer();
		currentTime = timeTrapLapse;
		spawnRemainingTime = spawnTime;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (spawnActive){
			spawnRemainingTime -= Time.deltaTime;
			if (spawnRemainingTime <= 0){
				spawnRemainingTime = spawnTime;
				StartMummy(Random.Range(0f,1f));
			}
		}


		currentTime -= Time.deltaTime;

		if (currentTime < 0) {
			currentTime = timeTrapLapse;
			if (BotUtility.Instance != null){
				tpc = BotUtility.Instance.GetTrapPercentage();
			} else {
				tpc = new TrapPercentageContainer();
				tpc.ready = true;
			}
		}

		if (tpc.ready){
			// Cleared first so the same container is handled only once.
			tpc.ready = false;

			if (tpc.isAllZero()){
				tpc.RandomNumbers();
			}

			if (tpc.IsOneTrap()){
				tpc.OneRandom();
			}

			float screenTotal = 0f;

			if (tpc.arrow > 0.0f){
				StartArrow(tpc.arrow);
				screenTotal += screenArrow;
			}
			if (tpc.spike > 0.0f){
				StartSpikes(tpc.spike);
				screenTotal += screenSpike;
			}
			if (tpc.rock > 0.0f){
				StartRock(tpc.rock);
				screenTotal += screenRock;
			}
			if (tpc.evil > 0.0f){
				StartMummy(tpc.evil);
				screenTotal += screenMummy;
			}
			if (tpc.thunder > 0.0f){
				StartBolt(tpc.thunder);
				screenTotal += screenThunder;
			}

			screenToSend = true;
			// With the default values, a positive arrow and a positive rock give 0.7 + 1.5 = 2.2
			// seconds before the screen is sent.
			currentTimeScreen = screenTotal; 

		}

		if (screenToSend){
			currentTimeScreen -= Time.deltaTime;
			if (currentTimeScreen < 0){
				screenToSend = false;
				if (BotUtility.Instance != null){
					BotUtility.Instance.SendScreen();
				}
			}
		}

	}
}
