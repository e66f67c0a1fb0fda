/*
 * Defines theme data, where each material lists themes that pair an optional color with a texture.
 * At Start, ThemeChanger sets the first material's color to black. Because this changes the
 * material asset itself, every renderer that shares that material is affected.
 */
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class MyTheme{
	public Color? color;
	public Texture texture;
}

[System.Serializable]
public class MyMaterial
{
	public Material material;
	public MyTheme[] themes;
}

public class ThemeChanger : MonoBehaviour
{
	public MyMaterial[] materials;
	void Start () {
		materials [0].material.color = Color.black;
	}
}
