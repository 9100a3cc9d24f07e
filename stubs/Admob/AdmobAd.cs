// Stand-in for the ad plug-in: there is no ad network here, so the agent only ever reports that no ad came.
using System;
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	static GameObject agent;

	// The first call puts the agent into the scene, kept across loads.
	public static AdmobAd Instance()
	{
		if (agent == null)
		{
			agent = new GameObject("AdmobAdAgent");
			agent.AddComponent<AdmobAdAgent>();
			UnityEngine.Object.DontDestroyOnLoad(agent);
		}
		if (instance == null)
		{
			instance = new AdmobAd();
		}
		return instance;
	}
}

#pragma warning disable 67
public class AdmobAdAgent : MonoBehaviour
{
	public static event Action OnReceiveAd;
	public static event Action<string> OnFailedToReceiveAd;
	public static event Action OnPresentScreen;
	public static event Action OnDismissScreen;
	public static event Action OnLeaveApplication;
	public static event Action OnReceiveAdInterstitial;
	public static event Action<string> OnFailedToReceiveAdInterstitial;
	public static event Action OnPresentScreenInterstitial;
	public static event Action OnDismissScreenInterstitial;
	public static event Action OnLeaveApplicationInterstitial;
	public static event Action OnAdShown;
	public static event Action OnAdHidden;

	void Start()
	{
		if (OnFailedToReceiveAd != null)
		{
			OnFailedToReceiveAd("no ad network");
		}
	}
}
