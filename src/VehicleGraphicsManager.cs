/*
 * Lets the player recolour one vehicle and pick one of four decal objects through immediate-mode
 * GUI buttons, saving each choice in PlayerPrefs. Start reads the stored colour index and applies
 * it through ChangeTexture, then shows only the first decal. OnGUI draws nine colour buttons in a
 * row and four decal buttons lower down. Each click swaps the texture or the active decal and
 * writes the new value at once.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[Serializable]
public class VehicleGraphicsManager : MonoBehaviour
{
	/// <summary>
	/// Index into textures, also stored under the "ChosenColor" key.
	/// </summary>
	public int ChosenColor;
	
	/// <summary>
	/// Number 1 to 4 of the last decal chosen, saved under "savedDecal"; Start does not read it
	/// back.
	/// </summary>
	public int savedDecal;
	
	public Renderer vehicle01;
	public Texture2D[] textures;
	
	
  	public Texture btnTextureGreen;
	public Texture btnTextureBlue;
	public Texture btnTextureRed;
	public Texture btnTextureYellow;
	public Texture btnTextureHotPink;
	public Texture btnTexturePurple;
	public Texture btnTextureGray;
	public Texture btnTextureTeal;
	public Texture btnTextureWhite;
	
	public GameObject decal01;
	public GameObject decal02;
	public GameObject decal03;
	public GameObject decal04;
	
	public Texture decalBtnTexture01;
	public Texture decalBtnTexture02;
	public Texture decalBtnTexture03;
	public Texture decalBtnTexture04;
	
	
	
	
	
	
	public virtual void  Start ()
	{
		// GetInt returns 0 when the key has never been set, so a first run applies texture 0;
		// stored values outside 0 to 8 match no branch and leave the material unchanged.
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
		// Exactly one decal is active at a time, and startup always shows decal01 whatever was
		// saved.
		decal01.SetActiveRecursively (true);
		decal02.SetActiveRecursively (false);
		decal03.SetActiveRecursively (false);
		decal04.SetActiveRecursively (false);
	}
	
	public virtual void  OnGUI ()
	{
		// Colour buttons sit 80 pixels apart from x = 10. The index follows button order, not
		// field order, so blue selects textures[0] and hot pink textures[8].
		if (GUI.Button(new Rect(10, 40, 64, 32), btnTextureBlue))
		{
			ChangeTexture(0);
			PlayerPrefs.SetInt("ChosenColor", 0);
			Debug.Log("ChosenColor = Blue");
		}
		
		if (GUI.Button(new Rect(90, 40, 64, 32), btnTextureRed))
		{
			ChangeTexture(1);
			PlayerPrefs.SetInt("ChosenColor", 1);
			Debug.Log("ChosenColor = Red");
		}
		
		if (GUI.Button(new Rect(170, 40, 64, 32), btnTextureGreen))
		{
			ChangeTexture(2);
			PlayerPrefs.SetInt("ChosenColor", 2);
			Debug.Log("ChosenColor = Green");
		}
		
		if (GUI.Button(new Rect(250, 40, 64, 32), btnTextureYellow))
		{
			ChangeTexture(3);
			PlayerPrefs.SetInt("ChosenColor", 3);
			Debug.Log("ChosenColor = Yellow");
		}
		
		if (GUI.Button(new Rect(330, 40, 64, 32), btnTexturePurple))
		{
			ChangeTexture(4);
			PlayerPrefs.SetInt("ChosenColor", 4);
			Debug.Log("ChosenColor = Purple");
		}
		
		if (GUI.Button(new Rect(410, 40, 64, 32), btnTextureTeal))
		{
			ChangeTexture(5);
			PlayerPrefs.SetInt("ChosenColor", 5);
			Debug.Log("ChosenColor = Teal");
		}
		
		if (GUI.Button(new Rect(490, 40, 64, 32), btnTextureGray))
		{
			ChangeTexture(6);
			PlayerPrefs.SetInt("ChosenColor", 6);
			Debug.Log("ChosenColor = Gray");
		}
		
		if (GUI.Button(new Rect(570, 40, 64, 32), btnTextureWhite))
		{
			ChangeTexture(7);
			PlayerPrefs.SetInt("ChosenColor", 7);
			Debug.Log("ChosenColor = White");
		}
		
		if (GUI.Button(new Rect(650, 40, 64, 32), btnTextureHotPink))
		{
			ChangeTexture(8);
			PlayerPrefs.SetInt("ChosenColor", 8);
			Debug.Log("ChosenColor = Hot Pink");
		}
		
		// Choices are written on click, so nothing needs saving before this scene change.
		if (GUI.Button(new Rect(10, 90, 120, 40), "Load Game Level"))
			Application.LoadLevel("WorldScene");
		
		
		
		// Decal buttons are 150 pixels apart along y = 600, and each one deactivates the other
		// three before recording its number.
		if (GUI.Button(new Rect(10, 600, 128, 64), decalBtnTexture01))
		{
			Debug.Log("Chose Decal 01");
			decal01.SetActiveRecursively (true);
			decal02.SetActiveRecursively (false);
			decal03.SetActiveRecursively (false);
			decal04.SetActiveRecursively (false);
			savedDecal = 1;
			PlayerPrefs.SetInt("savedDecal", savedDecal);
		}
		
		if (GUI.Button(new Rect(160, 600, 128, 64), decalBtnTexture02))
		{
			Debug.Log("Chose Decal 02");
			decal01.SetActiveRecursively (false);
			decal02.SetActiveRecursively (true);
			decal03.SetActiveRecursively (false);
			decal04.SetActiveRecursively (false);
			savedDecal = 2;
			PlayerPrefs.SetInt("savedDecal", savedDecal);
		}
		
		if (GUI.Button(new Rect(310, 600, 128, 64), decalBtnTexture03))
		{
			Debug.Log("Chose Decal 03");
			decal01.SetActiveRecursively (false);
			decal02.SetActiveRecursively (false);
			decal03.SetActiveRecursively (true);
			decal04.SetActiveRecursively (false);
			savedDecal = 3;
			PlayerPrefs.SetInt("savedDecal", savedDecal);
		}
		
		if (GUI.Button(new Rect(460, 600, 128, 64), decalBtnTexture04))
		{
			Debug.Log("Chose Decal 04");
			decal01.SetActiveRecursively (false);
			decal02.SetActiveRecursively (false);
			decal03.SetActiveRecursively (false);
			decal04.SetActiveRecursively (true);
			savedDecal = 4;
			PlayerPrefs.SetInt("savedDecal", savedDecal);
		}
	}
	
	public virtual void ChangeTexture(int colors)
	{
		// Indexes past the end of textures are ignored, for example 8 when only six textures are
		// assigned.
		if (colors >= textures.Length)
			return;
		
		// sharedMaterial is the material asset itself, so every renderer using it changes too, and
		// under ExecuteInEditMode an edit-mode change stays in the asset.
		vehicle01.renderer.sharedMaterial.mainTexture = textures[colors];
		
	}
	

}
