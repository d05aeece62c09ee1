/*
 * Overrides EnemyFly's respawn so ships get a smaller share of the extra speed. Their low end
 * gains a quarter of enemySpeedExtra and their high end half, instead of half and all.
 */
using UnityEngine;

public class EnemyFlyShip : EnemyFly {

	public override void randomPosition (){
		// Get speed
		var speed = Random.Range(Config.enemyMinSpeed + Config.enemySpeedExtra/4f, Config.enemyMaxSpeed + Config.enemySpeedExtra/2f);
		moveSpeed = new Vector3(speed * Config.platformRate, 0 , 0);

		// Get position
		int distanceX = (int)Random.Range(1f, 8f);
		startPositionX = distanceX * distance;

		// Get line
		line = (int)Random.Range(0f, 3f);
		this.transform.position = new Vector3(startPositionX, Config.heroLinesY[line], this.transform.position.z);
	}
}
