/*
 * Holds public shooting fields and a static Instance that finds the scene's ShootScript on first
 * access and then caches it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootScript : MonoBehaviour {
	
	public float coolDown;
	public float attackTimer;
	public int bulletnum, capacity, bulletInNum;
	public bool onPressed;
	public float Range = 1000f;
	private static ShootScript _instance;
	
	public static ShootScript Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<ShootScript>();
			}
			return _instance;
		}
	}
	

}
