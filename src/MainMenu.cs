using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour
{	public static int currentlevel = 1;
	public static int totalEnemy_ = 1;
	public GameObject[] main_;
	public bool isplay, isback;
	public GameObject gunselection;
	public AudioSource audio;
	public AudioClip clip;
	public GameObject lvls;
	public GameObject loading;
	

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
		if(PlayerPrefs.GetInt("removeads")==0)
		{
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.Nativealargedestroy();
		AdsManager.Instance.ShowBannerAtTop();
		}
		// Static fields outlive scene loads, so the enemy count is cleared each time the menu
		// starts.
		totalEnemy_ = 0;
		Time.timeScale=1;	
		// A "levelsmenu" flag of 1 opens the level panel instead of the main panel, and is reset
		// to 0 so that only the next menu load honours it.
		if (PlayerPrefs.GetInt("levelsmenu") ==1)
		{
			
			main_[1].SetActive(true);
			main_[0].SetActive(false);
			main_[2].SetActive(false);
			PlayerPrefs.SetInt("levelsmenu", 0);
		}
		// Unlocks buttons 0 through the saved "lvl" inclusive, so "lvl" 0 still unlocks the first
		// button. A value at or beyond the child count makes GetChild throw.
		for (int i = 0; i <= PlayerPrefs.GetInt("lvl"); i++) 
		{
			lvls.transform.GetChild(i).GetComponent<Button>().interactable = true;
		}

	}

	public void gunpanel()
	{
		if(PlayerPrefs.GetInt("removeads")==0)
		{
			AdsManager.Instance.HideBanner();
		AdsManager.Instance.Nativealargedestroy();
		AdsManager.Instance.ShowBannerAtTop();
		}
		audio.PlayOneShot (clip, .3f);
		main_[0].SetActive (false);
		gunselection.SetActive (true);
	}
	void Update ()
	{		
#if UNITY_EDITOR
		if (Input.GetKeyDown (KeyCode.D)) 
		{
			print ("Prefs Deleted");
			PlayerPrefs.DeleteAll ();
		}
#endif
		// These flags let play and back run from Update when set in the inspector or elsewhere;
		// each method clears its own flag so it runs once.
		if (isplay) 
		{
			play ();
		}
		if (isback) 
		{
			back ();
		}
	}

	public void play()
	{
		// Panel 1 is the level panel; the click sound plays only when it was hidden, so repeated
		// calls stay silent.
		for (int i = 0; i < main_.Length; i++) {
			if (i == 1) {
				if (!main_ [i].activeSelf) {
					audio.PlayOneShot (clip, .3f);
					main_ [i].SetActive (true);
				}
			}else
				main_ [i].SetActive (false);
		}
		isplay = false; 
	}

	public void back()
	{
		if(PlayerPrefs.GetInt("removeads")==0)
		{
		AdsManager.Instance.BackPressads();
		}
		for (int i = 0; i < main_.Length; i++) 
		{
			if (i == 0) 
			{
				if (!main_ [i].activeSelf) 
				{
					audio.PlayOneShot (clip, .3f);
					main_ [i].SetActive (true);
				}
			}
			else
				main_ [i].SetActive (false);
		}
		isback = false;
	}

	public void levelselection(int levelnum)
	{
		
		// Set before the load so the level scene can read the chosen level from the static field.
		currentlevel = levelnum;
		Application.LoadLevel (2);
		loading.SetActive(true);
		audio.PlayOneShot (clip, .3f);
		if(PlayerPrefs.GetInt("removeads")==0)
		{
		AdsManager.Instance.BackPressads();
		}
	}
	public void fnc_totalEnemy(int  totalEnemy)
	{
		print (totalEnemy_);
		totalEnemy_ = totalEnemy;
	}
	public void moreGames()
	{
		audio.PlayOneShot(clip,.3f);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void quit()
	{
		audio.PlayOneShot (clip, .3f);
		if(PlayerPrefs.GetInt("removeads")==0)
		{
		AdsManager.Instance.LevelCompleteee();
		}
		main_[2].SetActive (true);
		main_ [0].SetActive (false);
	}
	public void no()
	{
		if(PlayerPrefs.GetInt("removeads")==0)
		{
			AdsManager.Instance.Nativealargedestroy();
		AdsManager.Instance.ShowBannerAtTop();
		}
		audio.PlayOneShot (clip, .3f);
		main_[2].SetActive (false);
		main_ [0].SetActive (true);
	}
	public void yes()
	{
		audio.PlayOneShot (clip,.3f);
		Application.Quit();
	}
	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
	}
}
