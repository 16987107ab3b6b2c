/*
 * Lists youth prospects when the panel manager brings the panel in, creating one entry per
 * non-null slot of YouthManager's youth player array. Pressing an entry opens the info panel for
 * that player. Each BringIn adds new entries, so the list is cleared after dismissal to stop them
 * stacking up.
 */
using UnityEngine;

public class AcademyManager_Panel : BasePanel
{
	public ScrollList _scrollList;
	public ProspectListEntry _entryPrefab;
	
	public PlayerInfo_Panel _youthInfoPanel;
	
	public override void BringIn(bool calledByManager)
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			for (int i = 0; i < YouthManager._youthPlayers.Length; i++)
			{
				if(YouthManager._youthPlayers[i] != null)
				{
					ProspectListEntry temp = GameObject.Instantiate(_entryPrefab);
					temp.SetPlayer(YouthManager._youthPlayers[i],this);
					
					// Add to the scroll list
					_scrollList.AddItem(temp.gameObject);
				}
			}
		}
	}
	
	public override void DismissCompleteEvent ()
	{
		base.DismissCompleteEvent ();
		
		// Kill the entries on close
		_scrollList.ClearList(true);
	}
	
	public void PlayerPressed(Player player)
	{
		_youthInfoPanel.SetPlayer(player);
		_youthInfoPanel.BringIn();
	}
}
