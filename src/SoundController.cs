/*
 * Plays menu, in-game and effect audio through three AudioSources, checking the sound or music
 * switch in Constants before each play. The first instance to wake persists across scenes and
 * registers itself on the shared GameController so other screens can reach it. Later copies
 * destroy their GameObject.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip buttonClickClip;
	public AudioClip mainMenuBg;
	public AudioClip mainMenuBg1;
	public AudioClip mainMenuBg2;
	public AudioClip ingameBg;
	public AudioClip coinClip;  
	public AudioClip winningSound;
	public AudioClip LossingSound;
	public AudioClip cashCollect;
	public AudioSource audioMainMenu;
	public AudioSource audioIngame;
	public AudioSource audioOthers;
	public AudioClip[] signal;
	public AudioClip[] voiceList;
	
	 /// <summary>
	 /// Because the flag is static, it survives scene loads and is shared by every copy that wakes.
	 /// </summary>
	 static bool isCreated = false;
	void Awake() {
		if(!isCreated)
		{	
			isCreated = true;
			DontDestroyOnLoad(this);
			Singleton<GameController>.Instance.soundController = this;
		}else{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Assigning a clip and calling Play replaces whatever audioIngame was playing, including
	/// in-game music.
	/// </summary>
	public  void FemaleVoice1(){
		if(Constants.isSoundOn()){
			audioIngame.clip = mainMenuBg1;
			audioIngame.Play();
		}
	}
	public void FemaleVoice2(){
		if(Constants.isSoundOn()){
			audioIngame.clip = mainMenuBg2;
			audioIngame.Play();
		}
	}
	
	/// <summary>
	/// Stops all three sources, then plays whatever clip audioMainMenu already holds at half
	/// volume.
	/// </summary>
	public void PlayMainMenuMusic(){
		
		if(Constants.isMusicOn()){
			StopMusic();
			audioMainMenu.volume = 0.5f;
			audioMainMenu.Play();
		}
	}	
	
	public void PlayIngameMusic(){
		// The in-game track starts five seconds later, and only if music is still on at that
		// point.
		Invoke("DelayMusic", 5f);
	}
	
	void DelayMusic(){
		if(Constants.isMusicOn()){
			StopMusic();
			audioIngame.clip = ingameBg;
			audioIngame.Play();
		}
	}
	
	public void StopMusic(){
		audioMainMenu.Stop();
		audioIngame.Stop();
		audioOthers.Stop();
		
	}
	
	public void ButtonClick(){
		if(Constants.isSoundOn()){
			// PlayOneShot at 0.3 volume layers the click over the menu music without replacing its
			// clip.
			audioMainMenu.PlayOneShot(buttonClickClip, 0.3f);
		}
	}
	
	public void SignalClick( AudioClip clip){
		if(Constants.isSoundOn()){
			audioIngame.PlayOneShot(clip);
		}
	}
	
	public  void ScoreCounterSound(){
		if(Constants.isSoundOn()){
			audioOthers.Play();
		}
	}
	
	public void CashCollectSound(){
		if(Constants.isSoundOn()){
			audioIngame.PlayOneShot(cashCollect);
		}
	}
	
	public void VoiceSound(){
		if(Constants.isSoundOn()){
			// Random.Range with integer arguments excludes the maximum, so the pick spans indexes
			// 0 to voiceList.Length - 1.
			audioIngame.PlayOneShot(voiceList[Random.Range(0, voiceList.Length)]);
		}
	}
	
	public void GameWinningSound(){
		if(Constants.isSoundOn()){
			audioIngame.PlayOneShot(winningSound);
		}
	}
	public void GameLossingSound(){
		if(Constants.isSoundOn()){
			audioIngame.PlayOneShot(LossingSound);
		}
	}
}
