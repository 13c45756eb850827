/*
 * Loads the main scene asynchronously while showing combined progress. It also resets the daily
 * payment total when the stored day of the month differs from today's.
 */
using System;
using UnityEngine;
using System.Collections;

public class UILoadingGameUI : MonoBehaviour
{

	public UISlider progressBar;

	public static UILoadingGameUI self;

	private AsyncOperation async;
	private float uptime;

	void Awake ()
	{
		self = this;
	}

	// Use this for initialization
	void Start ()
	{

		SetProgress (0.1f);
		uptime = 0;
		// StartCoroutine runs loadScene up to its first yield at once, so async is set before the
		// first Update reads it.
		StartCoroutine (loadScene ());

		int lastday = PlayerPrefs.GetInt("DailyPay_Total", 0);
		if( lastday != DateTime.Now.Day)
		{
			PlayerPrefs.SetInt("DailyPay_Total", DateTime.Now.Day);
			PaymentManager.instance.paymentSdk.DailyPay = 0;
		}
	}

	IEnumerator loadScene ()
	{

		async = Application.LoadLevelAsync ("main11-05");
		yield return async;
	}
	
	void Update ()
	{
		uptime += Time.deltaTime * 0.1f;
		float poolProgress = 0;
		if (ObjectPool.self != null) {
			poolProgress = ObjectPool.self.Getprogress ();
		}
		float uiProgress = Mathf.Clamp01 (Mathf.Max (uptime, async.progress)) * 0.7f;
		// Scene and time progress fill 70% of the bar and the object pool fills the remaining 30%;
		// for example, 0.35 plus pool 0.4 × 0.3 gives 0.47.
		float finalProgress = uiProgress + poolProgress * 0.3f;
		
		SetProgress (finalProgress);
	}

	public void SetProgress (float p)
	{
		progressBar.value = p;
		progressBar.transform.FindChild ("Label/percent").GetComponent<UILabel> ().text = (int)(progressBar.value * 100) + "%";
	}
}
