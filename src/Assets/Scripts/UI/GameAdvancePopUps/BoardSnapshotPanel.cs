/*
 * Shows the board's confidence in the user and in the manager as whole numbers, each with an image
 * set by HintsAndTipsPanel.SetConfidenceImage. Nothing updates on its own, so RefreshPanel must be
 * called whenever the figures are needed.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;


public class BoardSnapshotPanel : MonoBehaviour 
{
	[SerializeField]
	private Text BoardConfidenceYou;
	[SerializeField]
	private Image BoardConfidenceYouImg;
	[SerializeField]
	private Text BoardConfidenceManager;
	[SerializeField]
	private Image BoardConfidenceManagerImg;
	
	public void RefreshPanel()
	{
		int boardConfYou = GetBoardConfidenceInYou();
		int boardConfManager = GetBoardConfidenceInManager();
		
		BoardConfidenceYou.text = boardConfYou.ToString();
		HintsAndTipsPanel.SetConfidenceImage(boardConfYou, BoardConfidenceYouImg);
		BoardConfidenceManager.text = boardConfManager.ToString();
		HintsAndTipsPanel.SetConfidenceImage(boardConfManager, BoardConfidenceManagerImg);
	}
	
	private int GetBoardConfidenceInYou()
	{
		// The cast truncates toward zero, so a stored confidence of 72.9 is shown as 72 and
		// selects the image for 72.
		return (int)DataManager.Instance.CurrentUser.BoardConfidenceInYou;
	}
	
	private int GetBoardConfidenceInManager()
	{
		return (int)DataManager.Instance.CurrentUser.BoardConfidenceInManager;
	}
}
