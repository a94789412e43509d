/*
 * Plays three looping engine layers (idle, high and sub) as AudioSources added to whichParent.
 * Awake creates them, mutes the global AudioListener and sets the starting view. Update then fades
 * the listener back up, drifts each layer's pitch with GameManager.engineLoad, and mutes or
 * restores the sound when the pause state changes. ChangeView picks cabin or exterior volumes for
 * all three layers.
 */
using UnityEngine;

[System.Serializable]
public class excavatorSound : MonoBehaviour {
	public AudioClip engineIdleSound;
	public float idleCabinVolume;
	public float idleExteriorVolume;
	private AudioSource engineIdle_GO;
	private AudioSource engineHigh_GO;
	private AudioSource engineSub_GO;
	private bool _paused;
	private string _view;
	private float _idlePitch = 0.2f;
	public AudioClip engineHighSound;
	public float highCabinVolume;
	public float highExteriorVolume;
	private float _highPitch = 0.47f;
	public AudioClip engineSubSound;
	public float subCabinVolume;
	public float subExteriorVolume;
	private float _subPitch = 0.2f;
	private bool _dofadein;
	private float engineSubTargetVolume;
	private float engineIdleTargetVolume;
	private float engineHighTargetVolume;
	private float _targetVolume;
	public GameObject whichParent;
	public void Awake () {
		// The target volumes are still zero here; ChangeView at the end of Awake sets the real
		// ones.
		engineIdle_GO = whichParent.AddComponent<AudioSource>();
		engineIdle_GO.loop=true;
		engineIdle_GO.playOnAwake=true;
		engineIdle_GO.volume =engineIdleTargetVolume;
		engineIdle_GO.clip =engineIdleSound;
		engineIdle_GO.pitch = _idlePitch;
		
		engineHigh_GO = whichParent.AddComponent<AudioSource>();
		engineHigh_GO.loop=true;
		engineHigh_GO.playOnAwake=true;
		engineHigh_GO.volume =engineHighTargetVolume;
		engineHigh_GO.clip =engineHighSound;
		engineHigh_GO.pitch = _highPitch;

		engineSub_GO = whichParent.AddComponent<AudioSource>();
		engineSub_GO.loop=true;
		engineSub_GO.playOnAwake=true;
		engineSub_GO.volume =engineSubTargetVolume;
		engineSub_GO.clip =engineSubSound;
		engineSub_GO.pitch = _subPitch;
		
		// Saves the current listener volume as the fade-in goal before muting it.
		_targetVolume = AudioListener.volume;
		AudioListener.volume = 0;
		_dofadein=true;
		ChangeView(string.Empty);
	}
	
	public void Update () {
		if (_dofadein){
			// Rises by at most 0.3 per frame, so a fade from 0 to 1 takes four frames.
			AudioListener.volume = Mathf.MoveTowards(AudioListener.volume, _targetVolume, .3f); 
			if (AudioListener.volume == _targetVolume)
				_dofadein = false;
		}
		
		// Each frame closes 10% of the gap to base pitch plus load times a factor; at engineLoad
		// 10, idle and sub aim at 0.4 and high aims at 0.97.
		engineSub_GO.pitch = Mathf.Lerp(engineSub_GO.pitch, _subPitch + GameManager.engineLoad * 0.02f, 0.1f);
		engineIdle_GO.pitch = Mathf.Lerp(engineIdle_GO.pitch, _idlePitch + GameManager.engineLoad * 0.02f, 0.1f);
		engineHigh_GO.pitch = Mathf.Lerp(engineHigh_GO.pitch, _highPitch + GameManager.engineLoad * 0.05f, 0.1f);

		if(GameManager.paused != _paused){
			_paused=GameManager.paused;
			if(_paused) {
				// playmode Paused
				_targetVolume = AudioListener.volume ;
				AudioListener.volume = 0;
			}else{
				// playmode unPaused
				AudioListener.volume = _targetVolume;
				ChangeView(_view);
			}
		}
	}
	
	public void ChangeView(object view) {
		// _view starts null, so the empty string passed from Awake still gets through and applies
		// the exterior volumes.
		if (Equals(view, _view)) return;
		_view= (string)view;
		Debug.Log(_view);
		
		if (Equals(view, "cabin")) {
			engineSubTargetVolume = subCabinVolume;
			engineIdleTargetVolume = idleCabinVolume;
			engineHighTargetVolume = highCabinVolume;
		}else {
			engineSubTargetVolume = subExteriorVolume;
			engineIdleTargetVolume = idleExteriorVolume;
			engineHighTargetVolume = highExteriorVolume;
		}
		engineSub_GO.volume = engineSubTargetVolume;
		engineIdle_GO.volume = engineIdleTargetVolume;
		engineHigh_GO.volume = engineHighTargetVolume;
		
	}
}
