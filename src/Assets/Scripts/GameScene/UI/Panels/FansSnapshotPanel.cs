/*
 * Shows the current user's fan confidence in the player and in the manager, each as a whole number
 * with a matching image, refreshed whenever RefreshPanel is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FansSnapshotPanel : MonoBehaviour {
		
		[SerializeField] private Text chairmanConfidence;
		[SerializeField] private Image chairmanConfidenceImg;

		[SerializeField] private Text managerConfidence;
		[SerializeField] private Image managerConfidenceImg;

		public void RefreshPanel()
		{
			// The int casts drop any fractional part, and the same integer then drives both the
			// text and the image so they agree.
			int confidenceInYou = GetFansConfidenceInYou();
			int confidenceInManager = GetFansConfidenceInManager();

			chairmanConfidence.text = confidenceInYou.ToString();
			HintsAndTipsPanel.SetConfidenceImage(confidenceInYou, chairmanConfidenceImg);
		
			managerConfidence.text = confidenceInManager.ToString();
			HintsAndTipsPanel.SetConfidenceImage(confidenceInManager, managerConfidenceImg);
		}
		
		#region Data Access
		
		private int GetFansConfidenceInYou()
		{
			Club myClub = GameManager.Instance.GetMyClub();
			return (int)DataManager.Instance.CurrentUser.FansConfidenceInYou;
		}

		private int GetFansConfidenceInManager()
		{
			Club myClub = GameManager.Instance.GetMyClub();
			return (int)DataManager.Instance.CurrentUser.FansConfidenceInManager;
		}
		#endregion
	}
