/*
 * Hands this component's publisher ID, test device code and refresh rate to
 * AdBannerObserver.Initialize when Unity starts the component.
 */
using System;
using UnityEngine;

[Serializable]
public partial class AdmobBanner : MonoBehaviour
{
	public string publisherId;
	public float refreshRate;
	public string testDevice;

	public AdmobBanner()
	{
		this.publisherId = "YOUR_PUBLISHER_ID";
		this.refreshRate = 60f;
		this.testDevice = "test_device_code_here";
		return;
	}

	public virtual void Start()
	{
		// Unity calls Start once, so later edits to these fields are not passed on by this class.
		AdBannerObserver.Initialize(this.publisherId, this.testDevice, this.refreshRate);
		return;
	}

	public virtual void Main()
	{
		return;
	}

}
