/*
 * Lays out the scout search slots from TransferMarket's limits and active searches, then routes a
 * slot press to the shortlist or search panel by that slot's state.
 */
using UnityEngine;

public class ScoutPanel : BasePanel {

	public SearchDisplay[] _searchDisplays;
	public BasePanel _shortlistPanel;
    public BasePanel _searchPanel;

    public override void BringIn(bool calledByManager)
    {
		base.BringIn(calledByManager);

		if (calledByManager == true)
		{
			int maxSearches = TransferMarket.GetMaxScoutSearches();
			int positionIndex = 0;

			for (int i = 0; i < _searchDisplays.Length; i++)
			{
				// Displays past the maximum show no slot (2) and displays past the active count
				// show available (1). E.g. max 3 with two active searches over four displays gives
				// states 0, 0, 1, 2.
				if (i >= maxSearches)
					_searchDisplays[i].SetSearch(2);
				else if (i >= TransferMarket.GetActiveScoutSearchCount())
					_searchDisplays[i].SetSearch(1);
				else
				{
					// positionIndex carries over between displays and is stepped past a match
					// before break, so each active search fills one display in position order.
					// E.g. searches at positions 1 and 4 fill displays 0 and 1.
					for (; positionIndex < 9; positionIndex++)
					{
						if (TransferMarket.DoesScoutSearchAlreadyExist((PlayingPosition)positionIndex))
						{
							_searchDisplays[i].SetSearch(0, TransferMarket.s_scoutSearches[(PlayingPosition)positionIndex]);
							positionIndex++;
							break;
						}
					}
				}
			}
		}
	}

	public void SearchPressed(int index)
	{
		switch (_searchDisplays[index].GetState())
		{
			case 0: // Active
				_shortlistPanel.BringIn();
				break;
			case 1: // Available
				_searchPanel.BringIn();
				break;
			case 2: // No slot
				break;
		}
	}
}
