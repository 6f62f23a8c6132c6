using UnityEngine;

public class MonsterSpawner : MonoBehaviour {

	public static MonsterSpawner Instance {get; private set;}

	void Awake(){
		Instance = this;
	}

	public void Spawn(GameObject monster, int n){
		for (int i=0; i<n; i++){
			Object.Instantiate(monster).transform.position = transform.position;
		}
	}
}
