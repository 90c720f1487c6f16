/*
 * Draws a minimap that follows the player and a list of tracked world objects. Each frame it maps
 * a world x/z to a pivot through Kx, Ky, Dx and Dy, then zeroes anchoredPosition so that mapped
 * point sits on the anchor. This shifts the background under the player and places each object's
 * mark inside it. AddNew creates a mark for an object and Remove deletes one. Start tracks the
 * scene's "finish" object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Map : MonoBehaviour {
	private static Map _instance;
	[Header("Prefab")]
	public GameObject objOnMap;
	[Header("Objects")]
	public List<ObjectOnTheMap> objectsOnTheMap;
	public float Kx, Ky, Dx, Dy;
	public Transform Player;
	public RectTransform PlayersMark, BackGround;
	public Sprite[] allBackGrounds;
	public Sprite finishSprite;
	private ObjectOnTheMap objectOnTheMap;
	private int i;
	public float RadarSqrRadius, CircleRadarRadius;
	[System.Serializable]
	public class ObjectOnTheMap{
		public GameObject MapGO;
		public RectTransform MapTr;
		public GameObject WorldGO;
		public Transform WorldTr;
	}
	public static Map Instance{
		get{
			if (_instance == null) {
				_instance = FindObjectOfType<Map>();
			}
			return _instance;
		}
	}
	public void AddNew(GameObject _worldGO, Sprite _sprite){
		ObjectOnTheMap objectOnTheMapAdd = new ObjectOnTheMap();
		objectOnTheMapAdd.WorldGO = _worldGO;
		objectOnTheMapAdd.WorldTr = _worldGO.transform;
		objectOnTheMapAdd.MapGO = Instantiate(objOnMap) as GameObject;
		objectOnTheMapAdd.MapTr = objectOnTheMapAdd.MapGO.GetComponent<RectTransform>();
		// Parenting to the background makes marks shift with it, so they stay at their world spot
		// relative to the player.
		objectOnTheMapAdd.MapTr.SetParent(BackGround.transform);
		objectOnTheMapAdd.MapGO.GetComponent<Image>().sprite = _sprite;
		objectsOnTheMap.Add(objectOnTheMapAdd);
	}
	public void Remove(GameObject _worldGO){
		// Removes only the first match and destroys its mark; an absent object is ignored.
		i = 0;
		while(i < objectsOnTheMap.Count){
			if (objectsOnTheMap[i].WorldGO == _worldGO) {
				Destroy(objectsOnTheMap[i].MapGO);
				objectsOnTheMap.RemoveAt(i);
				i = objectsOnTheMap.Count + 10; // stop cycle
			}
			i = i + 1;
		}
	}
	// Use this for initialization
	void Start () {
		Player = AwakeInst.Instance.Cars [Global.TrainSelect].transform;
		// The scene needs an object named "finish", since AddNew reads the transform of whatever
		// Find returns.
		AddNew(GameObject.Find("finish"), finishSprite);
	}

	// Update is called once per frame
	void Update ()
	{
		// Example: with Kx 0.001 and Dx 0.5, a player at x 200 gets pivot x 0.7, so the point 70%
		// across the background lies on the anchor.
		BackGround.pivot = new Vector2(Player.position.x * Kx + Dx, Player.position.z * Ky + Dy);
		BackGround.anchoredPosition = new Vector2(0f, 0f);
		// The yaw is negated so the mark turns on screen the same way the player turns in the
		// world.
		PlayersMark.eulerAngles = new Vector3(0f, 0f, -Player.eulerAngles.y);
		for (i = 0; i < objectsOnTheMap.Count; i++) 
		{
			objectOnTheMap = objectsOnTheMap [i];
			objectOnTheMap.MapTr.pivot = new Vector2 (objectOnTheMap.WorldTr.position.x * Kx + Dx, objectOnTheMap.WorldTr.position.z * Ky + Dy);
			objectOnTheMap.MapTr.anchoredPosition = Vector2.zero;
			objectOnTheMap.MapTr.localEulerAngles = new Vector3 (0f, 0f, -objectOnTheMap.WorldTr.eulerAngles.y);
		}
	}
}
