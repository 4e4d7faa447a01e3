/*
 * Central audio player that is kept across scene loads. Two stored flags gate playback: KEY_SOUND
 * controls the menu and gameplay music loops, and SFX_KEY_SOUND controls the one-shot effects.
 * Each flag is read on every call, so a change applies at once. Each music method stops the other
 * track first, so through these methods only one loop plays at a time; EnableBgMusic uses
 * MyConstants.GamePlay1 to pick which.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource _MainMenuBG;
	public AudioSource _bgMusic;
	public AudioSource _particlesEffect;
	public AudioSource _TissueDrag;
	public AudioSource _heartbeat;
	public AudioSource _liquidPourToFlaskkSound;
	public AudioSource _BtnButtonTap;
	public AudioSource _bandageSound;
	public AudioSource _characterSelection;
	public AudioSource _doneEffect;
	public AudioSource _cottonBudRubbingSound;
	public AudioSource _injectionSuck;
	public AudioSource _medicine;
	public AudioSource _oxygenMask;
	public AudioSource _popupWoosh;
	public AudioSource _settingsButtonClicked;
	public AudioSource _goodJob;
	public AudioSource _cream;
	public AudioSource _finalDoneButton;
	public AudioSource _scissorCutting;
	public AudioSource _innerJointSound;
	public AudioSource _injectionInsertSound;
	public AudioSource _pyodine;
	public AudioSource _stitchesSound;
	public AudioSource _weldoneButtonTap;
	public AudioSource _toolbeginSound;
	public AudioSource _screwTight;
	public AudioSource bpClick;

	void Awake () 
	{
		// Survives scene loads so the music carries on and scripts in later scenes can still find
		// this object.
		DontDestroyOnLoad(this.gameObject);
	}

	void Update () {
	
		// Keyboard shortcuts: A plays the tap sound, S turns effects off, D turns them back on.
		if(Input.GetKeyDown(KeyCode.A))
		{
			PlayButtonTapSound ();
		}
		if(Input.GetKeyDown(KeyCode.S))
		{
			DisableSFXsound();
		}
		if(Input.GetKeyDown(KeyCode.D))
		{
			EnableSFXsound();
		}

	}

	public void DisableSFXsound()
	{
		// Only the stored flag changes; an effect that is already playing is not stopped.
		MyUtils.SetBool (MyConstants.SFX_KEY_SOUND, false);
	}

	public void EnableSFXsound()
	{
		MyUtils.SetBool (MyConstants.SFX_KEY_SOUND, true);
	}

	public void PlayMainMenuMusic()
	{
		StopBgMusic();
		// The isPlaying check keeps a repeat call from restarting the menu loop from its
		// beginning.
		if (MyUtils.GetBool (MyConstants.KEY_SOUND) && !_MainMenuBG.isPlaying)
		{
			_MainMenuBG.Play();
		}
	}


	public void StopMainMenuMusic()
	{
		_MainMenuBG.Stop();
	}

	public void PlayBgMusic()
	{
		StopMainMenuMusic ();
		// Like PlayMainMenuMusic, the other track is stopped even when music is off, so this call
		// can also just silence it.
		if (MyUtils.GetBool (MyConstants.KEY_SOUND) && !_bgMusic.isPlaying) 
		{
			_bgMusic.Play();
		}
	}

	public void StopBgMusic()
	{
		_bgMusic.Stop();
	}

	public void ClickBP(){
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			bpClick.Play();
		}
	}

	public void DisableBgMusic()
	{
		// Stops both tracks whichever is active, and stores off so later Play calls stay silent.
		MyUtils.SetBool(MyConstants.KEY_SOUND, false);
		_bgMusic.Stop ();
		_MainMenuBG.Stop();
	}

	public void EnableBgMusic()
	{
		MyUtils.SetBool(MyConstants.KEY_SOUND, true);
		// GamePlay1 is set true when a gameplay scene loads and false by the menu and selection
		// screens, so re-enabling resumes the track for the current scene.
		if (MyConstants.GamePlay1) 
		{
			PlayBgMusic();
		} 
		else 
		{
			PlayMainMenuMusic();	
		}
	}

	public void particlesEffect()
	{
		// Every effect method has this shape: check SFX_KEY_SOUND, then call Play, which restarts
		// the clip if it is already playing.
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_particlesEffect.Play ();
		}
	}

	public void PlayButtonTapSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_BtnButtonTap.Play ();
		}
	}

	public void PlayBandageSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_bandageSound.Play ();
		}
	}

	public void PlayHeartBeat()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_heartbeat.Play ();
		}
	}

	public void PlayCharacterSelectionSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_characterSelection.Play ();
		}
	}

	public void PlayDoneEffectSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_doneEffect.Play ();
		}
	}

	public void PlayCottonBudrubbingSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_cottonBudRubbingSound.Play ();
		}
	}

	public void PlayInjectionSuckSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_injectionSuck.Play ();
		}
	}

	public void PlayMedicineSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_medicine.Play ();
		}
	}

	public void PlayOxygenMaskSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_oxygenMask.Play ();
		}
	}

	/// <summary>
	/// Stop methods ignore the flag, so the sound can still be silenced after effects are turned
	/// off.
	/// </summary>
	public void StopOxygenMaskSound()
	{	
		_oxygenMask.Stop ();
	}

	public void PlayPopupWooshSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_popupWoosh.Play ();
		}
	}

	public void PlaySettingButtonClickedSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_settingsButtonClicked.Play ();
		}
	}

	public void PlayGoodJobSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_goodJob.Play ();
		}
	}

	public void PlayCreamSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_cream.Play ();
		}
	}


	public void PlayGermsKillingPuchukSound()
	{
		// Uses the _cream source, so it plays the same clip as PlayCreamSound.
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_cream.Play ();
		}
	}

	public void PlayFinalDoneButtonSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_finalDoneButton.Play ();
		}
	}

	public void PlayScissorCuttingSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_scissorCutting.Play ();
		}
	}

	public void StopScissorCuttingSound()
	{
		_scissorCutting.Stop ();
	}

	public void PlayInnerJointSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_innerJointSound.Play();
		}
	}

	public void PlayInjectionInsertSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_injectionInsertSound.Play();
		}
	}

	public void PlayPyodineSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_pyodine.Play ();
		}
	}

	public void PlayStitchesSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_stitchesSound.Play ();
		}
	}

	public void PlayWeldoneButtonTapSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_weldoneButtonTap.Play ();
		}
	}
	public void PlayToolBeginSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_toolbeginSound.Play ();
		}
	}

	public void PlayScrewTightSound()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
			_screwTight.Play();
		}
	}

	public void OnCollision()
	{
		if (MyUtils.GetBool (MyConstants.SFX_KEY_SOUND)) 
		{
		}
	}
}
