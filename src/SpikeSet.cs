using UnityEngine;

public class SpikeSet : MonoBehaviour {

	public void ShowSpike(float perc){
		// The spikes come up to perc of their full height.
		transform.localScale = new Vector3(1, perc, 1);
	}
}
