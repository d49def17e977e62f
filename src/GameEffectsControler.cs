using UnityEngine;

/// <summary>
/// Holds the effect prefabs of the play scene and the coin emitter.
/// </summary>
public class GameEffectsControler : MonoBehaviour {

	public static GameEffectsControler instance;
	public GameObject[] particleSystems;
	public GameObject[] EndParticleEffects;
	public GameObject stareffparent;
	public ParticleEmitter eff1;

	void Awake(){
		instance = this;
	}
}
