using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------
//
// CLASS "StaffTransferMarket_Panel" is the staff transfer
//market panel
//
//-------------------------------------------------
public class StaffTransferMarket_Panel  : BasePanel 
{	
	[SerializeField] private	UnityEngine.UI.Text 		_wageRemaining;	
	
	public ManagedScrollList 	_targetDisplayList;				//scrolling list
	public StaffTransferMarket_ListItem 	_entryPrefab;
	public StaffSearchDataCard	goToStaffDataCard;
	
	/// <summary>
	/// Static, so the filter outlives panel instances and is shared with StaffTransferFilter_Panel.
	/// </summary>
	public static StaffFilter					_filter			= new StaffFilter();	
	
	//internal
	private List<Staff>			_validTargets					= new List<Staff>();
	
	public override void Awake()
	{
		base.Awake();
		
		// The event is static, so the handler is removed in OnDestroy so it is not called on a
		// destroyed panel.
		HomeScreen_Panel.OnReturnHome += ClearOnReturnHome;
	}
	
	private void OnDestroy()
	{
		HomeScreen_Panel.OnReturnHome -= ClearOnReturnHome;
	}
	
	public override void BringIn( bool calledByManager )
	{
		base.BringIn(calledByManager);
		
		if(calledByManager)
		{
			//message refresh
			_wageRemaining.text = string.Format(I2.Loc.ScriptLocalization.WageBudgetRemainingAmount, Utils.GetFormattedCurrency(GameManager.Instance.GetMyClub()._financeController.GetRemainingWageBudget(true)));
			
			//refresh transfer market
			if(_validTargets == null || _validTargets.Count == 0)
			{
				// Results persist between openings. The search only reruns when the list is empty,
				// for example after ClearOnReturnHome.
				RefineSearch();
			}
		}
	}
	
	//applies the criteria to the transfer market and displays the results
	public void RefineSearch()
	{
		_validTargets.Clear();
		_targetDisplayList.ClearList(true);
	
		// This replaces the list with the one returned. The Clear above empties the previous list
		// object first.
		_validTargets = StaffTransferMarket.GetAvailableStaff(_filter);	
		
		//sort order
		if(_filter.sortOrder == 0)
		{
			// Any sortOrder other than 0 sorts low to high. List.Sort is unstable, so staff with
			// equal ratings may swap places.
			_validTargets.Sort( delegate (Staff s1, Staff s2) 
			                   { return s2.Rating.CompareTo(s1.Rating); }); //high to low
		}
		else
		{
			_validTargets.Sort( delegate (Staff s1, Staff s2) 
			                   { return s1.Rating.CompareTo(s2.Rating); }); //low to high
		}

		Debug.Log("Valid targets found: " + _validTargets.Count);
		_targetDisplayList.SetListData(_validTargets);
	}
	
	public override void DismissCompleteEvent()
	{
		base.DismissCompleteEvent();
	}
	
	//when the homescreen is brought in, clear the _validTargets list so that future
	//opens of the transfer market are all fresh data.
	private void ClearOnReturnHome()
	{
		_validTargets.Clear();
		_targetDisplayList.ClearList(true);
	}
}
