/*
 * Holds game-wide settings in static fields and reads or writes saved progress through PlayerPrefs
 * keys. No instance is needed, since every member is static.
 */
using UnityEngine;

public class Config {
	/// <summary>
	/// EnemyWeapon moves only while this is true; GameManager.Start sets it and
	/// PowerManager.decreaseLife clears it when the hero's life reaches zero.
	/// </summary>
	public static bool isPlaying = false;
	public static int numOfPlay = 0;

	// screen corners in world units
	public static Vector3 vBottomLeft = new Vector3(-8.9f, -5f, 0f);
	public static Vector3 vBottomRight = new Vector3(8.9f, -5f, 0f);
	/// <summary>
	/// These are the three lanes. Scenes puts the hero on the middle one, and boss i on lane i % 3.
	/// </summary>
	public static float[] heroLinesY = new float[] {-2.5f, 0f, 2.5f};
	public static float heroStartX;

	// speeds are per frame
	public static float enemyMinSpeed = 0.05f;
	public static float enemyMaxSpeed = 0.1f;
	public static float enemySpeedExtra = 0.02f;
	/// <summary>
	/// This multiplies every per-frame move, so 0.5 halves all enemy shot speeds.
	/// </summary>
	public static float platformRate = 1f;

	public static bool isPlayingGame(){
		return isPlaying;
	}

	public static int getCurrentStage(){
		// Stages are counted from zero; Program.status shows this plus one.
		return PlayerPrefs.GetInt("current_stage", 0);
	}

	public static void setCurrentStage(int stage){
		PlayerPrefs.SetInt("current_stage", stage);
	}

	public static void resetTimeScale(){
		Time.timeScale = 1f;
	}

	public static int getSuperSaiyanLevelByIndex(int index){
		// A character with no saved level counts as level 1.
		return PlayerPrefs.GetInt("super_saiyan_level_" + index, 1);
	}

	public static int getCharacterIndex(){
		return PlayerPrefs.GetInt("character_index", 0);
	}

	public static void setCharacterIndex(int index){
		PlayerPrefs.SetInt("character_index", index);
	}

	public static bool isAndroid(){
		return Application.platform == RuntimePlatform.Android;
	}

	public static bool isIOS(){
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}
}
