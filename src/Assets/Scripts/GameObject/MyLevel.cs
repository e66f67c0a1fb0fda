/*
 * ScriptableObject asset holding the settings for one level: its length, a diamond total
 * defaulting to 20, and a ball speed defaulting to 14.
 */
using UnityEngine;

[System.Serializable]
public class MyLevel : ScriptableObject {
	public int levelLength;
	public int totalDiamond = 20;
	public float ballSpeed = 14;
}
