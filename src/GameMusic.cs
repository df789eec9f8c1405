/*
 * Keeps one music object alive across scene loads: the first instance registers itself and later
 * duplicates destroy themselves.
 */
using UnityEngine;

public class GameMusic : MonoBehaviour {
	
	int intBackgroundMusic;
	static GameMusic instance = null;
	public int BackgroundMusic
	{
		set{intBackgroundMusic = value;}
		get{return intBackgroundMusic;}
	}
	
	public static GameMusic Instance
	{
		get { return instance; }
	}
	
	
	void Awake()
	{
		if( instance!=null && instance!=this ){
			Destroy( this.gameObject );
			return;
		}
		instance = this;
		// This persists the whole root hierarchy, not just this object.
		DontDestroyOnLoad( this.transform.root.gameObject );
	}
}
