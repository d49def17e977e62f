using UnityEngine;

/// <summary>
/// Plays clip N of its lists on its audio sources: background music, three effect sources and
/// the bike's engine.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager obj;
	public static bool ismutemusic = false;
	public static bool ismutesound = false;

	public AudioSource bgMusic, source1, source2, source3, bikeSource;
	public AudioClip[] source1Clips, source2Clips, source3Clips, bikeClips;

	void Awake(){
		obj = this;
	}

	public void StopBgM(){
		bgMusic.Stop();
	}

	public void EnableMusic(){
		bgMusic.Play();
	}

	public void EnableSounds(){
		source1.enabled = true;
		source2.enabled = true;
		source3.enabled = true;
		bikeSource.enabled = true;
	}

	public void PlaySource1Clip(int clipNo, float delay){
		Play(source1, source1Clips[clipNo], delay);
	}

	public void PlaySource2Clip(int clipNo, float delay){
		Play(source2, source2Clips[clipNo], delay);
	}

	/// <summary>
	/// charSound only names the character's line for the log.
	/// </summary>
	public void PlaySource3Clip(int clipNo, float delay, string charSound){
		print("char sound :" + charSound);
		Play(source3, source3Clips[clipNo], delay);
	}

	public void playBikeSound(int clipNo, int delay, bool loop){
		bikeSource.loop = loop;
		Play(bikeSource, bikeClips[clipNo], delay);
	}

	public void stopBikeSound(){
		bikeSource.Stop();
	}

	void Play(AudioSource source, AudioClip clip, float delay){
		if(ismutesound)
			return;
		source.clip = clip;
		source.PlayDelayed(delay);
	}
}
