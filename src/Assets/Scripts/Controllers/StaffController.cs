/*
 * Keeps one staff member in each of seven positions for a club and runs that club's hiring,
 * firing, contract and wage logic around them. Initialise loads the club's staff from DataManager,
 * keeps one person per position and fills any gap with a generated caretaker whose StaffID is -1;
 * the rest of the code treats that -1 as a vacancy. ProcessStaffActions turns vacancies into
 * StaffSearchRequests in StaffTransferMarket. For AI clubs it then scores the applicants and makes
 * offers, and Hire later places the chosen person in the slot. Fire, StaffReview and
 * RenegotiateContracts empty slots again, each time refilling them with a caretaker. Initialise
 * must run first, because every other method relies on _parentClub and on slots that are already
 * filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the staff array and the open searches for one club. Slots are indexed by the integer value
/// of StaffType.
/// </summary>
public class StaffController
{
	public StaffController()
	{
	}

	/// <summary>
	/// Must be called before any other method. It sets _parentClub and ensures that every slot
	/// holds someone, either real staff or a caretaker.
	/// </summary>
	public void Initialise(Club parentClub)
	{
		_parentClub = parentClub;

		List<Staff> clubStaff = DataManager.Instance.Staff.FindAll((Staff s) => { return s.ClubID == _parentClub.ClubID; });

		bool staffFixed = false;
		// If the club has several staff in one position, only the first in list order is kept and
		// the others are retired. For example, two coaches leaves the first coach in place.
		for (int i = 0; i < 7; i++)
		{
			if (clubStaff.Where(s => (int)s.Position == i).Count() > 1)
			{
				List<Staff> l = clubStaff.Where(s => (int)s.Position == i).ToList();

				for (int j = 1; j < l.Count; j++)
				{
					l[j].Retire();
				}

				staffFixed = true;
			}
		}

		if (staffFixed)
		{
			// The list is read again from DataManager after any retirements, so the slot lookup
			// below sees the data as Retire left it.
			clubStaff = DataManager.Instance.Staff.FindAll((Staff s) => { return s.ClubID == _parentClub.ClubID; });
		}

		_allStaff[(int)StaffType.Manager] = clubStaff.FirstOrDefault(s => s.Position == StaffType.Manager);
		_allStaff[(int)StaffType.AssistantManager] = clubStaff.FirstOrDefault(s => s.Position == StaffType.AssistantManager);
		_allStaff[(int)StaffType.Coach] = clubStaff.FirstOrDefault(s => s.Position == StaffType.Coach);
		_allStaff[(int)StaffType.Physiotherapist] = clubStaff.FirstOrDefault(s => s.Position == StaffType.Physiotherapist);
		_allStaff[(int)StaffType.AcademyManager] = clubStaff.FirstOrDefault(s => s.Position == StaffType.AcademyManager);
		_allStaff[(int)StaffType.Scout] = clubStaff.FirstOrDefault(s => s.Position == StaffType.Scout);
		_allStaff[(int)StaffType.CommercialManager] = clubStaff.FirstOrDefault(s => s.Position == StaffType.CommercialManager);

		for (int i = 0; i < _allStaff.Length; i++)
		{
			if (_allStaff[i] == null)
			{
				// An empty position gets a generated caretaker, so the slots are filled after this
				// loop.
				_allStaff[i] = CreateCaretaker((StaffType)i);
			}
			
			if (_allStaff[i] != null)
			{
				_allStaff[i].SetClub(_parentClub);
				_allStaff[i].InitialiseContract();
			}
		}
	}

	/// <summary>
	/// Only slots whose wage is still 0 get one, so wages that were loaded or set earlier are kept.
	/// </summary>
	public void InitialiseWages()
	{
		for (int i = 0; i < _allStaff.Length; i++)
		{
			if (_allStaff[i] != null && _allStaff[i].Wage == 0)
			{
				// The budget is multiplied by a share of 6% plus 0.25% per rating point above the
				// club rating, then divided by 52 and scaled by the position modifier. The Max
				// call keeps the share from dropping below 3%. Example: a budget of 1,000,000,
				// staff rating 60 and club rating 50 give 0.085 × 1,000,000 / 52 ≈ 1634 before the
				// modifier. A staff rating of 30 would give -0.05, which is clamped so the share
				// becomes 0.03.
				_allStaff[i].Wage = (int)(_parentClub._financeController.GetTotalWageBudget() * 
					(0.06f + Mathf.Max((_allStaff[i].Rating - _parentClub.GetClubRating()) * 0.0025f, -0.03f)) /
					52f * Staff.GetWageModifier(_allStaff[i].Position));
			}
		}
	}

	/// <summary>
	/// The literal indices 0 to 6 follow the same order that Initialise uses when it casts
	/// StaffType to an index. A role outside those seven cases returns null.
	/// </summary>
	public Staff GetStaffMember(StaffType role)
	{
		Staff s = null;
		switch (role)
		{
		case StaffType.Manager : s = _allStaff[0]; break;
			case StaffType.AssistantManager: s = _allStaff[1]; break;
			case StaffType.Coach: s = _allStaff[2]; break;
			case StaffType.Physiotherapist: s = _allStaff[3]; break;
			case StaffType.AcademyManager: s = _allStaff[4]; break;
			case StaffType.Scout: s = _allStaff[5]; break;
			case StaffType.CommercialManager: s = _allStaff[6]; break;
		}
		if (s != null)
		{
			return s;
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Returns the live array, not a copy, so a caller that writes to it changes this controller's
	/// slots.
	/// </summary>
	public Staff[] GetAllStaff()
	{
		return _allStaff;
	}

	public static string GetStaffRoleString(StaffType role)
	{
		switch (role)
		{
			case StaffType.Manager: return I2.Loc.ScriptLocalization.Manager;
			case StaffType.AssistantManager: return I2.Loc.ScriptLocalization.Assistant_Manager;
			case StaffType.Coach: return I2.Loc.ScriptLocalization.Head_Coach;
			case StaffType.Physiotherapist: return I2.Loc.ScriptLocalization.Physio;
			case StaffType.AcademyManager: return I2.Loc.ScriptLocalization.AcademyManager;
			case StaffType.Scout: return I2.Loc.ScriptLocalization.Scout;
			case StaffType.CommercialManager: return I2.Loc.ScriptLocalization.CommercialMan;
		}
		return null;
	}

	/// <summary>
	/// Works out the plain mean of the filled slots and truncates it. Example: six staff rated 50
	/// and one rated 57 give 357 / 7 = 51.
	/// </summary>
	public int GetStaffRating()
	{
		float r = 0.0f;
		float total = 0.0f;

		for (int i = 0; i < 7; i++)
		{
			Staff s = GetStaffMember((StaffType)i);
			if (s != null)
			{
				total += s.Rating;
				r += 1.0f;
			}
		}

		return (int)(total / r);
	}

	/// <summary>
	/// The weights are 3, 2, 2, 1, 1, 2 and 2 for manager, assistant, coach, scout, physio, academy
	/// and commercial. They add up to 13, so dividing by 13 gives a weighted mean on the same scale
	/// as a single rating; all seven rated 50 give 50. No slot is checked for null, so every slot
	/// must be filled.
	/// </summary>
	public float GetWeightedStaffRating()
	{
		float r = 0.0f;
		// manager is 3x contribution, academy and commercial managers are 2x contribution
		Staff s;
		s = GetStaffMember(StaffType.Manager);
		r += s.Rating * 3.0f;
		s = GetStaffMember(StaffType.AssistantManager);
		r += s.Rating * 2.0f;
		s = GetStaffMember(StaffType.Coach);
		r += s.Rating * 2.0f;
		s = GetStaffMember(StaffType.Scout);
		r += s.Rating * 1.0f;
		s = GetStaffMember(StaffType.Physiotherapist);
		r += s.Rating * 1.0f;
		s = GetStaffMember(StaffType.AcademyManager);
		r += s.Rating * 2.0f;
		s = GetStaffMember(StaffType.CommercialManager);
		r += s.Rating * 2.0f;

		r /= 13;

		return r;
	}

	/// <summary>
	/// The user's club works through the market requests shared with StaffTransferMarket, while AI
	/// clubs score applicants locally.
	/// </summary>
	public void ProcessStaffActions(bool myClub)
	{
		if (!myClub)
		{	
			ProcessSearchRequests(myClub);
		}
		else
		{
			ProcessSearchRequestsForMyClub();
		}
	}

	public int GetTotalStaffWage()
	{
		int amount = 0;

		for (int i = 0; i < 7; i++)
		{
			if (_allStaff[i] != null)
			{
				amount += _allStaff[i].Wage;
			}
		}

		return amount;
	}

	/// <summary>
	/// Sets morale for every filled slot, caretakers included.
	/// </summary>
	public void MaxStaffMorale()
	{
		for (int i = 0; i < 7; i++)
		{
			if (_allStaff[i] != null)
			{
				_allStaff[i].Morale = 100f;
			}
		}
	}
	public void BoostStaffMorale()
	{
		for (int i = 0; i < 7; i++)
		{
			if (_allStaff[i] != null)
			{
				_allStaff[i].AdjustMorale(20f);
			}
		}
	}

	private Staff CreateCaretaker(StaffType position)
	{
		Staff staff = new Staff();
		staff.Name = I2.Loc.ScriptLocalization.Caretaker;
		staff.PreferredPlaystyle = _parentClub.PlayingStyle;
		staff.DateOfBirth = DateManager.GetDate().AddDays(-365 * UnityEngine.Random.Range(30, 61)).ToString("M/d/yyyy");
		staff.PreferredFormation = (FormationID)UnityEngine.Random.Range(0, 12);
		staff.Mentality = UnityEngine.Random.Range(0, 3);
		staff.Tactic = UnityEngine.Random.Range(0, 3);
		staff.Personality = UnityEngine.Random.Range(1, 6);
		staff.Nationality = Utils.GetNationality(_parentClub.Country);
		staff.StaffID = -1;
		staff.Morale = UnityEngine.Random.Range(50f, 75f);
		// Rating is 30 plus 5 per tier step below 6, plus 2 either way. Tier 1 gives 53 to 57 and
		// tier 5 gives 33 to 37.
		staff.Rating = 30 + ((6 - _parentClub.Tier) * 5) + UnityEngine.Random.Range(-2, 3);
		staff.Wage = (int)(staff.GetMinimumWage() * 1.5f);
		staff.Position = position;
		staff.SetClub(_parentClub);
        staff._avatarID = Avatar.GetRandomSeed(0, 3);

		return staff;
	}
	
	/// <summary>
	/// Copies the assistant manager's style, formation, tactics, personality and nationality, and
	/// sets the rating to 80% of the assistant's. An assistant rated 62 gives 49.6, truncated to
	/// 49. If no assistant is found, a fully random caretaker is built instead.
	/// </summary>
	private Staff CreateCaretakerFromAssistantManager(StaffType position)
	{
		Staff assMan = _parentClub.GetStaffMember(StaffType.AssistantManager);

		if (assMan == null) return CreateCaretaker(position);

		Staff staff = new Staff();
		staff.Name = I2.Loc.ScriptLocalization.Caretaker;
		staff.PreferredPlaystyle = assMan.PreferredPlaystyle;
		staff.DateOfBirth = DateManager.GetDate().AddDays(-365 * UnityEngine.Random.Range(30, 61)).ToString("M/d/yyyy");
		staff.PreferredFormation = assMan.PreferredFormation;
		staff.Mentality = assMan.Mentality;
		staff.Tactic = assMan.Tactic;
		staff.Personality = assMan.Personality;
		staff.Nationality = assMan.Nationality;
		staff.StaffID = -1;
		staff.Morale = UnityEngine.Random.Range(50f, 75f);
		staff.Rating = (int)(assMan.Rating * 0.8f);
		staff.Wage = (int)(staff.GetMinimumWage() * 1.5f);
		staff.SetClub(_parentClub);
		staff.Position = position;
        staff._avatarID = Avatar.GetRandomSeed(0, 3);

		return staff;
	}

	/// <summary>
	/// For the user's club the requests live in StaffTransferMarket and are looked up there for
	/// each position. Vacant or caretaker slots get a request, either a new three-day one or an
	/// inactive one switched back on. Filled slots have their request closed and removed.
	/// </summary>
	private void ProcessSearchRequestsForMyClub()
	{
		Club myClub = GameManager.Instance.GetMyClub();

		for (int i = 0; i < 7; i++)
		{
			StaffSearchRequest s = StaffTransferMarket.DoesRequestExistForClub(myClub, (StaffType)i);
			if (_allStaff[i] == null || _allStaff[i].StaffID == -1)
			{
				// add a search for this member.
				if (s == null)
				{
					StaffSearchRequest ssrA = new StaffSearchRequest();
					ssrA._active = true;
					ssrA._requesteeID = myClub.ClubID;
					ssrA._requestee = myClub;
					ssrA._type = (StaffType)i;
					ssrA._searchDuration = 3;
					StaffTransferMarket.AddSearchRequest(ssrA);
					_currentSearches.Add(ssrA);
				}
				else
				{
					if (s._active == false)
					{
						s._active = true;
						s._stage = TransferStage.Searching;
					}
				}
			}
			else
			{
				// remove the search as the member is still hired
				if (s != null)
				{
					s._active = false;
					s._stage = TransferStage.AwaitingDeletion;
					s._rejectees.Clear();
					StaffTransferMarket.RemoveSearchRequest(s);
				}
			}
		}

		// process the search
		StaffTransferMarket.ProcessSearchesForMyClub();
	}
	
	/// <summary>
	/// First opens a request for every vacant or caretaker position that has none in
	/// _currentSearches. Then it scores the applicants of each search the market has finished,
	/// meaning inactive, with applicants, at stage ApplicantsFound. It makes an offer to the best
	/// scorer, or restarts the search if nobody qualifies.
	/// </summary>
	private void ProcessSearchRequests(bool myClub)
	{
		// if any position is vacant or held by a caretaker, start a search for it.
		for (int i = 0; i < 7; i++)
		{
			if (_allStaff[i] == null || _allStaff[i].StaffID == -1)
			{
				// add a search for this member.
				if (!_currentSearches.Exists(sr => (int)sr._type == i))
				{
					StaffSearchRequest ssr = new StaffSearchRequest();
					ssr._active = true;
					ssr._requesteeID = _parentClub.ClubID;
					ssr._requestee = _parentClub;
					ssr._type = (StaffType)i;
					StaffTransferMarket.AddSearchRequest(ssr);
					_currentSearches.Add(ssr);
				}
			}
		}

		bool dismiss = false;

		// check for finished searches.
		for (int i = _currentSearches.Count - 1; i >= 0; i--)
		{
			dismiss = false;

			// if found someone, make an offer.
			if (_currentSearches[i]._active == false && _currentSearches[i]._applicants.Count > 0 && _currentSearches[i]._stage == TransferStage.ApplicantsFound)
			{
				// A search longer than 14 days sets dismiss, which raises both the wage and the
				// fee offered by 20%.
				if (_currentSearches[i]._totalDays > 14)
				{
					dismiss = true;
				}

				int thisApplicantScore = 0;
				int bestApplicantScore = -10000;
				int bestApplicant = -1;

				int idealWage = 0;
				int idealFee = 0;

				int maxApplicants = 2 + _currentSearches[i]._rejectees.Count;
				if (maxApplicants > 7)
				{
					maxApplicants = 7;
				}

				// iterate through and check list for the best option.
				for (int j = 0; j < _currentSearches[i]._applicants.Count; j++)
				{
					thisApplicantScore = 0;

					// add points if they are the same nationality.
					if (_currentSearches[i]._applicants[j]._staff.Nationality == Utils.GetNationality(_parentClub.Country))
					{
						thisApplicantScore += _parentClub.Tier;
					}

					// one point if they are the same play style
					if (_currentSearches[i]._applicants[j]._staff.PreferredPlaystyle == _parentClub.PlayingStyle)
					{
						thisApplicantScore += 1;
					}

					// Uses the same 6% plus 0.25% per rating point formula as InitialiseWages, but
					// with the initial wage budget and no lower clamp.
					idealWage = (int)(_parentClub._financeController.GetInitialWageBudget() * 
						(0.06f + (_currentSearches[i]._applicants[j]._staff.Rating - _parentClub.GetClubRating()) * 0.0025f) /
						52f * Staff.GetWageModifier(_currentSearches[i]._applicants[j]._staff.Position));

					// reject them if the are too good for this club based on desired wage for their rating.
					if (idealWage < _currentSearches[i]._applicants[j]._staff.GetMinimumWage())
					{
						_currentSearches[i]._rejectees.Add(_currentSearches[i]._applicants[j]._staffID);
						continue;
					}

					// subtract points based on remaining wage if we were to add this person
					float remainingWage = _parentClub._financeController.GetRemainingWageBudget(true) - idealWage;
					// The wage of whoever now holds the position is added back, since hiring would
					// replace that wage.
					if (_allStaff[(int)_currentSearches[i]._applicants[j]._staff.Position] != null)
						remainingWage += _allStaff[(int)_currentSearches[i]._applicants[j]._staff.Position].Wage;

					// subtract points based on the difference of the club's rating and this person's rating.
					float ratingDiff = _currentSearches[i]._applicants[j]._staff.Rating - _parentClub.GetClubRating();

					// two points if they are within the wage budget.
					if (remainingWage > 0)
					{
						thisApplicantScore += 2;
					}
					else
					{
						// Being over budget costs 4 points plus 1 point per 0.1% of the weekly
						// wage budget overspent. Example: overspending 500 on a weekly budget of
						// 100,000 gives 0.005 / 0.001 = 5, so the score drops by 9.
						thisApplicantScore -= 4 + (int)(-remainingWage / _parentClub._financeController.GetWeeklyWageBudget() / 0.001f);
					}
                    
					// if they are not a free agent, they are a little bit less attractive
					// because we have to go through a transfer process
					if (_currentSearches[i]._applicants[j]._staff.ClubID != 159)
					{
						thisApplicantScore -= 5;

						// The fee is the wage scaled by 1 plus 5% per rating point above the club,
						// truncated, then multiplied by GetRemainingContract() + 10 and halved in
						// integer arithmetic. Example: wage 1000, rating difference 4 and
						// remaining contract 2 give 1200 × 12 / 2 = 7200.
						idealFee = (int)(idealWage * (1f + (_currentSearches[i]._applicants[j]._staff.Rating - _parentClub.GetClubRating()) * 0.05f)) * (_currentSearches[i]._applicants[j]._staff.GetRemainingContract() + 10) / 2;

						// raise the amounts if the search has gone on for a while.
						if (dismiss)
						{
							idealWage = (int)(idealWage * 1.2f);
							idealFee = (int)(idealFee * 1.2f);
						}

						// if their wage is much greater than what we presented, subtract points.
						if (idealWage < _currentSearches[i]._applicants[j]._staff.Wage)
						{
							thisApplicantScore -= 10;
						}

						// skip them if we can't afford the fee.
						if (idealFee > _parentClub._financeController.GetRemainingTransferBudget(true))
						{
							// An unaffordable fee skips the applicant without adding them to the
							// rejectees, so they can appear again in a later search.
							continue;
						}
					}
					
					// based on their rating, add extra points
					if (ratingDiff > 0)
					{
						thisApplicantScore += (int)(ratingDiff + 1);
					}
					else
					{
						thisApplicantScore += (int)(ratingDiff) * 2 - 1;
					}

					// if this applicant's better than the last one, make a note of him.
					if (thisApplicantScore > bestApplicantScore)
					{
						bestApplicantScore = thisApplicantScore;
						bestApplicant = j;
					}
				}

				if (bestApplicant >= 0)
				{
					StaffTransferOffer sto = new StaffTransferOffer();
					sto._linkedRequestID = _currentSearches[i]._requestID;
					sto._linkedRequest = _currentSearches[i];
					sto._clubID = _parentClub.ClubID;
					sto._club = _parentClub;
					// The wage and fee are computed again from the formulas, not taken from the
					// loop's variables, so the loop's own 20% raise does not apply twice. The
					// raise below is applied once.
					sto._wageAmount = (int)(_parentClub._financeController.GetInitialWageBudget() * 
						(0.06f + (_currentSearches[i]._applicants[bestApplicant]._staff.Rating - _parentClub.GetClubRating()) * 0.0025f) /
						52f * Staff.GetWageModifier(_currentSearches[i]._applicants[bestApplicant]._staff.Position));
					if (_currentSearches[i]._applicants[bestApplicant]._staff.ClubID != 159)
					{
						sto._feeAmount = (int)(sto._wageAmount * (1f + (_currentSearches[i]._applicants[bestApplicant]._staff.Rating - _parentClub.GetClubRating()) * 0.05f)) *
							(_currentSearches[i]._applicants[bestApplicant]._staff.GetRemainingContract() + 10) / 2;
					}
					else
					{
						// free agents cost no fee.
						sto._feeAmount = 0;
					}																										

					// raise the amounts if the search has gone on for a while.
					if (dismiss)
					{
						sto._wageAmount = (int)(sto._wageAmount * 1.2f);
						sto._feeAmount = (int)(sto._feeAmount * 1.2f);
					}
					
					// round to a significant figure
					sto._feeAmount = (int)Utils.RoundToSignificantFigure(sto._feeAmount);
					
					// Holding back the fee now keeps the same transfer funds from being promised
					// to another offer.
					_parentClub._financeController.WitholdTransferFunds(sto._feeAmount);

					StaffTransferMarket.MakeOffer(_currentSearches[i]._applicants[bestApplicant]._staff, sto);
					
					_currentSearches[i]._stage = TransferStage.OfferMade;
				}
				else
				{
					// nobody is suitable, restart the search.
					_currentSearches[i]._stage = TransferStage.Searching;
					_currentSearches[i]._active = true;
				}
				
				// Applicants are cleared in both branches, so a restarted search collects a fresh
				// list.
				_currentSearches[i]._applicants.Clear();
			}
		}
	}

	/// <summary>
	/// The commercial manager's rating is scaled to a fraction, so 70 gives 0.7. With that slot
	/// empty, the manager counts at 0.0075 per point.
	/// </summary>
	public float GetCommercialLevel()
	{
		if (_allStaff[6] != null)
		{
			return _allStaff[6].Rating * 0.01f;
		}
		else
		{
			return _allStaff[0].Rating * 0.0075f;
		}
	}

	/// <summary>
	/// Returns the coach's rating unscaled. With that slot empty, it returns 75% of the manager's
	/// rating.
	/// </summary>
	public float GetCoachingLevel()
	{
		if (_allStaff[2] != null)
		{
			return _allStaff[2].Rating;
		}
		else
		{
			return _allStaff[0].Rating * 0.75f;
		}
	}

	/// <summary>
	/// A hiree who has a club is paid for with the transfer fee and removed from that club through
	/// its own Fire, with no severance and no retirement. That replaces them there with a caretaker
	/// before they are placed here.
	/// </summary>
	public void Hire(Staff hiree, int wage, int fee, int term = 2)
	{
		// The old club is captured before SetClub changes it, so the history entry at the end can
		// still name it.
		Club oldClub = hiree.GetClub();
		int newPos = (int)hiree.Position;

		if (hiree.GetClub() != null)
		{
			_parentClub._financeController.PayTransferFee(hiree.GetClub(), fee, true);
			hiree.GetClub()._staffController.Fire(hiree, false, false, false);
		}

		hiree.SetClub(_parentClub);

		// The slot is expected to hold a caretaker. A real occupant with StaffID 0 or above is
		// logged as an error, but is still detached and replaced.
		if (_allStaff[newPos] != null)
		{
			if (_allStaff[newPos].StaffID >= 0)
			{
				Debug.LogError("Hiring staff member for non vacant position");
			}
			_allStaff[newPos].SetClub(null);
		}

		_allStaff[newPos] = hiree;
		_allStaff[newPos].Wage = wage;
		// The contract runs from today to 1 July of the year that is term years ahead.
		hiree.SetContract(DateManager.GetDate(), new DateTime(DateManager.GetDate().Year + term, 7, 1));
		// pay 10% of the total amount as an agent fee
		_parentClub._financeController.PayAgentFee((wage * term * 12) / 10);
		// The finished search for this position is dropped both locally and from the market.
		StaffSearchRequest request = _currentSearches.FirstOrDefault(sr => sr._type == hiree.Position);
		if (request != null)
		{
			request._stage = TransferStage.AwaitingDeletion;
			_currentSearches.Remove(request);
			StaffTransferMarket.RemoveSearchRequest(request);
		}

		// if this was the user, do all the mails etc
		if (_parentClub == GameManager.Instance.GetMyClub())
		{
			if ((int)hiree.Position == 0)
			{
				// manager!
				// if his rating is better by more than two, new manager appointment 1.
				// if it is below that, appointment 3.
				if (hiree.Rating > _parentClub.GetClubRating() + 2)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewManagerAppointment1, -1, null, 1);
				}
				else if (hiree.Rating < _parentClub.GetClubRating() + 2)
				{
					Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewManagerAppointment3, -1, null, 1);
				}

                MoraleManager.UpdateMoraleAfterHiringManager();
                DataManager.Instance.CurrentUser.ClearCurrentManagerRecords();

				PanelManager.Instance.ShowTickerTapeMessage(hiree, TickerTapeEntry.TickerTapePanelType.ManagerThanks, null, I2.Loc.ScriptLocalization.ButtonOkay, 1);

                DataManager.Instance.CurrentUser.ForceManagerToMatchYourPlayStyle = 0;

				// The play-style prompt appears only for a real hire (not a caretaker) whose style
				// differs from the user's, and only when GetTimeInCurrentJob() is above 1.
				// Personality 5 gets the refusal message instead.
				if (hiree.StaffID != -1 && DataManager.Instance.CurrentUser.PreferredPlaystyle != hiree.PreferredPlaystyle && DataManager.Instance.CurrentUser.GetTimeInCurrentJob() > 1)
				{
					// manager wants to change player play style
					if (hiree.Personality != 5)
					{
						PanelManager.Instance.ShowTickerTapeMessage(hiree, TickerTapeEntry.TickerTapePanelType.ManagerAdoptPlaystyle, I2.Loc.ScriptLocalization.BtnNo, I2.Loc.ScriptLocalization.BtnYes, 1);
					}
					else
					{
						// this manager is stubborn and won't change tactics
						PanelManager.Instance.ShowTickerTapeMessage(hiree, TickerTapeEntry.TickerTapePanelType.ManagerWontAdoptPlaystyle, null, I2.Loc.ScriptLocalization.ButtonOkay, 1);
					}
				}
				
				CheckManagerWantsStaff(hiree, true);
				
				// a random first-team player reacts to a much better manager
				if (hiree.Rating > _parentClub.GetClubRating() + 4)
				{
					List<Player> players = _parentClub._squadController.GetFirstStringPlayers();
					if (players.Count > 0)
					{
						int rand = UnityEngine.Random.Range(0, players.Count);
						{
							PanelManager.Instance.ShowTickerTapeMessage(players[rand], TickerTapeEntry.TickerTapePanelType.ImpressedWithManager, null, I2.Loc.ScriptLocalization.ButtonOkay, 7, hiree.StaffID);
						}
					}
				}
			}
			else
			{
				if (hiree.Position == StaffType.Coach)
				{
					DataManager.Instance.CurrentUser.ForceCoachToMatchYourPlayStyle = 0;
				}
				
				MoraleManager.UpdateMoraleAfterHiringStaff(hiree);
			}
			
			// Applications for manager, assistant, coach and academy roles are cleared as
			// StaffJobApply, and those for the other roles as StaffJobApply2.
			if ((int)hiree.Position == 0 || hiree.Position == StaffType.AssistantManager || hiree.Position == StaffType.Coach || hiree.Position == StaffType.AcademyManager)
			{
				MailManager.ClearMailForRole(Mail.MailType.StaffJobApply, hiree.Position);
			}
			else
			{
				MailManager.ClearMailForRole(Mail.MailType.StaffJobApply2, hiree.Position);
			}
			
			MailManager.ClearMailForRole(Mail.MailType.ManagerStaffRecommend, hiree.Position);
		}
		
		// add to the global transfer list so we can display it in the history tab.
		StaffTransferMarket.AddToGlobalTransferHistory(hiree, DateManager.GetDate(), oldClub, _parentClub, term);
	}
	
	/// <summary>
	/// The check is throttled through CurrentUser.LastManagerStaffCheck, which is shared by every
	/// club. It is skipped when that value is set and fewer than 6 weeks have passed. A run stores
	/// the next week, so a check in week 10 blocks further checks until week 17.
	/// </summary>
	public void CheckManagerWantsStaff(Staff newManager, bool forNewManager)
	{
		if (DataManager.Instance.CurrentUser.LastManagerStaffCheck > 0 && (DateManager.GetWeek() - DataManager.Instance.CurrentUser.LastManagerStaffCheck) < 6)
		{
			return;
		}
		
		int numSoFar = 0;
		for (int i = 0; i < _allStaff.Length; i++)
		{
			if (_allStaff[i] == null || _allStaff[i].StaffID == -1)
				continue;
			
			if ((int)_allStaff[i].Position != 0)
			{
				// Real non-manager staff rated more than 4 below the manager are flagged. With a
				// manager rated 70, a rating of 65 is flagged and 66 is not. The first flagged
				// person gets the first message type and any later ones get the second.
				if (_allStaff[i].Rating < newManager.Rating - 4)
				{
					if (numSoFar == 0)
					{
						PanelManager.Instance.ShowTickerTapeMessage(newManager, TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted, I2.Loc.ScriptLocalization.Reject, I2.Loc.ScriptLocalization.AGREE, 3, _allStaff[i].StaffID);
					}
					else
					{
						PanelManager.Instance.ShowTickerTapeMessage(newManager, TickerTapeEntry.TickerTapePanelType.ManagerStaffNotWanted2, I2.Loc.ScriptLocalization.Reject, I2.Loc.ScriptLocalization.AGREE, 3, _allStaff[i].StaffID);
					}
					
					numSoFar++;
				}
			}
		}

		DataManager.Instance.CurrentUser.LastManagerStaffCheck = DateManager.GetWeek() + 1;
	}
	
	public int GetDefaultSeverence(Staff staff)
	{
		return staff.GetDefaultSeverence();
	}

	/// <summary>
	/// myClub is computed before the slot is detached, since SetClub(null) changes what GetClub
	/// returns. Severance is paid only if the firee is found in a slot.
	/// </summary>
	public void Fire(Staff firee, bool severance, bool retiring, bool firedByBoard = false)
	{
		if (firee == null) return;

		bool myClub = firee.GetClub() == GameManager.Instance.GetMyClub();

		for (int i = 0; i < _allStaff.Length; i++)
		{
			if (_allStaff[i] == firee)
			{
				if (severance)
				{
					_parentClub._financeController.PaySeverance(GetDefaultSeverence(firee));
				}
				_allStaff[i].SetClub(null);
				// The slot is cleared before the caretaker is built. If the assistant manager is
				// the one being fired and the club's lookup reads this array, the fallback random
				// caretaker is built instead.
				_allStaff[i] = null;
				_allStaff[i] = CreateCaretakerFromAssistantManager(firee.Position);
				break;
			}
		}
		
		// Anyone over 65 retires whatever the retiring flag says.
		if (retiring || firee.GetAge() > 65)
		{
			firee.Retire();
		}
		
		if (myClub)
		{
			if ((int)firee.Position == 0)
			{
				MoraleManager.UpdateMoraleAfterSackingManager(firedByBoard, firee.Rating);
                DataManager.Instance.CurrentUser.ClearCurrentManagerRecords();

				// A manager who left on his own, not by the board and with no severance, makes
				// news only if rated at least 3 above the club. A sacking reports the higher
				// headline from 4 above the club and the lower one otherwise.
				if (!firedByBoard && !severance)
				{
					if (firee.Rating >= GameManager.Instance.GetMyClub().GetClubRating() + 3)
					{
						Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Managerleaves, firee.StaffID, null, 1);
					}
				}
				else
				{
					if (firee.Rating >= GameManager.Instance.GetMyClub().GetClubRating() + 4)
					{
						Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Managersacked1, firee.StaffID, null, 1);
					}
					else if (firee.Rating < GameManager.Instance.GetMyClub().GetClubRating() + 4)
					{
						Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.Managersacked3, firee.StaffID, null, 1);
					}
				}
			}
			else
			{
				MoraleManager.UpdateMoraleAfterLosingStaff(firee, firedByBoard);
			}

			StaffTransferMarket.AddToGlobalTransferHistory(firee, DateManager.GetDate(), _parentClub, null, 0);

			TickerTapeList.RemoveEntriesFromStaff(firee);
		}
	}

	/// <summary>
	/// Only AI clubs whose manager is real and whose GetRankDifference() is 8 or more can sack him.
	/// </summary>
	public void StaffReview(int reviewIndex)
	{
		if (_parentClub.IsDummy()) return;

		if (_allStaff[0].StaffID != -1 && _parentClub != GameManager.Instance.GetMyClub() && _parentClub.GetRankDifference() >= 8)
		{
			// don't get sacked from your first job in the season.
			if (_allStaff[0] != null && _allStaff[0].GetTimeInJob() > DateManager.GetDayIndex())
			{
				int sackingRoll = UnityEngine.Random.Range(0, 100);

				// The chance in percent is reviewIndex × BoardStyle × 5. Review 2 with board style
				// 3 gives a roll below 30 out of 0 to 99, which is a 30% chance. The assistant and
				// coach then each go on a separate 50% roll.
				if (sackingRoll < reviewIndex * _parentClub.BoardStyle * 5)
				{
					Fire(_allStaff[0], true, _allStaff[0].RetirementRoll());
					// maybe fire the assistant
					if (_allStaff[1] != null && UnityEngine.Random.Range(0, 100) < 50)
					{
						Fire(_allStaff[1], true, _allStaff[1].RetirementRoll());
					}
					// or the coach
					if (_allStaff[2] != null && UnityEngine.Random.Range(0, 100) < 50)
					{
						Fire(_allStaff[2], true, _allStaff[2].RetirementRoll());
					}
				}
			}
		}
	}

	/// <summary>
	/// Ratings are compared against the user's club manager, but the staff checked are this
	/// controller's slots. Each branch fires only on the single day when the remaining days equal
	/// its offset from the ideal length, and the else-if chain sends at most one message per person
	/// per call. Example with an ideal length of 90: day 155 sends the not-needed mail, 125 the
	/// request to keep better staff, 120 wants or doesn't want a deal, 91 the manager contract
	/// prompt, and 89 the unhappy mail.
	/// </summary>
	public void CheckForAndWarnAboutEndingContracts()
	{
		Club myClub = GameManager.Instance.GetMyClub();
		Staff manager = myClub._staffController.GetStaffMember(StaffType.Manager);
		float managerRating = manager.Rating;

		for (int i = 0; i < _allStaff.Length; i++)
		{
			if (_allStaff[i] != null && _allStaff[i].StaffID != -1)
			{
				// get the person's preferred contract length.
				int idealLength = _allStaff[i].GetDaysToContractDeadline();
				int contractLeft = _allStaff[i].GetRemainingContractDays();

				// the deadline has just passed
				if (contractLeft == (idealLength - 1))
				{
					// staff who wanted a new contract are unhappy that none was offered.
					if (_allStaff[i].IsStaffMemberAtractedToNewContract())
					{
						string nm = Utils.GetAgentName((PlayStyle)_allStaff[i].PreferredPlaystyle);
						MailManager.AddMail(Mail.MailType.PlayerUnhappyNoDeal, nm, 30, 0, -2, null, _allStaff[i]);
						MoraleManager.UpdateStaffMoraleAfterRefusedTransferOrContract(_allStaff[i]);
					}
				}
				// one day before the deadline
				else if (contractLeft == (idealLength + 1))
				{
					// if this is the manager who wants a contract, tell the user.
					if (_allStaff[i].Position == StaffType.Manager && _allStaff[i].IsStaffMemberAtractedToNewContract())
					{
						PanelManager.Instance.ShowTickerTapeMessage(_allStaff[i], TickerTapeEntry.TickerTapePanelType.ManagerContractUp, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewProfile, 0);
					}
				}
				else if (contractLeft == (idealLength + 30))
				{
					// 30 days before the deadline.
					if (_allStaff[i].IsStaffMemberAtractedToNewContract())
					{
						string nm = Utils.GetAgentName((PlayStyle)_allStaff[i].PreferredPlaystyle);
						MailManager.AddMail(Mail.MailType.PlayerWantsDeal, nm, 30, 0, -1, null, _allStaff[i]);
					}
					else
					{
						string nm = Utils.GetAgentName((PlayStyle)_allStaff[i].PreferredPlaystyle);
						MailManager.AddMail(Mail.MailType.PlayeDoesntWantDeal, nm, 30, 0, -1, null, _allStaff[i]);
					}
				}
				else if (contractLeft == (idealLength + 35))
				{
					// the manager asks to keep staff rated above him.
					if (_allStaff[i].Position != StaffType.Manager && _allStaff[i].Rating > managerRating)
					{
						string nm = string.Format("{0}", manager.Name);
						MailManager.AddMail(Mail.MailType.ManagerNewStaffDealRequest, nm, 30, 0, -2, null, _allStaff[i]);
					}
				}
				else if (_allStaff[i].Position != StaffType.Manager && contractLeft == (idealLength + 65))
				{
					// this is someone we don't need.
					if (_allStaff[i].Rating < managerRating * 0.94f)
					{
						string nm = string.Format("{0}", manager.Name);
						MailManager.AddMail(Mail.MailType.ManagerNoNewStaffDealRequest_EmailB, nm, 30, 0, -2, null, _allStaff[i]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Only real staff whose contract expires in the current year are affected. Each call to Fire
	/// replaces the slot with a caretaker whose StaffID of -1 skips the rest of the loop.
	/// </summary>
	public void RenegotiateContracts()
	{
		// the user's staff leave when their contract expires.
		if (_parentClub == GameManager.Instance.GetMyClub())
		{
			for (int i = 0; i < _allStaff.Length; i++)
			{
				if (_allStaff[i] != null && _allStaff[i].StaffID >= 0)
				{
					if (_allStaff[i].GetContractExpiryYear() == DateManager.GetDate().Year)
					{
						MailManager.AddMail(Mail.MailType.ContractExpired, I2.Loc.ScriptLocalization.The_Board, -30, 0, -1, null, _allStaff[i]);
						Fire(_allStaff[i], false, false);
					}
				}
			}
		}
		else
		{
			for (int i = 0; i < _allStaff.Length; i++)
			{
				if (_allStaff[i] != null && _allStaff[i].StaffID >= 0)
				{
					// check if we are currently in a contract year.
					if (_allStaff[i].GetContractExpiryYear() == DateManager.GetDate().Year)
					{
						// older staff may retire.
						if (_allStaff[i].GetAge() >= 65 && _allStaff[i].RetirementRoll())
						{
							Fire(_allStaff[i], false, true);
						}
						else if (_allStaff[i].Rating >= _parentClub.GetClubRating() - 3)
						{
							// if we still need them, offer a new contract. if minimum desired wage is greater than current, sack them.
							int desiredWage = (int)(_parentClub._financeController.GetInitialWageBudget() * 
								(0.065f + (_allStaff[i].Rating - _parentClub.GetClubRating()) * 0.0025f) /
								52f * Staff.GetWageModifier(_allStaff[i].Position));
							
							if (desiredWage > _allStaff[i].Wage && desiredWage > _allStaff[i].GetMinimumWage())
							{
								_allStaff[i].Wage = desiredWage;
								_allStaff[i].ExtendContract(2);
							}
							else
							{
								Fire(_allStaff[i], false, _allStaff[i].RetirementRoll());
							}
						}
						// if they are no longer good enough for the club, let them go.
						else
						{
							Fire(_allStaff[i], false, _allStaff[i].RetirementRoll());
						}
					}
					// if we got promoted, staff want a new wage.
					else if (_parentClub.LastTier > _parentClub.Tier)
					{
						int desiredWage = (int)(_parentClub._financeController.GetInitialWageBudget() * 
							(0.065f + (_allStaff[i].Rating - _parentClub.GetClubRating()) * 0.0025f) /
							52f * Staff.GetWageModifier(_allStaff[i].Position));

						if (desiredWage > _allStaff[i].Wage * 0.9f && desiredWage > _allStaff[i].GetMinimumWage())
						{
							_allStaff[i].Wage = desiredWage;
						}
						else
						{
							Fire(_allStaff[i], false, _allStaff[i].RetirementRoll());
						}
					}
					// wage is under minimum!
					else if (_allStaff[i].Wage < _allStaff[i].GetMinimumWage())
					{
						int desiredWage = (int)(_parentClub._financeController.GetInitialWageBudget() * 
							(0.06f + (_allStaff[i].Rating - _parentClub.GetClubRating()) * 0.0025f) /
							52f * Staff.GetWageModifier(_allStaff[i].Position));

						// give staff a raise.
						if (desiredWage > _allStaff[i].Wage && desiredWage > _allStaff[i].GetMinimumWage())
						{
							_allStaff[i].Wage = desiredWage;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Allows one local search per staff type and returns false for a duplicate. It does not touch
	/// StaffTransferMarket.
	/// </summary>
	public bool AddSearchRequest(StaffSearchRequest request)
	{
		if (_currentSearches.FirstOrDefault(r => r._type == request._type) != null)
			return false;

		_currentSearches.Add(request);
		
		return true;
	}

	/// <summary>
	/// The list is cleared only when removeFromMarket is false. With true, it is left as it is.
	/// </summary>
	public void ClearSearchRequests(bool removeFromMarket)
	{
		if (!removeFromMarket)
		{
			_currentSearches.Clear();
		}
	}

	private Club _parentClub;
	
	/// <summary>
	/// Open searches this club runs. The add paths check the type before adding, so normally there
	/// is one per position.
	/// </summary>
	private List<StaffSearchRequest> _currentSearches = new List<StaffSearchRequest>();
	
	/// <summary>
	/// Seven slots indexed by (int)StaffType. A StaffID of -1 marks a caretaker, which the search
	/// code treats as vacant.
	/// </summary>
	private Staff[] _allStaff = new Staff[7];
}
