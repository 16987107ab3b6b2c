/*
 * Runs a staff hiring market whose state is held in static fields: per-role search requests from
 * clubs, offers collected per staff member, the player club's own bid negotiations and a
 * short-lived log of notable moves. ProcessSearches gives each AI club request up to six
 * applicants once it has searched for more than three days. ProcessSearchesForMyClub moves the
 * player club's requests toward recommendations and forced hires on fixed day counts. Offers
 * gathered through MakeOffer are settled in ProcessOffers, which hires the best-scoring bid and
 * sends losing requests back to searching. Save and Load write this state as JSON and afterwards
 * rebuild club, staff and request links from stored IDs.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Every member is static, so the market state lasts for the whole process and is shared by every
/// caller; Load replaces it and HardReset empties it.
/// </summary>
public static class StaffTransferMarket
{
	/// <summary>
	/// Upper bound on the applicants one ProcessSearches pass attaches to an AI request, counting
	/// the top-rated pick and the nationality pick.
	/// </summary>
	private const int ApplicantCount = 6;

	/// <summary>
	/// Assigned from DataManager.Instance.Staff at the end of Load and emptied by HardReset; no
	/// other method in this class reads it.
	/// </summary>
	public static List<Staff> s_transferList = new List<Staff>();
	/// <summary>
	/// One list per StaffType, indexed by the enum's integer value. Slots start null and are
	/// created on the first AddSearchRequest for that role, or by Load, so every reader checks for
	/// null first.
	/// </summary>
	private static List<StaffSearchRequest>[] SearchRequests = new List<StaffSearchRequest>[(int)StaffType.Max];
	/// <summary>
	/// Keyed by the offeree's StaffID; each entry gathers every club's offer for that person until
	/// ProcessOffers settles them.
	/// </summary>
	private static Dictionary<int, StaffOfferList> ActiveOffers = new Dictionary<int, StaffOfferList>();
	/// <summary>
	/// The player club's negotiation state per target StaffID. It moves between none, feeAccepted
	/// and wagesProposed through the PlayerBid and PlayerWages methods and expires in
	/// UpdatePlayerBids.
	/// </summary>
	public static Dictionary<int, StaffBidDetails> openPlayerBids = new Dictionary<int, StaffBidDetails>();
	private static List<StaffTransferHistory> globalStaffTransferHistory = new List<StaffTransferHistory>();

	/// <summary>
	/// Next request ID handed out by AddSearchRequest. It is saved and restored so IDs stay
	/// distinct across loads, and Load depends on that when it matches offers to requests by
	/// _linkedRequestID.
	/// </summary>
	private static int IDIter = 0;

	/// <summary>
	/// Snapshot of the static state that Save serialises and Load reads back; each field mirrors
	/// one static field.
	/// </summary>
	public class StaffTransferSave
	{
		public List<StaffSearchRequest>[] _searchRequests;
		public Dictionary<int, StaffOfferList> _activeOffers;
		public Dictionary<int, StaffBidDetails> _openPlayerBids;
		public int IDIter;
        public List<StaffTransferHistory> globalStaffTransferHistory = new List<StaffTransferHistory>();
    }

	/// <summary>
	/// Records a fee bid by the player club. It creates the entry on the first bid, stamps the
	/// current date and fee, counts the bid, and sets the state to feeAccepted or none. A
	/// wagesProposed state from earlier is overwritten.
	/// </summary>
	public static void PlayerBidMade(Staff staff, int fee, bool accepted)
	{
		if(!openPlayerBids.ContainsKey(staff.StaffID))
		{
			openPlayerBids.Add(staff.StaffID, new StaffBidDetails());
			openPlayerBids[staff.StaffID].numBids = 0;
		}

		if(accepted)
			openPlayerBids[staff.StaffID].state = StaffTransferState.feeAccepted;
		else
			openPlayerBids[staff.StaffID].state = StaffTransferState.none;

		// The timestamp restarts the three-day expiry window that UpdatePlayerBids checks.
		openPlayerBids[staff.StaffID].timeStamp = DateManager.GetDate();
		openPlayerBids[staff.StaffID].fee = fee;
		openPlayerBids[staff.StaffID].numBids++;
	}

	/// <summary>
	/// Records a wage proposal. From none, it counts as a new bid with fee 0 and a fresh timestamp,
	/// then becomes wagesProposed unless rejectedOutright keeps it at none. From feeAccepted, it
	/// only advances to wagesProposed and keeps the accepted fee, count and timestamp. A
	/// wagesProposed entry is left unchanged.
	/// </summary>
	public static void PlayerWagesProposed(Staff staff, bool rejectedOutright = false)
	{
		if(!openPlayerBids.ContainsKey(staff.StaffID))
		{
			openPlayerBids.Add(staff.StaffID, new StaffBidDetails());
			openPlayerBids[staff.StaffID].state = StaffTransferState.none;
			openPlayerBids[staff.StaffID].numBids = 0;
		}

		if(openPlayerBids[staff.StaffID].state == StaffTransferState.none)
		{
			openPlayerBids[staff.StaffID].timeStamp = DateManager.GetDate();
			openPlayerBids[staff.StaffID].fee = 0;
			openPlayerBids[staff.StaffID].numBids++;

			if (rejectedOutright)
            {
				openPlayerBids[staff.StaffID].state = StaffTransferState.none;
			}
			else
            {
				openPlayerBids[staff.StaffID].state = StaffTransferState.wagesProposed;
			}
		}
		else if (openPlayerBids[staff.StaffID].state == StaffTransferState.feeAccepted)
			openPlayerBids[staff.StaffID].state = StaffTransferState.wagesProposed;
	}

	/// <summary>
	/// Steps a wagesProposed bid back one stage. Unattached staff go back to none, since they had
	/// no fee to agree; staff at a club go back to feeAccepted, so the agreed fee still stands.
	/// Other states and unknown staff are ignored.
	/// </summary>
	public static void PlayerWagesRejected(Staff staff)
	{
		if(openPlayerBids.ContainsKey(staff.StaffID))
		{
			if(openPlayerBids[staff.StaffID].state == StaffTransferState.wagesProposed)
			{
				if(staff.GetClub() == null)
					openPlayerBids[staff.StaffID].state = StaffTransferState.none;
				else
					openPlayerBids[staff.StaffID].state = StaffTransferState.feeAccepted;
			}
		}
	}

	public static int GetNumPlayerBids(Staff staff)
	{
		if(openPlayerBids.ContainsKey(staff.StaffID))
			return openPlayerBids[staff.StaffID].numBids;

		return 0;
	}

	/// <summary>
	/// True once a fee was accepted, including while wages are being discussed after it.
	/// </summary>
	public static bool HasHadBidAccepted(Staff staff)
	{
		if(openPlayerBids.ContainsKey(staff.StaffID))
		{
			if(openPlayerBids[staff.StaffID].state == StaffTransferState.feeAccepted || openPlayerBids[staff.StaffID].state == StaffTransferState.wagesProposed)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the fee of the latest bid. That is 0 after a wage-only proposal made from the none
	/// state, and 0 when no entry exists.
	/// </summary>
	public static int GetLastPlayerBidAmount(Staff staff)
	{
		if(openPlayerBids.ContainsKey(staff.StaffID))
		{
			return openPlayerBids[staff.StaffID].fee;
		}

		return 0;
	}

	/// <summary>
	/// The state is set to none before removal, so a StaffBidDetails reference obtained earlier
	/// also reads as closed.
	/// </summary>
	public static void ClearPlayerBid(Staff staff)
	{
		if(openPlayerBids.ContainsKey(staff.StaffID))
		{
			openPlayerBids[staff.StaffID].state = StaffTransferState.none;
            openPlayerBids.Remove(staff.StaffID);
        }
    }
	
	public static void ClearPlayerBids()
	{
		openPlayerBids.Clear();
	}

	/// <summary>
	/// Expires open bids older than three days. If the staff member has since joined the player
	/// club, the entry is dropped quietly. If they are at another club, their agent sends a
	/// transfer-failed mail and the entry is dropped. Unattached staff keep their entry. The keys
	/// are copied first because entries are removed during the loop.
	/// </summary>
	public static void UpdatePlayerBids()
	{
		Club PlayerClub = GameManager.Instance.GetMyClub();
		List<int> keys = new List<int>(openPlayerBids.Keys);
		foreach(int key in keys)
		{
			// Example: a bid stamped on the 1st is kept on the 4th (3 days) and is considered on
			// the 5th (4 days). Bids in state none never expire here.
			if (openPlayerBids[key].state != StaffTransferState.none && (DateManager.GetDate() - openPlayerBids[key].timeStamp).Days > 3)
            {
				Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == key);
				if (staff.GetClub() == PlayerClub && PlayerClub != null)
					openPlayerBids.Remove(key);
				else if (staff.GetClub() != null)
				{
					string agentName =  Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle, false);

					MailManager.AddMail(Mail.MailType.StaffTransferFailed, agentName, 30, 0, -2, null, staff);
					openPlayerBids.Remove(key);
				}
			}
		}
	}

	/// <summary>
	/// bidState is always assigned, and is none when no bid is open.
	/// </summary>
	public static bool IsPlayerBidOpen(Staff staff, out StaffTransferState bidState)
	{
		bidState = StaffTransferState.none;
		if(openPlayerBids.ContainsKey(staff.StaffID) && openPlayerBids[staff.StaffID].state != StaffTransferState.none)
		{
			bidState = openPlayerBids[staff.StaffID].state;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Creates the role's list on first use, stamps a fresh ID and sets the request to Searching
	/// before storing it.
	/// </summary>
	public static void AddSearchRequest(StaffSearchRequest request) 
	{
		if (SearchRequests[(int)request._type] == null)
        {
			SearchRequests[(int)request._type] = new List<StaffSearchRequest>();
		}

		request._requestID = IDIter;
		IDIter++;
		request._stage = TransferStage.Searching;

		// IDs therefore run from 0 to 1,000,000: once 1,000,000 is handed out the counter becomes
		// 1,000,001 and wraps to 0.
		if (IDIter > 1000000)
			IDIter = 0;

		SearchRequests[(int)request._type].Add(request);
	}

	/// <summary>
	/// Scans from newest to oldest, so it returns the club's most recently added request for this
	/// role. It matches on the stored _requesteeID.
	/// </summary>
	public static StaffSearchRequest DoesRequestExistForClub(Club myClub, StaffType staffType)
    {
		if (SearchRequests[(int)staffType] == null)
        {
			return null;
		}
		
		for (int i = SearchRequests[(int)staffType].Count - 1; i >= 0; i--)
        {
			if (SearchRequests[(int)staffType][i]._requesteeID == myClub.ClubID)
            {
				return SearchRequests[(int)staffType][i];
             }
        }
		return null;
	}

	/// <summary>
	/// Builds candidates for a role at the player club. Staff already at the club, and staff for
	/// whom IsStaffMemberAtractedToClub is false, are always excluded. When the club has a manager
	/// with a valid StaffID, ratings must fall in a band around the manager's rating. For the three
	/// coaching roles, a matching preferred playstyle is tried first and dropped if it finds
	/// nobody. GetMyClub must return a club.
	/// </summary>
	public static List<Staff> GetPotentialStaffForRole(StaffType staffType)
    {
		Club myClub = GameManager.Instance.GetMyClub();

		List<Staff> potentialStaffMembers;
		Staff myManager = null;
		bool managerExists = true;

		myManager = myClub.GetStaffMember(StaffType.Manager);

		// A manager entry whose StaffID is -1 counts as no manager for the rating band, but its
		// playstyle is still used below.
		if (myManager == null || myManager.StaffID == -1)
		{
			managerExists = false;
		}

		// The band runs from 10% below to 5% above the manager's rating and is truncated to int in
		// the filters. Example: rating 75 gives 67.5 and 78.75, so ratings 67 to 78 pass.
		float minRating = 0, maxRating = 0;
		if (managerExists)
		{
			minRating = myManager.Rating - myManager.Rating * 0.1f;
			maxRating = myManager.Rating + myManager.Rating * 0.05f;
		}

		if (staffType == StaffType.AssistantManager || staffType == StaffType.Coach || staffType == StaffType.AcademyManager)
		{
			potentialStaffMembers = null;

			//find prefered
			  if(myManager != null)
              {
				if (managerExists)
				{
					potentialStaffMembers = DataManager.Instance.Staff.FindAll(s => s.Position == staffType && s.ClubID != myClub.ClubID && s.Rating >= (int)minRating && s.Rating <= (int)maxRating && s.PreferredPlaystyle == myManager.PreferredPlaystyle && s.IsStaffMemberAtractedToClub(myClub));
				}
				else
				{
					potentialStaffMembers = DataManager.Instance.Staff.FindAll(s => s.Position == staffType && s.ClubID != myClub.ClubID && s.PreferredPlaystyle == myManager.PreferredPlaystyle && s.IsStaffMemberAtractedToClub(myClub));
				}
			   }

			//else find no prefered
			if (potentialStaffMembers == null || potentialStaffMembers.Count == 0)
            {
				// find manager rating
				if (managerExists)
				{
					// This is the fallback when the playstyle search found nobody, or was skipped
					// because there is no manager object. It uses the same filters without
					// playstyle.
					potentialStaffMembers = DataManager.Instance.Staff.FindAll(s => s.Position == staffType && s.ClubID != myClub.ClubID && s.Rating >= (int)minRating && s.Rating <= (int)maxRating && s.IsStaffMemberAtractedToClub(myClub));
				}
				else
				{
					potentialStaffMembers = DataManager.Instance.Staff.FindAll(s => s.Position == staffType && s.ClubID != myClub.ClubID && s.IsStaffMemberAtractedToClub(myClub));
				}
			}

		}
		else
		{
			// Other roles never filter on playstyle.
			if (managerExists)
			{
				// find manager rating
				potentialStaffMembers = DataManager.Instance.Staff.FindAll(s => s.Position == staffType && s.ClubID != myClub.ClubID && s.Rating >= (int)minRating && s.Rating <= (int)maxRating && s.IsStaffMemberAtractedToClub(myClub));
			}
			else
			{
				potentialStaffMembers = DataManager.Instance.Staff.FindAll(s => s.Position == staffType && s.ClubID != myClub.ClubID &&  s.IsStaffMemberAtractedToClub(myClub));
			}
		}

		return potentialStaffMembers;
	}


	/// <summary>
	/// Returns the candidate from GetPotentialStaffForRole with the lowest GetStaffSuitability
	/// score, skipping IDs in rejectees. It returns null when the club has no manager object or no
	/// candidate remains. On equal scores the earlier candidate in the list wins, because the
	/// comparison is strict.
	/// </summary>
	public static Staff FindNextBestStaffMemberForOurClub(StaffType staffType, List<int> rejectees)
    {
		Club myClub = GameManager.Instance.GetMyClub();

		Staff myManager = null;
		myManager = myClub.GetStaffMember(StaffType.Manager);

		if (myManager == null)
        {
			return null;
		}

		List<Staff> staffMembers = GetPotentialStaffForRole(staffType);

		if (staffMembers != null && staffMembers.Count > 0)
		{
			int lowsetIndex = -1;
			int lowestScoring = 0;

			for (int i = 0; i < staffMembers.Count; i++)
			{
				if (!rejectees.Contains(staffMembers[i].StaffID))
				{
					//low scoring better
					int score = GetStaffSuitability(staffMembers[i], myManager);

					// The -1 check takes the first eligible candidate whatever its score, so the
					// starting value of lowestScoring has no effect.
					if (lowsetIndex == -1 || score < lowestScoring)
					{
						lowsetIndex = i;
						lowestScoring = score;
					}
				}
			}

			if (lowsetIndex != -1)
			{
				return staffMembers[lowsetIndex];
			}
		}

		return null;
	}

	/// <summary>
	/// The score is the rating distance from the manager plus penalties: 2 for a different
	/// playstyle, 1 for a different nationality and 1 if the candidate is already employed.
	/// Example: manager 70 and candidate 65, with another playstyle, the same nationality and a
	/// current club, scores 5 + 2 + 0 + 1 = 8.
	/// </summary>
	public static int GetStaffSuitability(Staff staffMember, Staff manager)
    {
		//the lower the better...
		int val = Mathf.Abs(manager.Rating - staffMember.Rating);

		if (manager.PreferredPlaystyle != staffMember.PreferredPlaystyle)
		{
			val += 2;
		}

		if (!manager.Nationality.Equals(staffMember.Nationality))
        {
			val += 1;
		}

		if (staffMember.GetClub() != null)
		{
			val += 1;
		}
		return val;
	}

	/// <summary>
	/// Sends job-application mails from up to five unattached candidates, in candidate-list order;
	/// staff at a club are skipped. The manager and the top coaching roles use one mail type and
	/// other roles use a second. This stops at five rather than at ApplicantCount.
	/// </summary>
	public static void SetUpStaffApplicants(StaffType staffType)
    {
		List<Staff> staffMembers = GetPotentialStaffForRole(staffType);
		int addeded = 0;
		for (int i = 0; i < staffMembers.Count; i++)
		{
			if (staffMembers[i].GetClub() == null)
			{
				addeded++;

				if (staffType == StaffType.Manager || staffType == StaffType.AssistantManager || staffType == StaffType.Coach || staffType == StaffType.AcademyManager)
				{
					MailManager.AddMail(Mail.MailType.StaffJobApply, staffMembers[i].Name, 14, (int)MessageImportance.Normal, -2, null, staffMembers[i]);
				}
				else
				{
					MailManager.AddMail(Mail.MailType.StaffJobApply2, staffMembers[i].Name, 14, (int)MessageImportance.Normal, -2, null, staffMembers[i]);
				}

				if (addeded == 5)
					return;
			}
		}

	}

	/// <summary>
	/// Advances each of the player club's active search requests by one day per call and acts on
	/// fixed day counts. The board hires a manager on day 14. The manager hires an assistant,
	/// coach, scout or academy manager on day 12 and recommends one on other days divisible by
	/// three. A physiotherapist or commercial manager is hired on day 10. Other clubs' requests are
	/// left to ProcessSearches.
	/// </summary>
	public static void ProcessSearchesForMyClub()
    {
		Club myClub = GameManager.Instance.GetMyClub();

		if (myClub == null)
			return;

		Staff myManager = null;
		myManager = myClub.GetStaffMember(StaffType.Manager);

		for (int i = 0; i < (int)StaffType.Max; i++)
		{
			if (SearchRequests[i] != null)
            {
				for (int j = SearchRequests[i].Count - 1; j >= 0; j--)
                {
					if (SearchRequests[i][j]._active == true)
                    {
						// Compared by ID against a fresh GetMyClub call each time.
						if (SearchRequests[i][j]._requesteeID == GameManager.Instance.GetMyClub().ClubID)
						{
							//at day 14, the board hires a manager for you...
							if (SearchRequests[i][j]._type == StaffType.Manager)
							{
								// Only the exact value 14 triggers the hire. If no candidate is
								// found that day, the duration moves past 14 and the board does
								// not try again for this request.
								if ((int)SearchRequests[i][j]._searchDuration == 14)
								{
									Staff bestManagerForUs = FindNextBestStaffMemberForOurClub((StaffType)i, SearchRequests[i][j]._rejectees);


									if (bestManagerForUs != null)
									{
										int amount = 0;
										int wage = 0;

										// Only the wage output is used. amount is discarded, and
										// compensation comes separately from GetCompensationValue
										// when the candidate is employed elsewhere.
										bestManagerForUs.GetNewminimumAndAgentDemands(myClub, out amount, out wage);
										//override hire
										int compenstation = 0;
										if (bestManagerForUs.GetClub() == null)
										{
											compenstation = 0;
										}
										else
										{
											compenstation = bestManagerForUs.GetCompensationValue(myClub);
										}


										GameManager.Instance.GetMyClub()._staffController.Hire(bestManagerForUs, wage, compenstation, StaffRenewContractPopUp.GetRandomAgentTerm(bestManagerForUs.GetAge(), bestManagerForUs.GetRemainingContractMonths()));

										MailManager.AddMail(Mail.MailType.ManagerForceHire, I2.Loc.ScriptLocalization.The_Board, 7, (int)MessageImportance.Critical, -1, null, bestManagerForUs, myClub, compenstation, null, wage);
										// continue skips the duration increment at the end of the
										// loop for a request that has just produced a hire.
										continue;
									}
								}
							}
							else
                            {
								// Non-manager requests wait while the club has no usable manager,
								// and their duration does not advance during that time.
								if (myManager == null || myManager.StaffID == -1)
								{
									continue;
								}

								if (SearchRequests[i][j]._type == StaffType.AssistantManager || SearchRequests[i][j]._type == StaffType.Coach || SearchRequests[i][j]._type == StaffType.Scout || SearchRequests[i][j]._type == StaffType.AcademyManager)
								{

									//at day 12, the manager hires for you...
									if (SearchRequests[i][j]._searchDuration == 12)
									{
										Staff bestManagerForUs = FindNextBestStaffMemberForOurClub((StaffType)i, SearchRequests[i][j]._rejectees);


										if (bestManagerForUs != null)
										{
											int amount = 0;
											int wage = 0;

											bestManagerForUs.GetNewminimumAndAgentDemands(myClub, out amount, out wage);
											//override hire
											int compenstation = 0;
											if (bestManagerForUs.GetClub() == null)
											{
												compenstation = 0;
											}
											else
											{
												compenstation = bestManagerForUs.GetCompensationValue(myClub);
											}
											GameManager.Instance.GetMyClub()._staffController.Hire(bestManagerForUs, wage, compenstation, StaffRenewContractPopUp.GetRandomAgentTerm(bestManagerForUs.GetAge(), bestManagerForUs.GetRemainingContractMonths()));


											MailManager.AddMail(Mail.MailType.ManagerForceHire, I2.Loc.ScriptLocalization.The_Board, 7, (int)MessageImportance.Critical, -1, null, bestManagerForUs, myClub, compenstation, null, wage);
											continue;
										}
									}
									else if(SearchRequests[i][j]._searchDuration % 3 == 0)
                                    {
										// Recommendation days include 0, 3, 6 and 9, and later
										// multiples of 3 if the day-12 hire found nobody. Each
										// recommended person is added to _rejectees, so the next
										// recommendation picks someone else.
										Staff bestManagerForUs = FindNextBestStaffMemberForOurClub((StaffType)i, SearchRequests[i][j]._rejectees);

										if (bestManagerForUs != null)
										{
											MailManager.AddMail(Mail.MailType.ManagerStaffRecommend, myManager.Name, 14, (int)MessageImportance.Critical, -1, null, bestManagerForUs, GameManager.Instance.GetMyClub());
											SearchRequests[i][j]._rejectees.Add(bestManagerForUs.StaffID);
										}
									}
								}
								else if (SearchRequests[i][j]._type == StaffType.Physiotherapist || SearchRequests[i][j]._type == StaffType.CommercialManager)
                                {
									//at day 10, the manager hires for you...
									if (SearchRequests[i][j]._searchDuration == 10)
									{
										Staff bestManagerForUs = FindNextBestStaffMemberForOurClub((StaffType)i, SearchRequests[i][j]._rejectees);


										if (bestManagerForUs != null)
										{
											int amount = 0;
											int wage = 0;

											bestManagerForUs.GetNewminimumAndAgentDemands(myClub, out amount, out wage);
											// override hire
											int compenstation = 0;
											if (bestManagerForUs.GetClub() == null)
											{
												compenstation = 0;
											}
											else
											{
												compenstation = bestManagerForUs.GetCompensationValue(myClub);
											}
											GameManager.Instance.GetMyClub()._staffController.Hire(bestManagerForUs, wage, compenstation, StaffRenewContractPopUp.GetRandomAgentTerm(bestManagerForUs.GetAge(), bestManagerForUs.GetRemainingContractMonths()));

											MailManager.AddMail(Mail.MailType.ManagerForceHire, I2.Loc.ScriptLocalization.The_Board, 7, (int)MessageImportance.Critical, -1, null, bestManagerForUs, myClub, compenstation, null, wage);
											continue;
										}
									}
								}
							}

							//only increment the search request if it still exists;
							if (j < SearchRequests[i].Count)
								SearchRequests[i][j]._searchDuration++;
						}
                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs the daily search for every other club's requests. Candidates are staff of the request's
    /// role whose GetTimeInJob is over 240, plus anyone with ClubID 159. After more than three days
    /// of searching, a request draws on staff rated between a lower bound that loosens over time
    /// and about 110% of the club rating. It then adds up to ApplicantCount applicants: the
    /// top-rated club-159 candidate, one candidate of the club's nationality, then random picks.
    /// </summary>
    public static void ProcessSearches()
    {
		int searching = 0;

		for (int i = 0; i < (int)StaffType.Max; i++)
		{
			searching = 0;

			if (SearchRequests[i] != null)
			{
				List<Staff> staffMembers = DataManager.Instance.GetStaffList((StaffType)i);

				staffMembers = staffMembers.FindAll(s => s.GetTimeInJob() > 240 || s.ClubID == 159);

				// Iterating backward keeps indexes valid when AwaitingDeletion requests are
				// removed.
				for (int j = SearchRequests[i].Count - 1; j >= 0; j--)
				{
					// The player club's requests are handled by ProcessSearchesForMyClub instead.
					if (SearchRequests[i][j]._requestee == GameManager.Instance.GetMyClub())
						continue;

					// Check if the given SearchRequest should even still exist
					if (SearchRequests[i][j]._stage == TransferStage.AwaitingDeletion)
					{
						SearchRequests[i].RemoveAt(j);
					}
					else if (SearchRequests[i][j]._active)
					{
						#region Process search
						SearchRequests[i][j]._searchDuration++;
						SearchRequests[i][j]._totalDays++;
						// Days 1 to 3 after a start or restart only add time.
						if ((int)SearchRequests[i][j]._searchDuration > 3)
						{
							int wageBudget = SearchRequests[i][j]._requestee._financeController.GetRemainingWageBudget(true);
							float avgClubRating = SearchRequests[i][j]._requestee.GetClubRating();
							float avgplus = avgClubRating * 1.1f;
							// The lower bound drops one percent per rejectee and per week
							// searched. Example: club rating 60, 2 rejectees and 14 total days
							// give 0.95 - 0.01 * (2 + 2) = 0.91, so the band is 54.6 to 66, or up
							// to 68 for club-159 staff.
							float avgminum = avgClubRating * (0.95f - (0.01f * (SearchRequests[i][j]._rejectees.Count + SearchRequests[i][j]._totalDays / 7.0f)));


							List<Staff> filteredStaff = new List<Staff>();

							int added = 0;
							int lhdIdx = -1;
							int lhdRating = 0;

							// Club-159 staff get two extra rating points at the top of the band,
							// are checked here against rejectees and their last club, and compete
							// for the top-rated slot. Staff from other clubs are only checked
							// against the band here and are screened later.
							for (int k = 0; k < staffMembers.Count; k++)
							{
								if (staffMembers[k].ClubID == 159)
                                {
									if (staffMembers[k].Rating <= avgplus + 2 && staffMembers[k].Rating >= avgminum)
									{
										if (SearchRequests[i][j]._rejectees.Contains(staffMembers[k].StaffID) || staffMembers[k].LastClub == SearchRequests[i][j]._requestee.ClubID)
                                            continue;

										filteredStaff.Add(staffMembers[k]);

										// On equal ratings a coin flip decides whether the later
										// candidate replaces the earlier one, so list order does
										// not always win ties.
										if (staffMembers[k].Rating > lhdRating)
										{
											lhdRating = staffMembers[k].Rating;
											lhdIdx = filteredStaff.Count - 1;
										}
										else if (staffMembers[k].Rating == lhdRating)
                                        {
											//random chance to have lhd
											if(UnityEngine.Random.Range(0, 2) == 1)
                                            {
												lhdRating = staffMembers[k].Rating;
												lhdIdx = filteredStaff.Count - 1;
											}
										}
									}
									else
                                        continue;
								}
								else if (staffMembers[k].Rating <= avgplus && staffMembers[k].Rating >= avgminum)
								{
									filteredStaff.Add(staffMembers[k]);
								}
								else
                                    continue;
							}

							// Add the LHD and remove from list

							// always add best guy
							if (lhdIdx >= 0)
							{
								// Removed from filteredStaff so that later picks cannot add the
								// same person a second time.
								SearchRequests[i][j]._applicants.Add(new StaffKeyPair(filteredStaff[lhdIdx]));
								filteredStaff.RemoveAt(lhdIdx);
								added++;
							}

							// get natinality choice first
							string preferedNationality = Utils.GetNationality(SearchRequests[i][j]._requestee.Country);

							// Adds at most one candidate whose nationality matches the club's
							// country. It takes the first one that passes the rejectee and
							// last-club checks and removes failing ones as the scan goes.
							for (int k = 0; k < filteredStaff.Count; k++)
							{
								if (filteredStaff[k].Nationality == preferedNationality)
                                {
									// same nationality as club
									if (SearchRequests[i][j]._rejectees.Contains(filteredStaff[k].StaffID) || filteredStaff[k].LastClub == SearchRequests[i][j]._requestee.ClubID)
									{
										filteredStaff.RemoveAt(k);
										// After a removal at k the next item shifts into k, so k
										// is stepped back and the loop's increment revisits that
										// slot. The end-of-list branch makes the loop finish.
										if (k >= filteredStaff.Count)
											k = filteredStaff.Count - 1;
										else
											k--;
									}
									else
									{
										SearchRequests[i][j]._applicants.Add(new StaffKeyPair(filteredStaff[k]));
										added++;
										filteredStaff.RemoveAt(k);
										break;
									}
								}
							}

							// Fills the remaining slots up to ApplicantCount at random. A rejected
							// pick is removed and k is decremented, so it does not use up a slot.
							// The loop still ends, because each pass either shrinks filteredStaff
							// or adds an applicant.
							for (int k = added; k < ApplicantCount; k++)
							{
								if (filteredStaff.Count == 0)
									break;

								int randIdx = UnityEngine.Random.Range(0, filteredStaff.Count);

								if (SearchRequests[i][j]._rejectees.Contains(filteredStaff[randIdx].StaffID) || filteredStaff[randIdx].LastClub == SearchRequests[i][j]._requestee.ClubID)
                                {
									filteredStaff.RemoveAt(randIdx);
									k--;
								}
								else
                                {
									SearchRequests[i][j]._applicants.Add(new StaffKeyPair(filteredStaff[randIdx]));
									filteredStaff.RemoveAt(randIdx);
									added++;
								}
							}

							// With applicants, the request stops searching and waits in
							// ApplicantsFound. Without any, the duration restarts at 0, so three
							// more days pass without a search. _totalDays keeps counting, which
							// widens the band further.
							if (SearchRequests[i][j]._applicants.Count > 0)
                            {
								SearchRequests[i][j]._active = false;
								SearchRequests[i][j]._stage = TransferStage.ApplicantsFound;
							}
							else
							{
								SearchRequests[i][j]._searchDuration = 0;
							}

							// Once more than 30 people have been rejected, the list is emptied.
							// Earlier rejectees can then be picked again, and the lower bound
							// moves back up.
							if (SearchRequests[i][j]._rejectees.Count > 30)
							{
								SearchRequests[i][j]._rejectees.Clear();
							}

							searching++;
						}
						#endregion
					}
				}
			}
		}
	}

	/// <summary>
	/// Settles all pending offers once per call. Entries whose offeree works at the player club are
	/// skipped. For each other offeree, offers below the minimum wage, or below the required fee
	/// for employed staff, are not scored. The highest score above zero is hired, and every other
	/// live offer releases its withheld fee and sends its request back to searching.
	/// ClearActiveOffers then prunes the dictionary.
	/// </summary>
	public static void ProcessOffers()
    {
		Club myClub = GameManager.Instance.GetMyClub();

		foreach (KeyValuePair<int, StaffOfferList> entry in ActiveOffers)
		{
			if (entry.Value.offeree != null && entry.Value.offeree.GetClub() == myClub && myClub != null)
				continue;

			if (entry.Value.offeree != null)
			{
				int highestOffer = 0;
				int highestOfferIdx = -1;
				int ourOffer = 0;
				bool anyBidsFromOurClub = false;

				for (int i = 0; i < entry.Value.offers.Count; i++)
				{
					// Offers whose request is missing or AwaitingDeletion are ignored in both
					// loops.
					if (entry.Value.offers[i]._linkedRequest == null || entry.Value.offers[i]._linkedRequest._stage == TransferStage.AwaitingDeletion)
						continue;

					if (!anyBidsFromOurClub && entry.Value.offers[i]._club == myClub && myClub != null)
						anyBidsFromOurClub = true;

					ourOffer = 0;

					// Check if the wage offer is in line with the strictly required amount
					if (entry.Value.offers[i]._wageAmount < entry.Value.offeree.GetMinimumWage())
						continue;

					// If club is Unemployed, League system doesnt exist so we just use wage to choose offer
					if (entry.Value.offeree.ClubID == 159)
					{
						// Example: minimum wage 1000 and an offer of 1250 give 1 + floor(2.5) = 3,
						// plus (6 - 1) * 2 = 10 from a tier 1 club, for 13. Lower tier numbers
						// score higher.
						ourOffer += 1 + Mathf.FloorToInt((((float)entry.Value.offers[i]._wageAmount / (float)entry.Value.offeree.GetMinimumWage()) - 1.0f) * 10.0f);
						ourOffer += (6 - entry.Value.offers[i]._club.Tier) * 2;
					}
					else
					{
						// The required fee below is the current wage, raised 10% for each rating
						// point the staff member has above the club's rating, times (remaining
						// contract + 10) / 2 in integer arithmetic. Example: wage 1000 and rating
						// 70 at a club rated 68 give 1200; with 14 remaining it needs 1200 * 24 /
						// 2 = 14400.
						if (entry.Value.offeree.GetClub() == null)
							Debug.LogError("Null Club");

						// Check if fee is in line with the Strictly required amount
						// Club rating factored into strictness of fee
						if (entry.Value.offers[i]._feeAmount < ((int)(entry.Value.offeree.Wage * (1 + (entry.Value.offeree.Rating - entry.Value.offeree.GetClub().GetClubRating()) * 0.1f))) * (entry.Value.offeree.GetRemainingContract() + 10) / 2)
							continue;

						// A wage rise earns 20 points per 100%, so 1500 against a current 1000
						// gives 10. The club-rating difference is then added as it is.
						ourOffer += Mathf.FloorToInt((((float)entry.Value.offers[i]._wageAmount / (float)entry.Value.offeree.Wage) - 1.0f) * 20.0f);
						ourOffer += (entry.Value.offers[i]._club.GetClubRating()) - entry.Value.offeree.GetClub().GetClubRating();
						// Add bonus depending on the expected rank relative to current club
						if (entry.Value.offeree.GetClub().Tier == entry.Value.offers[i]._club.Tier)
						{
							if (DateManager.GetDayIndex() < 150)
							{
								// Within the same tier this adds a quarter of the rank gap, using
								// ExpectedRank before day index 150 and the current rank from then
								// on, so moving to a better-ranked club adds points. Across tiers
								// it adds 4 points per tier moved toward tier 1 and subtracts for
								// a move down.
								ourOffer += Mathf.RoundToInt(((float)entry.Value.offeree.GetClub().ExpectedRank - (float)entry.Value.offers[i]._club.ExpectedRank) / 4.0f);
							}
							else
							{
								ourOffer += Mathf.RoundToInt(((float)entry.Value.offeree.GetClub().GetCurrentRank() - (float)entry.Value.offers[i]._club.GetCurrentRank()) / 4.0f);
							}
						}
						else
						{
							ourOffer += (entry.Value.offeree.GetClub().Tier - entry.Value.offers[i]._club.Tier) * 4;
						}
					}

					// Because the comparison is strict and starts at 0, a winning offer must score
					// at least 1, and on a tie the earlier offer keeps the win.
					if (ourOffer > highestOffer)
					{
						highestOffer = ourOffer;
						highestOfferIdx = i;
					}
				}

				// Once the highest offer of all offers has been chosen, add all the players
				// If the highestofferindex isnt chosen, release their witheld funds
				for (int i = 0; i < entry.Value.offers.Count; i++)
				{
					if (entry.Value.offers[i]._linkedRequest == null || entry.Value.offers[i]._linkedRequest._stage == TransferStage.AwaitingDeletion)
						continue;

					if (i != highestOfferIdx)
					{
						// A losing offer hands back the fee the bidding club was holding and
						// reopens its linked request, with the offeree added to _rejectees and the
						// search clock restarted.
						entry.Value.offers[i]._club._financeController.ReleaseWitheldTransferFunds(entry.Value.offers[i]._feeAmount);
						if (entry.Value.offers[i]._linkedRequest != null)
						{
							entry.Value.offers[i]._linkedRequest._rejectees.Add(entry.Value.offeree.StaffID);
							entry.Value.offers[i]._linkedRequest._stage = TransferStage.Searching;
							entry.Value.offers[i]._linkedRequest._searchDuration = 0;
							entry.Value.offers[i]._linkedRequest._active = true;
						}
					}
					else
                    {
						// The winning club hires on its offered wage and fee. Its request is
						// marked AwaitingDeletion and taken out of the offeree's role list, so it
						// is not searched again.
						entry.Value.offers[i]._club._staffController.Hire(entry.Value.offeree, entry.Value.offers[i]._wageAmount, entry.Value.offers[i]._feeAmount, AgentTerm.Sign);
						InformMyClubIfNeeded(entry.Value.offers[i]._club, anyBidsFromOurClub, entry.Value.offeree);
						if (entry.Value.offers[i]._linkedRequest != null)
						{
							entry.Value.offers[i]._linkedRequest._stage = TransferStage.AwaitingDeletion;
							SearchRequests[(int)entry.Value.offeree.Position].Remove(entry.Value.offers[i]._linkedRequest);
						}
					}
				}

				// When nobody won but the player club had bid, passing null as the joining club
				// sends the player the outbid notice.
				if (highestOfferIdx == -1 && anyBidsFromOurClub)
                {
					InformMyClubIfNeeded(null, anyBidsFromOurClub, entry.Value.offeree);
				}
			}
		}
		ClearActiveOffers();
	}

	/// <summary>
	/// Keeps only entries whose offeree currently works at the player club and removes all the
	/// others. The keys are copied so that entries can be removed during the loop.
	/// </summary>
	private static void ClearActiveOffers()
    {
		Club myClub = GameManager.Instance.GetMyClub();

		// Keep offers made for our club's players, just remove currently unemployed players
		List<int> keys = new List<int>(ActiveOffers.Keys);
		foreach (int key in keys)
		{
			// Player doesnt exist or has been signed
			if (ActiveOffers[key].offeree == null || ActiveOffers[key].offeree.GetClub() != myClub)
			{
				ActiveOffers.Remove(key);
			}
		}
	}

	/// <summary>
	/// Mails the player when a staff member they may have bid on moves. If the joining club is
	/// theirs, they get an acceptance; otherwise, if they bid, they get an outbid notice and their
	/// bid record is cleared. Nothing is sent when another club wins and the player club made no
	/// bid.
	/// </summary>
	private static void InformMyClubIfNeeded(Club joingingClub, bool anyBidsFromOurClub, Staff staff)
    {
		string agentName = Utils.GetAgentName((PlayStyle)staff.PreferredPlaystyle, false);

		if (joingingClub == GameManager.Instance.GetMyClub())
		{
			MailManager.AddMail(Mail.MailType.ContractOfferAccepted, agentName, 30, (int)MessageImportance.Critical, -1, null, staff);
		}
		else if(anyBidsFromOurClub)
        {
			MailManager.AddMail(Mail.MailType.ContractRejectedOutBid, agentName, 30, (int)MessageImportance.Critical, -1, null, staff);
			ClearPlayerBid(staff);
		}
	}

	/// <summary>
	/// The request is marked first, so anything holding the same object, such as a linked offer,
	/// sees AwaitingDeletion after it leaves the list. The role's list must already exist.
	/// </summary>
	public static void RemoveSearchRequest(StaffSearchRequest request) 
	{ 
		request._stage = TransferStage.AwaitingDeletion;
		if (SearchRequests[(int)request._type].Contains(request))
			SearchRequests[(int)request._type].Remove(request); 
	}

	/// <summary>
	/// Empties each role's list but keeps the array slots allocated.
	/// </summary>
	public static void ClearSearchRequests()
	{
		for (int i = 0; i < (int)StaffType.Max; i++)
		{
			if (SearchRequests[i] != null)
				SearchRequests[i].Clear();
		}
	}

	/// <summary>
	/// Adds an offer under the offeree's StaffID and creates the entry on the first offer. For
	/// staff employed by the player club, only the first offer is kept; it triggers an approach
	/// mail with the bidding club's name, fee and wage. Later offers for them are dropped while the
	/// entry exists.
	/// </summary>
	public static void MakeOffer(Staff offeree, StaffTransferOffer offer)
    {
		if (ActiveOffers.ContainsKey(offeree.StaffID))
		{
			if (offeree.GetClub() == GameManager.Instance.GetMyClub() && offeree.GetClub() != null)
				return;

			ActiveOffers[offeree.StaffID].offers.Add(offer);
		}
		else
        { 
			ActiveOffers.Add(offeree.StaffID, new StaffOfferList());
			ActiveOffers[offeree.StaffID].offeree = offeree;
			ActiveOffers[offeree.StaffID].offers.Add(offer);
		

        // If the staff member is employed at our club, NOTIFY US!
		 if(offeree.GetClub() == GameManager.Instance.GetMyClub() && offeree.GetClub() != null)
			{	
			string agentName = String.Format("{0}", offer._club.ClubName);

			MailManager.AddMail(Mail.MailType.StaffApproachRequest, agentName,30, (int)MessageImportance.Critical, -1, null, offeree, offer._club, offer._feeAmount, null, offer._wageAmount);
			}
		}
	}

	/// <summary>
	/// True if the player club has a pending offer for anyone in this role.
	/// </summary>
	public static bool OpenOffersForStaffInThisRole(StaffType role)
    {
		foreach(KeyValuePair<int, StaffOfferList> entry in ActiveOffers)
        {
			if (entry.Value.offeree != null && entry.Value.offeree.Position == role)
            {
				for(int i = 0; i < entry.Value.offers.Count; i++)
                {
					if (entry.Value.offers[i]._club == GameManager.Instance.GetMyClub())
						return true;
                }
            }
        }
		return false;
    }

	/// <summary>
	/// True for any pending entry, whichever club made the offer.
	/// </summary>
	public static bool HasOfferBeenMadeForStaffMember(Staff staffMember)
    {
		if (ActiveOffers.ContainsKey(staffMember.StaffID))
        {
			return true;
        }
		return false;
    }

    /// <summary>
    /// Serialises with type names on every object so runtime types are preserved, skips reference
    /// loops, and leaves out nulls and default values. The write callback ignores whether the write
    /// succeeded.
    /// </summary>
    public static void Save()
	{
		StaffTransferSave save = new StaffTransferSave();
        save._searchRequests = SearchRequests;
        save._activeOffers = ActiveOffers;
		save._openPlayerBids = openPlayerBids;
		save.globalStaffTransferHistory = globalStaffTransferHistory;
        save.IDIter = IDIter;

		JsonSerializerSettings serializeSettings = new JsonSerializerSettings();
		serializeSettings.TypeNameHandling = TypeNameHandling.All;
		serializeSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
		serializeSettings.DefaultValueHandling = DefaultValueHandling.Ignore;
		serializeSettings.NullValueHandling = NullValueHandling.Ignore;

		var json = JsonConvert.SerializeObject(save, Formatting.None, serializeSettings);

		DataManager.Instance.WriteDataFile("StaffTransfers.txt", json, (bool success) =>
		{

		});
	}

	/// <summary>
	/// After the file is read, club, staff, applicant and linked-request references are rebuilt
	/// from stored IDs. Requests that the requesting club's staff controller refuses are removed.
	/// </summary>
	public static void Load()
	{
		DataManager.Instance.FileExists("StaffTransfers.txt", (bool exists) =>
		{
			if (exists)
			{
				var json = DataManager.Instance.ReadTextFile("StaffTransfers.txt");

				StaffTransferSave save = JsonConvert.DeserializeObject<StaffTransferSave>(json);

				SearchRequests = save._searchRequests;
				ActiveOffers = save._activeOffers;
				openPlayerBids = save._openPlayerBids;

				// Null role slots from the file are replaced with empty lists, so later code can
				// index them.
				for (int i = 0; i < SearchRequests.Length; i++)
				{
					if(SearchRequests[i] == null)
						SearchRequests[i] = new List<StaffSearchRequest>();

					for (int j = 0; j < SearchRequests[i].Count; j++)
					{
						SearchRequests[i][j]._requestee = DataManager.Instance.Clubs.Find(c => c.ClubID == SearchRequests[i][j]._requesteeID);

						for (int k = 0; k < SearchRequests[i][j]._applicants.Count; k++)
						{
							SearchRequests[i][j]._applicants[k].Load();
						}

						// RemoveSearchRequest shrinks this list, so j is stepped back to revisit
						// the item that moved into this slot.
						if (!SearchRequests[i][j]._requestee._staffController.AddSearchRequest(SearchRequests[i][j]))
                        {
							RemoveSearchRequest(SearchRequests[i][j]);
							j--;
                        }
					}
				}

				foreach (KeyValuePair<int, StaffOfferList> entry in ActiveOffers)
				{
					entry.Value.offeree = DataManager.Instance.Staff.Find(s => s.StaffID == entry.Key);

					for(int i = 0; i < entry.Value.offers.Count; i++)
                    {
						entry.Value.offers[i]._club = DataManager.Instance.Clubs.Find(c => c.ClubID == entry.Value.offers[i]._clubID);
						// The linked request is looked up by _linkedRequestID in the offeree's
						// role list, which must already be restored. If there is no match the link
						// stays null, and ProcessOffers then ignores that offer.
						entry.Value.offers[i]._linkedRequest = SearchRequests[(int)entry.Value.offeree.Position].FirstOrDefault(r => r._requestID == entry.Value.offers[i]._linkedRequestID);
					}
				}

				globalStaffTransferHistory = save.globalStaffTransferHistory;
                IDIter = save.IDIter;
            }
		});
		// Assigned whether or not a save file exists.
		s_transferList = DataManager.Instance.Staff;
	}

	/// <summary>
	/// Empties all state in place instead of replacing the collections, and restarts request IDs at
	/// 0.
	/// </summary>
	public static void HardReset()
	{
		if (SearchRequests != null)
		{
			for (int i = 0; i < SearchRequests.Length; i++)
			{
				if (SearchRequests[i] != null)
				{
					SearchRequests[i].Clear();
				}
			}
		}

		if (s_transferList != null)
		{
			s_transferList.Clear();
		}

		if (ActiveOffers != null)
		{
			ActiveOffers.Clear();
		}

		if(openPlayerBids != null)
        {
			openPlayerBids.Clear();
		}

		if(globalStaffTransferHistory != null)
        {
			globalStaffTransferHistory.Clear();
		}

		IDIter = 0;
    }

	/// <summary>
	/// With no filter, returns every staff member whose ClubID is not 0. A filter narrows that same
	/// set. Staff at the player club are excluded and the name must appear as a case-sensitive
	/// substring. Role Max means any role, and contract status must match one of two phrases
	/// ignoring case; any other value allows both. Staff with a wage of 0 skip the wage range, and
	/// the rating range applies only when it is narrower than 0 to 100.
	/// </summary>
	public static List<Staff> GetAvailableStaff(StaffFilter filter)
	{
		if (filter == null)
		{
			List<Staff> staff = DataManager.Instance.Staff.FindAll(s => s.ClubID != 0);
			return staff;
		}
		else
        {
			List<Staff> staff = DataManager.Instance.Staff.FindAll(p => p.ClubID != 0);

			return staff.FindAll(s =>
			{
				if (s.GetClub() == GameManager.Instance.GetMyClub() && s.GetClub() != null)
					return false;

				if (!string.IsNullOrEmpty(filter._name))
				{
					if (!s.Name.Contains(filter._name))
						return false;
				}

				if (filter._staffRole != StaffType.Max)
				{
					if (s.Position != filter._staffRole )
						return false;
				}

				if(filter.contractStatus.Equals("Under Contract", StringComparison.CurrentCultureIgnoreCase))
                {
					if (s.GetClub() == null)
						return false;
				}
				else if (filter.contractStatus.Equals("Free Agent", StringComparison.CurrentCultureIgnoreCase))
				{
					if (s.GetClub() != null)
						return false;
				}
				
				if(s.Wage != 0)
                {
					if (s.Wage < filter._minWage || s.Wage > filter._maxWage)
						return false;
				}

				if (filter._minRating > 0 || filter._maxRating < 100)
				{
					if (s.Rating < filter._minRating || s.Rating > filter._maxRating)
						return false;
				}

				// Extra Filters

				if (filter._interested && !s.IsStaffMemberAtractedToClub(GameManager.Instance.GetMyClub()))
					return false;

				return true;
			});
		}
	}

	/// <summary>
	/// Records a move only if the joining or the leaving club plays in a league in the same country
	/// as the reference league, or in a tier 1 league. The reference league is the player club's
	/// current league, or the English top league when there is no player club.
	/// </summary>
	public static void AddToGlobalTransferHistory(Staff transferStaff, DateTime transferDate, Club transferFrom, Club transferTo, int term)
    {
		//global transfers
		//get current league
		League currentLeague;

		if (GameManager.Instance.GetMyClub() != null)
			currentLeague = GameManager.Instance.GetMyClub().GetCurrentLeague();
		else
			currentLeague = CompetitionManager.GetLeague(Country.England, 1);

		// A null club on either side leaves that side out of the test below.
		League transferToLeague = (transferTo == null) ? null : transferTo.GetCurrentLeague();
		League transferFromLeague = (transferFrom == null) ? null : transferFrom.GetCurrentLeague();
		//if the two clubs are in your country, add to lists
		//OR if either are in the top division of any country.
		if (transferToLeague != null && (currentLeague._country == transferToLeague._country || transferToLeague._tier == 1) ||
			 (transferFromLeague != null &&(currentLeague._country == transferFromLeague._country || transferFromLeague._tier == 1)))
		{
			StaffTransferHistory historyItem = new StaffTransferHistory();
			historyItem.AddTransfer(transferStaff, transferDate, transferFrom, transferTo, term);
			globalStaffTransferHistory.Add(historyItem);
		}
	}

	/// <summary>
	/// Keeps only moves from the last three days, removing from the end so earlier indexes stay
	/// valid.
	/// </summary>
	public static void UpdateGlobalStaffTransferHistory()
	{
		//update global transfers
		if (globalStaffTransferHistory.Count > 0)
		{
			for (int i = globalStaffTransferHistory.Count - 1; i >= 0; i--)
		    {
				if ((DateManager.GetDate() - globalStaffTransferHistory[i].timeStamp).Days > 3)
				{
					globalStaffTransferHistory.Remove(globalStaffTransferHistory[i]);
				}
			
			}
        }

	}

	public static List<StaffTransferHistory> GetGlobalStaffTransferHistory()
    {
		return globalStaffTransferHistory;
    }

	/// <summary>
	/// Daily housekeeping covers bids and history only; searches and offers are processed by their
	/// own methods.
	/// </summary>
	public static void DailyUpdate()
	{
		//check if any player bids are no longer valid
		UpdatePlayerBids();
		UpdateGlobalStaffTransferHistory();
	}
}
