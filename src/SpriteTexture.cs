/*
 * Chooses a mood texture each frame from static game flags and plays it as a sprite sheet by
 * moving the material's UV offset and scale.
 */
using UnityEngine;

[System.Serializable]
public class SpriteTexture : MonoBehaviour {
	
	
	
	/// <summary>
	/// Sheet layout: 27 columns by 1 row by default.
	/// </summary>
	public int uvAnimationTileX = 27;
	public int uvAnimationTileY = 1;
	
	public float framesPerSecond = 10f;
	
	public Texture sprite_Happy;
	public Texture sprite_Dead;
	public Texture sprite_Worried;
	
	public void Awake () {
		
		sprite_Happy   = Resources.Load("CharacterSprite/Sprite-2") as Texture;
		sprite_Dead    = Resources.Load("CharacterSprite/Sprite-3") as Texture;
		sprite_Worried = Resources.Load("CharacterSprite/Sprite-1") as Texture;
		
	}
	
	public void Update () {
		if(MainMenu.YouLose) //Dead have to come first!
			renderer.material.mainTexture = sprite_Dead;
		else if (CloudRain.boolRain) //2nd place, Worried
			renderer.material.mainTexture = sprite_Worried;
		else //Always happy lmao
			renderer.material.mainTexture = sprite_Happy;
		
		
		
		//Sprite
		int index = (int)(Time.time * framesPerSecond);
		
		// At 10 fps and Time.time 3.0, index 30 wraps to 3.
		index = index % (uvAnimationTileX * uvAnimationTileY);
		Vector2 size = new Vector2 (1f / uvAnimationTileX, 1f / uvAnimationTileY);
	
		int u = index % uvAnimationTileX;
		int v = index / uvAnimationTileX;
	
		// Rows count from the top, hence 1 - size.y; with one row the y offset is always 0.
		Vector2 offset = new Vector2 (u * size.x, 1f - size.y - v * size.y);
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
