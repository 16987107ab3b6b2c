/*
 * Static helpers for list sampling and shuffling, hex colour conversion, currency formatting,
 * rounding, age from a birth date, and turning game enums and integer codes into localized display
 * strings from I2.Loc.ScriptLocalization. No method keeps state; GetAge reads the game's current
 * date from DateManager and the parse culture from DataManager. Overloads chain: string versions
 * parse to int and delegate, Staff and Player versions cast PreferredPlaystyle to PlayStyle and
 * delegate, GetMoraleString relies on GetMoraleState, and RoundToSignificantFigure relies on
 * RoundToIncrement. Unmatched input gives an empty string, null or a default label depending on
 * the method.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

public static class Utils
{
	public static List<T> GetRandomElements<T>(this IEnumerable<T> list, int elementsCount)
	{
		// Each element is sorted by a fresh Guid, which gives a random order; the whole source is
		// enumerated first, and asking for more elements than exist returns all of them.
		return list.OrderBy(arg => Guid.NewGuid())
			.Take(elementsCount)
			.ToList();
	}

	public static string ColorToHex(Color32 color)
	{
		// Alpha is ignored and no prefix is added, so Color32(255, 128, 0, x) becomes "FF8000".
		string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
		return hex;
	}

	public static Color HexToColor(string hex)
	{
		// Null or empty input gives gray rather than throwing.
		if (string.IsNullOrEmpty(hex)) return Color.gray;
		
		// Prefixes are stripped before parsing, so "#FF8000" and "0xFF8000" both give red 255,
		// green 128, blue 0.
		hex = hex.Replace("0x", string.Empty);
		hex = hex.Replace("#", string.Empty);
		
		byte a = 255;
		// Fewer than six hex characters left after stripping makes Substring throw.
		byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
		// Only an exact eight-character string supplies alpha; any other length keeps it at 255.
		if (hex.Length == 8)
		{
			a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
		}
		
		return new Color32(r, g, b, a);
	}
	
	public static string GetFormattedCurrency(int wage) 
	{
		// The "#,#" format renders zero as an empty string, so zero gets an explicit "0".
		if (wage == 0) return I2.Loc.ScriptLocalization.CurrencySymbol + "0";
		// Invariant culture always uses commas as group separators: 1500 becomes "1,500" after the
		// symbol.
		return (I2.Loc.ScriptLocalization.CurrencySymbol + wage.ToString("#,#", CultureInfo.InvariantCulture));
	}
	
	public static string GetFormattedPriceCurrency(float price)
	{
		// No culture is given, so the decimal separator follows the current culture; 3.5 becomes
		// "3.50".
		return (I2.Loc.ScriptLocalization.CurrencySymbol + price.ToString("0.00"));
	}
	
	public static int ToBigInt(this float value)
	{
		// The cast truncates toward zero, so 1.239 becomes 123.
		return (int)(value * 100);
	}

	public static int GetAge(string birthDate)
	{
		DateTime myDate;

		if (DateTime.TryParse(birthDate, DataManager.DateCulture, DateTimeStyles.None, out myDate))
		{
			// Age drops by one unless today's day of year is past the birth day of year; on the
			// birthday itself the two are equal, so the lower count is returned.
			if (DateManager.GetDate().DayOfYear > myDate.DayOfYear)
				return DateManager.GetDate().Year - myDate.Year;
			else
				return DateManager.GetDate().Year - (myDate.Year + 1);
		}
		else
		{
			Debug.LogError("Invalid Date of Birth");
			// An unparseable date logs an error and falls back to an age of 30.
			return 30;
		}
	}

	public static string GetNationality(Country country)
	{
		switch(country)
		{
			case Country.Austria:
				return I2.Loc.ScriptLocalization.Austrian;
			case Country.Belgium:
				return I2.Loc.ScriptLocalization.Belgian;
			case Country.England:
				return I2.Loc.ScriptLocalization.English;
			case Country.France:
				return I2.Loc.ScriptLocalization.French;
			case Country.Germany:
				return I2.Loc.ScriptLocalization.German;
			case Country.Greece:
				return I2.Loc.ScriptLocalization.Greek;
			case Country.Italy:
				return I2.Loc.ScriptLocalization.Italian;
			case Country.Netherlands:
				return I2.Loc.ScriptLocalization.Dutch;
			case Country.Portugal:
				return I2.Loc.ScriptLocalization.Portuguese;
			case Country.Russia:
				return I2.Loc.ScriptLocalization.Russian;
			case Country.Scotland:
				return I2.Loc.ScriptLocalization.Scottish;
			case Country.Spain:
				return I2.Loc.ScriptLocalization.Spanish;
			case Country.Sweden:
				return I2.Loc.ScriptLocalization.Swedish;
			case Country.Switzerland:
				return I2.Loc.ScriptLocalization.Swiss;
			case Country.Turkey:
				return I2.Loc.ScriptLocalization.Turkish;
			case Country.Ukraine:
				return I2.Loc.ScriptLocalization.Ukrainian;
			default:
				// Any country not listed maps to an empty string.
				return string.Empty;
		}
	}
	
	public static string GetPersonalityString(string personality)
	{
		int log;
		// Non-numeric text gives an empty string, while a number outside 1 to 5 reaches the int
		// overload and gets its default.
		if (Int32.TryParse(personality, out log))
		{
			return GetPersonalityString(log);
		}
		else
		{
			return string.Empty;
		}
		
	}
	
	public static string GetPersonalityString(int personality)
	{
		switch (personality)
		{
		case 1: return I2.Loc.ScriptLocalization.Easygoing;
			
		case 2: return I2.Loc.ScriptLocalization.Relaxed;
			
		case 3: return I2.Loc.ScriptLocalization.Flexible;
			
		case 4: return I2.Loc.ScriptLocalization.Assertive;
			
		case 5: return I2.Loc.ScriptLocalization.Controlling;
		}
		
		// Codes outside 1 to 5 fall back to the same label as code 1.
		return I2.Loc.ScriptLocalization.Easygoing;
	}
	
	public static string GetMentalityString(int mentality)
	{
		switch(mentality)
		{
			case 0: return I2.Loc.ScriptLocalization.Cautious;
			case 1: return I2.Loc.ScriptLocalization.Balanced;
			case 2: return I2.Loc.ScriptLocalization.Attacking;
		}
		// Mentality code 1 shares the Balanced label with tactic code 1; unknown codes return
		// null.
		return null;
	}
	
	public static string GetTacticString(int tactic)
	{
		switch(tactic)
		{
			case 0: return I2.Loc.ScriptLocalization.Defend_Deep;
			case 1: return I2.Loc.ScriptLocalization.Balanced;
			case 2: return I2.Loc.ScriptLocalization.Press_High;
		}
		return null;
	}
	
	public static string GetPlayingStyleString(string playingStyle)
	{
		// int.Parse throws on non-numeric text, unlike the personality string overload.
		return GetPlayingStyleString(int.Parse(playingStyle));
	}
	
	public static string GetPlayingStyleString(int playingStyle)
	{
		switch (playingStyle)
		{
			case 1: return I2.Loc.ScriptLocalization.Passing;
			case 2: return I2.Loc.ScriptLocalization.Direct;
			case 3: return I2.Loc.ScriptLocalization.Long_Ball;
		}
		// Every code other than 1, 2 and 3, including 0, maps to the counter-attack label.
		return I2.Loc.ScriptLocalization.Counter_Attack;
	}
	
	public static string GetPlayingStyleString(PlayStyle playStyle)
	{
		switch (playStyle)
		{
			case PlayStyle.Direct: return I2.Loc.ScriptLocalization.Direct;
			case PlayStyle.LongBall: return I2.Loc.ScriptLocalization.Long_Ball;
			case PlayStyle.Counter: return I2.Loc.ScriptLocalization.Counter_Attack;
			// Possession maps to the Passing label, the same text as integer code 1.
			case PlayStyle.Possession: return I2.Loc.ScriptLocalization.Passing;
		}
		
		return string.Empty;
	}
	
	public static string GetFormationString(FormationID formation)
	{
		switch (formation)
		{
		case FormationID._352:
			return "3-5-2";
		case FormationID._343:
			return "3-4-3";
		case FormationID._451:
			return "4-5-1";
		case FormationID._442:
			return "4-4-2";
		case FormationID._442D:
			return "4-4-2D";
		case FormationID._433:
			return "4-3-3";
		case FormationID._4231:
			return "4-2-3-1";
		case FormationID._4321:
			return "4-3-2-1";
		case FormationID._4411:
			return "4-4-1-1";
		case FormationID._4141:
			return "4-1-4-1";
		case FormationID._532:
			return "5-3-2";
		case FormationID._541:
			return "5-4-1";

		}
		
		// Formation IDs without a case give an empty string.
		return string.Empty;
	}
	
	public static string GetRoleString(StaffType staffType)
	{
		switch (staffType)
		{
			case StaffType.Manager:
				return I2.Loc.ScriptLocalization._1stteammanager;
			case StaffType.AssistantManager:
				return I2.Loc.ScriptLocalization.Assistant_Manager;
			case StaffType.Coach:
				return I2.Loc.ScriptLocalization.Head_Coach;
			case StaffType.Physiotherapist:
				return I2.Loc.ScriptLocalization.Physiotherapist;
			case StaffType.AcademyManager:
				return I2.Loc.ScriptLocalization.Academy_Manager;
			case StaffType.Scout:
				return I2.Loc.ScriptLocalization.Head_Scout;
			case StaffType.CommercialManager:
				return I2.Loc.ScriptLocalization.Commercial_Manager;

		}
		// Staff types without a case give null.
		return null;
	}
	
	public static string GetTacticalInfoString(string staffPlayingStyle, string managerplayingStyle)
	{
		// Both strings are parsed with int.Parse, so either being non-numeric throws.
		return GetTacticalInfoString(int.Parse(staffPlayingStyle), int.Parse(managerplayingStyle));
	}
	
	public static string GetTacticalInfoString(int staffPlayingStyle, int managerplayingStyle)
	{
		if (staffPlayingStyle == managerplayingStyle)
		{
			// Matching styles use the one-argument template; otherwise the staff style fills the
			// first slot and the manager style the second.
			return string.Format(I2.Loc.ScriptLocalization.TacticalString1, GetPlayingStyleString(staffPlayingStyle));
		}
		else
		{
			return string.Format(I2.Loc.ScriptLocalization.TacticalString2, GetPlayingStyleString(staffPlayingStyle), GetPlayingStyleString(managerplayingStyle));
		}
	}
	
	public enum MoraleState
	{
		VeryHappy,
		Happy,
		Okay,
		Unhappy,
		VeryUnhappy
	}
	
	public static MoraleState GetMoraleState(float morale)
	{
		
		// All bounds are strict: 80 is Happy, 61 is Okay, 41 is Unhappy and 21 is VeryUnhappy; NaN
		// fails every test and also ends as VeryUnhappy.
		if (morale > 80)
		{
			return MoraleState.VeryHappy;
		}
		else if (morale > 61)
		{
			return MoraleState.Happy;
		}
		else if (morale > 41)
		{
			return MoraleState.Okay;
		}
		else if (morale > 21)
		{
			return MoraleState.Unhappy;
		}
		else
		{
			return MoraleState.VeryUnhappy;
		}
	}
	
	public static string GetMoraleString(float morale)
	{
		switch (GetMoraleState(morale))
		{
			case MoraleState.VeryHappy: return I2.Loc.ScriptLocalization.VeryHappy;
			case MoraleState.Happy: return I2.Loc.ScriptLocalization.Happy;
			case MoraleState.Okay: return I2.Loc.ScriptLocalization.Okay;
			case MoraleState.Unhappy: return I2.Loc.ScriptLocalization.Unhappy;
			case MoraleState.VeryUnhappy: return I2.Loc.ScriptLocalization.VeryUnhappy;
			
		}
		// GetMoraleState only returns the five listed states, so none of its results reach this
		// null.
		return null;
	}

	public static string GetRecordAsString(User.ClubRecord record)
	{
		// A null record yields a zeroed line with the points-per-game figure shown as 0.
		string recordText = string.Format("{0} 0    {1} 0    {2} 0    {3} 0    0 {4}",
				I2.Loc.ScriptLocalization.P, I2.Loc.ScriptLocalization.WonShort, I2.Loc.ScriptLocalization.DrawnShort, I2.Loc.ScriptLocalization.LostShort,
				I2.Loc.ScriptLocalization.PointsPerGameShort);
		if (record != null)
		{
			float ppg = 0;
			// Points per game divides by league games, not the total shown after P; with no league
			// games it stays 0, and 20 points over 10 league games formats as "2.0".
			if (record._leaguePlayed > 0)
			{
				ppg = ((float)(record._points) / (float)(record._leaguePlayed));
			}
			recordText = string.Format("{0} {1}    {2} {3}    {4} {5}    {6} {7}    {8} {9}",
				I2.Loc.ScriptLocalization.P, record._played, I2.Loc.ScriptLocalization.WonShort,record._won, I2.Loc.ScriptLocalization.DrawnShort,record._drawn, I2.Loc.ScriptLocalization.LostShort,record._lost,ppg.ToString("F1"),I2.Loc.ScriptLocalization.PointsPerGameShort);
		}
		return recordText;
	}
	
	public static void Shuffle<T>(this IList<T> list)
    {
        // Each position swaps with a random position from itself to the end, which may be itself,
        // so the list is reordered in place.
        for (int i = 0; i < list.Count; i++) 
        {
            var value = list[i];
            // The int overload of UnityEngine.Random.Range excludes its maximum, keeping
            // randomIndex within i to Count - 1.
            var randomIndex = UnityEngine.Random.Range(i, list.Count);

            list[i] = list[randomIndex];
            list[randomIndex] = value;
        }
    }

	public static float RoundToSignificantFigure(float amount)
	{
		// Larger amounts round to coarser steps; 1,234,567 uses the 50,000 step, 24.69 rounds to
		// 25, giving 1,250,000.
		if (amount > 10000000)
		{
			amount = RoundToIncrement(amount, 100000);
		}
		else if (amount > 1000000)
		{
			amount = RoundToIncrement(amount, 50000);
		}
		else if (amount > 100000)
		{
			amount = RoundToIncrement(amount, 5000);
		}
		else if (amount > 10000)
		{
			amount = RoundToIncrement(amount, 500);
		}
		else if (amount > 1000)
		{
			amount = RoundToIncrement(amount, 100);
		}
		else
		{
			// Amounts of 1000 or less, including negatives, round to 50; 120 gives 100.
			amount = RoundToIncrement(amount, 50);
		}
		return amount;
	}

	public static float Round(float value)
	{
		// Keeps two decimals, so 3.14159 becomes 3.14.
		return Mathf.Round(value * 100) / 100;
	}

	public static float RoundToIncrement(float value, float increment)
	{
		// Mathf.Round sends halves to the even integer, so rounding 125 to a step of 50 gives 2.5,
		// then 2, then 100.
		value = Mathf.Round(value / increment) * increment;
		return value;
	}

	public static float RoundSeverence(float compensation)
	{
		// Same arithmetic as RoundToIncrement with a fixed step of 50.
		compensation = Mathf.Round(compensation / 50) * 50;
		return compensation;
	}

	public static string GetExpectedFinishAsString(ExpectedFinish expectedFinish)
	{
		switch (expectedFinish)
		{
			case ExpectedFinish.Win:
				return I2.Loc.ScriptLocalization.Wintheleague;
			case ExpectedFinish.TopFour:
				return I2.Loc.ScriptLocalization.Topfour;
			case ExpectedFinish.QualifyEuropa:
				return I2.Loc.ScriptLocalization.Qualifyforeurope;
			case ExpectedFinish.MidTable:
				return I2.Loc.ScriptLocalization.Midtable;
			case ExpectedFinish.LowerMid:
				return I2.Loc.ScriptLocalization.Lowermidtable;
			case ExpectedFinish.AvoidRelegation:
				return I2.Loc.ScriptLocalization.Avoidrelegation;
			case ExpectedFinish.Promotion:
				return I2.Loc.ScriptLocalization.Promotion;
			case ExpectedFinish.Playoffs:
				return I2.Loc.ScriptLocalization.Reachtheplayoffs;
			case ExpectedFinish.UpperMid:
				return I2.Loc.ScriptLocalization.Uppermidtable;
		}

		// Expected finishes without a case give null.
		return null;
	}

	public static string GetAgentName(Staff staff, bool dodgyAgent = false)
	{
		// The Staff and Player overloads only cast PreferredPlaystyle and delegate.
		return GetAgentName((PlayStyle)staff.PreferredPlaystyle, dodgyAgent);
	}
	
	public static string GetAgentName(Player player, bool dodgyAgent = false)
	{
		return GetAgentName((PlayStyle)player.PreferredPlaystyle, dodgyAgent);
	}
	
	public static string GetAgentName(PlayStyle playStyle, bool dodgyAgent = false)
	{
		// The flag overrides the play style entirely.
		if (dodgyAgent)
		{
			return "D.Harrowfield";
		}
		
		switch(playStyle)
		{
			case PlayStyle.Possession:
				return "L.Brenner";
			case PlayStyle.Direct:
				return "T.Castell";
			case PlayStyle.LongBall:
				return "S.Moravec";
			case PlayStyle.Counter:
				return "R.Quintal";
		}
		
		// An unmatched play style returns the same name as the flagged case.
		return "D.Harrowfield";
	}
	
	public static int GetAgentAvatar(Staff staff, bool dodgyAgent = false)
	{
		return GetAgentAvatar((PlayStyle)staff.PreferredPlaystyle, dodgyAgent);
	}
	
	public static int GetAgentAvatar(Player player, bool dodgyAgent = false)
	{
		return GetAgentAvatar((PlayStyle)player.PreferredPlaystyle, dodgyAgent);
	}
	
	public static int GetAgentAvatar(PlayStyle playStyle, bool dodgyAgent = false)
	{
		// Branches mirror GetAgentName, so the flagged case and an unmatched play style share one
		// avatar value, as they share one name.
		if (dodgyAgent)
		{
			return 440914136; // dodgy
		}
		
		switch(playStyle)
		{
			case PlayStyle.Possession:
				return 330237168;
			case PlayStyle.Direct:
				return 512678136;
			case PlayStyle.LongBall: 
				return 395183302;
			case PlayStyle.Counter: 
				return 465497406;
		}
		
		return 440914136;
	}
}
