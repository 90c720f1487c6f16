/*
 * Static state shared across scenes: menu flags, the chosen ship index, score, current level,
 * player damage, and seven ship records that TrainSelect fills with base stats and prices.
 */
using UnityEngine;
public static class Global{
	public static bool reverse = false;
	public static bool right = false;
	public static int TrainSelect = 0;
	public static int Score = 0;

	public struct Ship
	{
		public string name;
		public float spent;
		public float health;
		public float speed;
		public float rotationspeed;
		public float damage;
		public float range;
		public float boom;
		public float accuracy;
		public int canon;
		public float bullettime;
		public float maxHealth;
		public float maxSpeed;
		public float maxRotationSpeed;
		public float maxCanon;
		public float maxRange;
	}

	public static Ship[] ships = new Ship[7];
	public static int currentLVL = 0;
	public static float DAMAGEPlayer;
}
