using UnityEngine;

public class GameHelper {
	public static void showObject(GameObject ob, Vector3 pos){
		ob.transform.position = pos;
		ob.SetActive(true);
	}

	// a hit enemy is knocked back to the right
	public static void pushEnemyBack(GameObject ob){
		ob.transform.position += new Vector3(0.5f, 0f, 0f);
	}

	public static void pushHeroBack(GameObject ob){
		ob.transform.position -= new Vector3(1f, 0f, 0f);
	}

	// out of sight past x = -20, where EnemyFly starts it again
	public static void hideEnemy(GameObject ob, bool isDisable){
		hide(ob, -21f, isDisable);
	}

	// out of sight past the right edge, from where it flies in
	public static void hideWeapon(GameObject ob, bool isDisable = false){
		hide(ob, Config.vBottomRight.x + 5f, isDisable);
	}

	static void hide(GameObject ob, float x, bool isDisable){
		ob.transform.position = new Vector3(x, ob.transform.position.y, ob.transform.position.z);
		ob.SetActive(!isDisable);
	}
}
