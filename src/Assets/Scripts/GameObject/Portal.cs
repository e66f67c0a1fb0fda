/*
 * Keeps a static reference to the most recently awakened portal.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{
	public static Portal instance;
	public void Awake()
	{
		instance = this;
	}

}
