using UnityEngine;

public class BoltManager : MonoBehaviour {

	public float waitTime;

	public void setWaiting(float time){
		waitTime = time;
	}

	void Update(){
		waitTime -= Time.deltaTime;
		if (waitTime < 0){
			transform.Find("Strike").gameObject.SetActive(true);
		}
	}
}
