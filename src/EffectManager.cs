/*
 * Keeps one scene-wide EffectManager in instance and spawns copies of the bomp object, each of
 * which is destroyed one second later.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
	public static EffectManager instance = null;
	public GameObject bomp;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
	}

	public void showBomp(Vector3 pos){
		GameObject go = Instantiate(bomp, pos, Quaternion.identity) as GameObject;
		Destroy(go, 1f);
	}

	public void showManyBomp(Vector3 pos){
		for(int i=0; i<5; i++){
			// Gives five explosions, each shifted up to one unit in x and y around pos.
			showBomp(pos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f));
		}
	}
}
