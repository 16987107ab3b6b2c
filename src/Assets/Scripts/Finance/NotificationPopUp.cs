/*
 * Shows a title and message, then dismisses itself once more than two seconds of frame time pass
 * after a manager-driven BringIn resets its timer.
 */
using UnityEngine;
using UnityEngine.UI;


public class NotificationPopUp : BasePanel 
{
	public Text titleText;
	public Text messageText;
	float timeOnScreen;
	public override void  BringIn(bool calledByManager)
	{
		base.BringIn (calledByManager);
		if (calledByManager)
		{
			timeOnScreen = 0.0f;
		}
	}

	public void SetMessageText(string newtitleText, string newMessageText)
	{
		titleText.text = newtitleText;
		messageText.text = newMessageText;
	}

	void Update()
	{
		timeOnScreen += Time.deltaTime;
		if (timeOnScreen > 2.0f)
		{
			Dismiss();
		}
	}
}
