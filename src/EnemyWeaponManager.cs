/*
 * Holds the enemy shot templates and one boss per stage. Start starts the boss of the saved stage,
 * and scheduleActivateNextBoss later saves the next stage and starts that boss.
 */
using UnityEngine;

public class EnemyWeaponManager : MonoBehaviour {
	public static EnemyWeaponManager instance = null;
	public GameObject enemyWeapon1;
	public GameObject enemyWeapon2;
	public GameObject enemyWeapon3;
	// one boss a stage
	public EnemyBoss[] bosses;

	void Awake(){
		if(instance == null){
			instance = this;
		}else if(instance != this){
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		// The saved stage must be from 0 to bosses.Length - 1, or the index is out of range.
		bosses[Config.getCurrentStage()].startEnemy();
	}

	public void fireWeapon1(Vector3 pos){
		Instantiate(enemyWeapon1, pos, Quaternion.identity);
	}

	public void fireWeapon2(Vector3 pos){
		Instantiate(enemyWeapon2, pos, Quaternion.identity);
	}

	public void fireWeapon3(Vector3 pos){
		Instantiate(enemyWeapon3, pos, Quaternion.identity);
	}

	public void scheduleActivateNextBoss(float delay){
		// Invoke finds the method by its name, so renaming activateNextBoss silently stops this
		// call.
		Invoke("activateNextBoss", delay);
	}

	void activateNextBoss(){
		int stage = Config.getCurrentStage() + 1;
		// After the last boss (stage 11 of 12), nothing happens and the saved stage stays where it
		// is.
		if(stage < bosses.Length){
			Config.setCurrentStage(stage);
			bosses[stage].startEnemy();
		}
	}
}
