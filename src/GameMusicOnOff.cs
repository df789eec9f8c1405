/*
 * A speaker toggle that finds the tagged GameMusic, starts or stops its audio on click, and swaps
 * its own icon to match.
 */
using UnityEngine;

public class GameMusicOnOff : MonoBehaviour {
	
	public Texture2D speakerOn;
	public Texture2D speakerOff;
	
	GameMusic gameMusic;

	void Awake()
	{
		GameObject gameMusicObject = GameObject.FindWithTag("GameMusic");

		if (gameMusicObject != null)
		{
			gameMusic = gameMusicObject.GetComponent<GameMusic>();
		}
		else
		{
			gameMusic = new GameMusic();
		}
	}

	void  OnMouseDown (){

		if (gameMusic.audio.isPlaying)
		{			
			gameObject.guiTexture.texture = speakerOff;
			gameMusic.audio.Stop();
		}
		else
		{
			gameObject.guiTexture.texture = speakerOn;
			gameMusic.audio.Play();
		}

	}
	
	/// <summary>
	/// Any level other than 0 destroys the toggle. Loading level 0 resyncs the icon with whether
	/// the music is playing.
	/// </summary>
	void  OnLevelWasLoaded ( int level  ){
		
		if (level!=0)
		{
			Destroy(gameObject);
		}
		else
		{
			if(gameMusic.audio.isPlaying)
			{			
				gameObject.guiTexture.texture = speakerOn;
			}
			else
			{
				gameObject.guiTexture.texture = speakerOff;
			}
		}
	}
}
