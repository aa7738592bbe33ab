/*
 * Runs the train picker. index moves from 1 to 6, and CheckLocks shows that train's model, spec
 * and title, plus either a price with a buy button or a play button, depending on the PlayerPrefs
 * key TrainStatus plus the index. BuyTrain pays from TotalMoney and marks the train owned, or
 * opens the store when money is short. Continue saves an owned choice as SelTrain and loads level
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainSelection : MonoBehaviour {
	/// <summary>
	/// The train currently shown, counted from 1; every array here is read at index - 1.
	/// </summary>
	public int index;
	public int SelTrain;
	public GameObject MyCam;
	public GameObject StorePanel;
	public GameObject PriceParent;
	public Transform[] CamPoses;
	public AudioSource clickz;
	public Image Status;
	public Image Buy;
	public Image Play;
	public Sprite[] StatusSprites;
	public Text PriceText;
	public Text MoneyAvailText;
	public int[] TrainPrices;
	public GameObject[] AllTrains;
	public GameObject[] AllSpecs;
	public GameObject[] AllTitles;
	public GameObject Nextbtn;
	public GameObject Prevbtn;
	public GameObject[] AllButtons;
	public OrbitCamera Cam;
public GameObject ShareToUnlock;
public GameObject unlockBtn;
public GameObject UnlcokTrainsPopup;
public GameObject UnlockBuy;
public GameObject BuyPoupChild;
public GameObject Particle;
	public void Share()
	{
	}
	public void WatchVideo()
	{
		AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
	}	// Use this for initialization
	void Start () 
	{ 
		if(BGSoundManager.instance)
			BGSoundManager.instance.Sources [0].Stop (); 
		// The unlock popup appears once: when exactly three levels are unlocked and the
		// TrainsPopUp key has never been written.
		if(PlayerPrefs.GetInt("LevelsUnlocked")==3&&!PlayerPrefs.HasKey("TrainsPopUp"))
		{
			UnlcokTrainsPopup.SetActive (true);
			PlayerPrefs.SetInt ("TrainsPopUp", 1);
			iTween.ScaleFrom (UnlockBuy, iTween.Hash ("x", 0.2f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.PunchRotation (BuyPoupChild, iTween.Hash ("z", 3, "time", 1.1f, "easetype", iTween.EaseType.easeInOutElastic));
		}
		iTween.PunchScale (unlockBtn, iTween.Hash ("x", 0.4f, "y", 0.4f, "time", 2f, "looptype", iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.PunchRotation (unlockBtn, iTween.Hash ("z", -10, "time", 2f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutElastic));
		for (int i = 0; i < AllButtons.Length; i++) {
			iTween.ScaleFrom (AllButtons [i], iTween.Hash ("x", 0.4f, "time", 1f, "easetype", iTween.EaseType.easeOutSine));
		}
		// Train 1 is marked owned on every visit, and SelTrain defaults to 1 on the first run.
		PlayerPrefs.SetInt ("TrainStatus1",1);
		if (!PlayerPrefs.HasKey ("SelTrain")) {
			PlayerPrefs.SetInt ("SelTrain", 1);
		}
		index=SelTrain=PlayerPrefs.GetInt("SelTrain");
		CheckLocks ();
		if(SceneFader.instance)
			SceneFader.instance.FadeIn (true);
		MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString ();
	}
	public void CloseTrainsUnlockPop()
	{
		clickz.Play ();
		UnlcokTrainsPopup.SetActive (false);
	}
	// Update is called once per frame
	void Update () 
	{
	}
	/// <summary>
	/// Hides all per-train objects; AllSpecs and AllTitles need at least as many entries as
	/// AllTrains.
	/// </summary>
	void HideAllTrains()
	{
		for (int i = 0; i < AllTrains.Length; i++) {
			AllTrains[i].SetActive (false);
			AllSpecs [i].SetActive (false);
			AllTitles [i].SetActive (false);
		}
	}
	/// <summary>
	/// Buies the train.
	/// </summary>
	public void BuyTrain()
	{
		clickz.Play ();
		Debug.Log ("Buy");
		// With price 500 and TotalMoney 800, 300 remains and the train's status becomes 1. With
		// 400 money nothing is paid and the store opens instead. CheckLocks refreshes the display
		// either way.
		if (PlayerPrefs.GetInt ("TotalMoney") >= TrainPrices [index - 1]) {
			PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt ("TotalMoney") - TrainPrices [index - 1]);
			PlayerPrefs.SetInt ("TrainStatus" + index, 1);
		} else {
			Debug.Log("BuyinElse");

			Particle.SetActive (false);
			StorePanel.SetActive (true);
			StorePanel.SendMessage ("TweenStore");
		}
		CheckLocks ();
	}
	public void SowStore()
	{
		clickz.Play ();
		Particle.SetActive (false);
		StorePanel.SetActive (true);
		StorePanel.SendMessage ("TweenStore");
	}
	/// <summary>
	/// Next this instance.
	/// </summary>
	public void Next()
	{
		clickz.Play ();
		// Next stops at 6 and Prev stops at 1. Both add a random offset within ±0.001 to the orbit
		// camera's DiffValue.x.
		if (index < 6) {
			index++;
			Cam.DiffValue.x += Random.Range (-0.001f, 0.001f);
			CheckLocks ();
		}
	}
	/// <summary>
	/// Previous this instance.
	/// </summary>
	public void Prev()
	{
		clickz.Play ();
		Cam.DiffValue.x += Random.Range (-0.001f, 0.001f);
		if (index > 1) {
			index--;
			CheckLocks ();
		}
	}
	/// <summary>
	/// Checks the locks.
	/// </summary>
	public void CheckLocks()
	{
		// Restarts the spec panel's pop-in: any running tween is stopped and the scale reset to
		// 0.8 before it grows in from 0.5 on x.
		iTween.Stop (AllSpecs [index - 1]);
		AllSpecs [index - 1].transform.localScale = new Vector3 (0.8f, 0.8f, 1.0f);
		iTween.ScaleFrom (AllSpecs [index - 1], iTween.Hash ("x", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine));

		if (index == 1)
			Prevbtn.SetActive (false);
		else
			Prevbtn.SetActive (true);

		if (index == 6)
			Nextbtn.SetActive (false);
		else
			Nextbtn.SetActive (true);

		HideAllTrains ();
		AllTrains [index - 1].SetActive (true);
		AllSpecs [index - 1].SetActive (true);
		AllTitles [index - 1].SetActive (true);
		// A status of 0, including a key that was never written, counts as locked.
		if (PlayerPrefs.GetInt ("TrainStatus" + index) == 0) {

			PriceText.gameObject.SetActive (true);
			PriceParent.SetActive (true);
			PriceText.text = TrainPrices [index - 1].ToString ();
			Buy.gameObject.SetActive (true);
			Play.gameObject.SetActive (false);
		} else {
			PriceText.gameObject.SetActive (false);
			PriceParent.SetActive (false);
			Buy.gameObject.SetActive (false);
			Play.gameObject.SetActive (true);
		}
		MoneyAvailText.text = PlayerPrefs.GetInt ("TotalMoney").ToString ();
	}
	/// <summary>
	/// Continue this instance.
	/// </summary>
	public void Continue()
	{
		clickz.Play ();
		// Only an owned train can be chosen; otherwise the press just plays the click.
		if (PlayerPrefs.GetInt ("TrainStatus" + index) == 1) {
			PlayerPrefs.SetInt ("SelTrain", index);
			Application.LoadLevel ("LevelSelection");
		}
	}
	/// <summary>
	/// Locks all trains.
	/// </summary>
	void LockAllTrains()
	{
		// Covers trains 2 to 6 only and leaves train 1 alone, as UnLockAllTrains does.
		for (int i = 2; i <= 6; i++) {
			PlayerPrefs.SetInt ("TrainStatus" + i, 0);
		}
	}
	/// <summary>
	/// UNs the lock all trains.
	/// </summary>
	void UnLockAllTrains()
	{
		clickz.Play ();
		for (int i = 2; i <= 6; i++) {
			PlayerPrefs.SetInt ("TrainStatus" + i, 1);
		}
	}
	/// <summary>
	/// Buies all trains.
	/// </summary>
	public void BuyAllTrains()
	{
		clickz.Play ();
		// Starts a purchase through Purchaser with product id 7; BuyUE does the same with id 8.
		Purchaser.Instance.BuyProductID (7);
	}
    public void BuyUE()
	{
		clickz.Play ();
		Purchaser.Instance.BuyProductID (8);
	}


	public void OnBackBtnClicked()
	{
		Application.LoadLevel ("Menu");
	}
}
