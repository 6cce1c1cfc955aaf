using UnityEngine;

/// <summary>
/// This script is attached to the MusicManager GameObject which should be in the Scene.
/// This is responsible for playing music for the player
/// </summary>
public class MusicManager : MonoBehaviour {

	[SerializeField] private AudioSource musicSource;
	
	[SerializeField] private AudioClip gameMusic;
	[SerializeField] private AudioClip gameOverMusic;
	[SerializeField] private AudioClip gameCompleteMusic;
	
	private void Start() {
		if(Cheats.SqueakyMode)
			musicSource.pitch = Cheats.SqueakyModePitch;
		else if(Cheats.BeefyMode)
			musicSource.pitch = Cheats.BeefyModePitch;
		
		musicSource.clip = gameMusic;
		musicSource.Play();
	}

	public void PlayMusic(MusicTrack track) {

		switch (track) {
				case MusicTrack.GAME_MUSIC:
					musicSource.clip = gameMusic;
					break;
				case MusicTrack.GAME_OVER_MUSIC:
					musicSource.clip = gameOverMusic;
					break;
				case MusicTrack.GAME_COMPLETE_MUSIC:
					musicSource.clip = gameCompleteMusic;
					break;
		}
		
		musicSource.Play();
		
		musicSource.pitch = 1.0f; //reset
		
		if(Cheats.SqueakyMode) musicSource.pitch = Cheats.SqueakyModePitch;
		else if(Cheats.BeefyMode) musicSource.pitch = Cheats.BeefyModePitch;
	}
}
