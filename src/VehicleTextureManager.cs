/*
 * Applies a colour index to each of five vehicles whose secilenaraba flag is set, with each
 * vehicle drawing from its own texture array at the same index. Start restores the index stored
 * under "ChosenColor", the same key VehicleGraphicsManager uses. The public colour methods apply,
 * store and log a fixed index.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class VehicleTextureManager : MonoBehaviour
{
	public GameObject vehicle01;
	public GameObject vehicle02;
	public GameObject vehicle03;
	public GameObject vehicle04;
	public GameObject vehicle05;
	
	public Texture2D[] textures;
	public Texture2D[] textures2;
	public Texture2D[] textures3;
	public Texture2D[] textures4;
	public Texture2D[] textures5;
	
	
	public int ChosenColor;
	
  	public Texture btnTextureGreen;
	public Texture btnTextureBlue;
	public Texture btnTextureRed;
	public Texture btnTextureYellow;
	public Texture btnTextureHotPink;
	public Texture btnTexturePurple;
	public Texture btnTextureGray;
	public Texture btnTextureTeal;
	public Texture btnTextureWhite;
	
	/// <summary>
	/// Any number of these flags may be true, and each true flag recolours its vehicle in
	/// ChangeTexture.
	/// </summary>
	public bool secilenaraba01;
	public bool secilenaraba02;
	public bool secilenaraba03;
	public bool secilenaraba04;
	public bool secilenaraba05;
	
	
	public virtual void  Start ()
	{
		ChosenColor = PlayerPrefs.GetInt("ChosenColor");
		if (ChosenColor == 0) ChangeTexture(0);
		if (ChosenColor == 1) ChangeTexture(1);
		if (ChosenColor == 2) ChangeTexture(2);
		if (ChosenColor == 3) ChangeTexture(3);
		if (ChosenColor == 4) ChangeTexture(4);
		if (ChosenColor == 5) ChangeTexture(5);
		if (ChosenColor == 6) ChangeTexture(6);
		if (ChosenColor == 7) ChangeTexture(7);
		if (ChosenColor == 8) ChangeTexture(8);
	}
	
	
	/// <summary>
	/// Applies index 0. Kirmizi, Yesil and Sari below use 1, 2 and 3 the same way.
	/// </summary>
	public virtual void  Mavi ()
	{
		
		ChangeTexture(0);
		PlayerPrefs.SetInt("ChosenColor", 0);
		Debug.Log("ChosenColor = Blue");
		
	}
	
	
	public virtual void  Kirmizi ()
	{
		ChangeTexture(1);
		PlayerPrefs.SetInt("ChosenColor", 1);
		Debug.Log("ChosenColor = Red");
		
	}
	
	
	public virtual void  Yesil ()
	{
		ChangeTexture(2);
		PlayerPrefs.SetInt("ChosenColor", 2);
		Debug.Log("ChosenColor = Green");
		
	}
	
	
	public virtual void  Sari ()
	{
		ChangeTexture(3);
		PlayerPrefs.SetInt("ChosenColor", 3);
		Debug.Log("ChosenColor = Yellow");
		
	}
	
	/// <summary>
	/// Loads the "Level Select" scene; the colour was already saved when it was picked.
	/// </summary>
	public virtual void ArabaSecti()
	{
		Application.LoadLevel("Level Select");
		
		
	}
	
	
	public virtual void ChangeTexture(int colors)
	{
		// Only textures is bounds-checked, so textures2 to textures5 need at least as many entries
		// as textures for any flagged vehicle.
		if (colors >= textures.Length)
			return;
		
		if (secilenaraba01)
		vehicle01.renderer.sharedMaterial.mainTexture = textures[colors];
		
		if (secilenaraba02)
		vehicle02.renderer.sharedMaterial.mainTexture = textures2[colors];
		
		if (secilenaraba03)
		vehicle03.renderer.sharedMaterial.mainTexture = textures3[colors];
		
		if (secilenaraba04)
		vehicle04.renderer.sharedMaterial.mainTexture = textures4[colors];
		
		if (secilenaraba05)
		vehicle05.renderer.sharedMaterial.mainTexture = textures5[colors];
		
	}
	
}
