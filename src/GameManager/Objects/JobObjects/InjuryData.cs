/*
 * Picks a random injury in two rolls: GetRandomInjury first draws one of four severity tiers, then
 * draws one injury uniformly from that tier's list. It returns a new Injury carrying the injury's
 * localized name and its healing rate. InjuryData keeps no state and exposes only the static
 * method, so callers need no component instance. Injury is a plain holder whose two fields callers
 * read.
 */
using UnityEngine;
using I2.Loc;

/// <summary>
/// Derives from MonoBehaviour but has no fields or Unity callbacks; GetRandomInjury is static and
/// works without the component being attached to anything.
/// </summary>
public class InjuryData : MonoBehaviour {

	/// <summary>
	/// Each call builds and returns a separate Injury with nothing cached, so two calls can yield
	/// the same injury. Every branch below assigns both fields, because each inner Random.Range
	/// bound equals that tier's case count.
	/// </summary>
	public static Injury GetRandomInjury()
    {
        Injury _newInjury = new Injury();
        // Tier roll: the int overload of Random.Range excludes its upper bound, so this yields 0
        // to 19. 0 falls in the first tier (1 in 20, 5%), 1 and 2 in the second (10%), 3 to 9 in
        // the third (35%) and 10 to 19 in the last (50%).
        int _rand = Random.Range(0, 20);
        if(_rand <1) // Very bad
        {
            // _rand is reused for the injury pick. Four outcomes, 0 to 3, match the four cases, so
            // each injury here has a 5% × 1/4 = 1.25% chance per call.
            _rand = Random.Range(0, 4);
            switch(_rand)
            {
                case 0:
                    // The name is the string ScriptLocalization returns at this call; the Injury
                    // keeps that text and does not re-read it later.
                    _newInjury._name = ScriptLocalization.DislocatedAnkle;
                    // Healing rates in this tier are only 0.55 or 0.277, the lowest of all four
                    // tiers; the values climb tier by tier up to 25 in the last one.
                    _newInjury._healingRate = 0.55f;
                    break;
                case 1:
                    _newInjury._name = ScriptLocalization.LegFracture;
                    _newInjury._healingRate = 0.277f;
                    break;
                case 2:
                    _newInjury._name = ScriptLocalization.RupturedAchilles;
                    _newInjury._healingRate = 0.55f;
                    break;
                case 3:
                    _newInjury._name = ScriptLocalization.AnteriorCruciateLigamentTear;
                    _newInjury._healingRate = 0.277f;
                    break;
            }
        }
        else if(_rand < 3) // Somewhat bad
        {
            // Eight outcomes for eight cases: each injury here is 10% / 8 = 1.25% per call, the
            // same per-injury chance as in the first tier.
            _rand = Random.Range(0, 8);
            switch (_rand)
            {
                case 0:
                    _newInjury._name = ScriptLocalization.Hernia;
                    // This tier's rates lie between 1.334 and 3.334, and several injuries share a
                    // rate; cases 1, 4 and 6 all use 3.334.
                    _newInjury._healingRate = 1.667f;
                    break;
                case 1:
                    _newInjury._name = ScriptLocalization.BrokenJaw;
                    _newInjury._healingRate = 3.334f;
                    break;
                case 2:
                    _newInjury._name = ScriptLocalization.FracturedAnkle;
                    _newInjury._healingRate = 1.334f;
                    break;
                case 3:
                    _newInjury._name = ScriptLocalization.Grade3Thigh_Strain;
                    _newInjury._healingRate = 2.223f;
                    break;
                case 4:
                    _newInjury._name = ScriptLocalization.Grade3Hamstring_Strain;
                    _newInjury._healingRate = 3.334f;
                    break;
                case 5:
                    _newInjury._name = ScriptLocalization.Grade3Ankle_Sprain;
                    _newInjury._healingRate = 1.429f;
                    break;
                case 6:
                    _newInjury._name = ScriptLocalization.FracturedMetatarsal;
                    _newInjury._healingRate = 3.334f;
                    break;
                case 7:
                    _newInjury._name = ScriptLocalization.Grade3CalfStrain;
                    _newInjury._healingRate = 2.223f;
                    break;
            }
        }
        else if (_rand < 10) // Not too bad
        {
            // Twelve outcomes for twelve cases: 35% / 12 gives about 2.92% per injury per call.
            _rand = Random.Range(0, 12);
            switch (_rand)
            {
                case 0:
                    _newInjury._name = ScriptLocalization.BrokenNose;
                    // Rates in this tier are 4, 5 or 6.667.
                    _newInjury._healingRate = 6.667f;
                    break;
                case 1:
                    _newInjury._name = ScriptLocalization.BrokenToe;
                    _newInjury._healingRate = 5f;
                    break;
                case 2:
                    _newInjury._name = ScriptLocalization.LowerBackStrain;
                    _newInjury._healingRate = 5f;
                    break;
                case 3:
                    _newInjury._name = ScriptLocalization.DislocatedShoulder;
                    _newInjury._healingRate = 5f;
                    break;
                case 4:
                    _newInjury._name = ScriptLocalization.AchillesTendonitis;
                    _newInjury._healingRate = 6.667f;
                    break;
                case 5:
                    _newInjury._name = ScriptLocalization.MedicalLigamentStrain;
                    _newInjury._healingRate = 6.667f;
                    break;
                case 6:
                    _newInjury._name = ScriptLocalization.Grade2ThighStrain;
                    _newInjury._healingRate = 6.667f;
                    break;
                case 7:
                    _newInjury._name = ScriptLocalization.Grade2HamstringStrain;
                    _newInjury._healingRate = 5f;
                    break;
                case 8:
                    _newInjury._name = ScriptLocalization.MinorGroinTear;
                    _newInjury._healingRate = 4f;
                    break;
                case 9:
                    _newInjury._name = ScriptLocalization.GroinStrain;
                    _newInjury._healingRate = 6.667f;
                    break;
                case 10:
                    _newInjury._name = ScriptLocalization.Grade2AnkleSprain;
                    _newInjury._healingRate = 5f;
                    break;
                case 11:
                    _newInjury._name = ScriptLocalization.Grade2CalfStrain;
                    _newInjury._healingRate = 5f;
                    break;
            }
        }
        else // Minor
        {
            // Twenty-four outcomes for twenty-four cases: 50% / 24 gives about 2.08% per injury.
            // Any single minor injury is therefore more likely than any single injury of the first
            // two tiers.
            _rand = Random.Range(0, 24);
            switch (_rand)
            {
                case 0:
                    _newInjury._name = ScriptLocalization.MildConcussion;
                    // Rates in this tier are 10, 14.286 or 25.
                    _newInjury._healingRate = 14.286f;
                    break;
                case 1:
                    _newInjury._name = ScriptLocalization.GashedKnee;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 2:
                    _newInjury._name = ScriptLocalization.GashedHead;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 3:
                    _newInjury._name = ScriptLocalization.SprainedWrist;
                    _newInjury._healingRate = 10f;
                    break;
                case 4:
                    _newInjury._name = ScriptLocalization.MinorHeadInjury;
                    _newInjury._healingRate = 10f;
                    break;
                case 5:
                    _newInjury._name = ScriptLocalization.StiffBack;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 6:
                    _newInjury._name = ScriptLocalization.NeckStrain;
                    _newInjury._healingRate = 10f;
                    break;
                case 7:
                    _newInjury._name = ScriptLocalization.Swollen_Heel;
                    _newInjury._healingRate = 10f;
                    break;
                case 8:
                    _newInjury._name = ScriptLocalization.DeadLeg;
                    _newInjury._healingRate = 10f;
                    break;
                case 9:
                    _newInjury._name = ScriptLocalization.BruisedShin;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 10:
                    _newInjury._name = ScriptLocalization.BruisedKnee;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 11:
                    _newInjury._name = ScriptLocalization.Grade1Thigh_Strain;
                    _newInjury._healingRate = 10f;
                    break;
                case 12:
                    _newInjury._name = ScriptLocalization.Grade1Hamstring_Strain;
                    _newInjury._healingRate = 10f;
                    break;
                case 13:
                    _newInjury._name = ScriptLocalization.BruisedToe;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 14:
                    _newInjury._name = ScriptLocalization.BruisedAnkle;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 15:
                    _newInjury._name = ScriptLocalization.StiffGroin;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 16:
                    _newInjury._name = ScriptLocalization.Grade1Ankle_Sprain;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 17:
                    _newInjury._name = ScriptLocalization.Grade1Calf_Strain;
                    _newInjury._healingRate = 14.286f;
                    break;
                case 18:
                    _newInjury._name = ScriptLocalization.TightThigh;
                    // Cases 18 to 23 all use 25, the highest rate in the whole table.
                    _newInjury._healingRate = 25f;
                    break;
                case 19:
                    _newInjury._name = ScriptLocalization.TightCalf;
                    _newInjury._healingRate = 25f;
                    break;
                case 20:
                    _newInjury._name = ScriptLocalization.TightHamstring;
                    _newInjury._healingRate = 25f;
                    break;
                case 21:
                    _newInjury._name = ScriptLocalization.SoreHip;
                    _newInjury._healingRate = 25f;
                    break;
                case 22:
                    _newInjury._name = ScriptLocalization.TightGroin;
                    _newInjury._healingRate = 25f;
                    break;
                case 23:
                    _newInjury._name = ScriptLocalization.BruisedRib;
                    _newInjury._healingRate = 25f;
                    break;
            }
        }
        // A fresh object per call; the caller owns it and may change its fields without affecting
        // later rolls.
        return _newInjury;
    }
}
/// <summary>
/// Plain data holder with public fields and no behaviour, filled in by GetRandomInjury.
/// </summary>
public class Injury
{
    /// <summary>
    /// Null on a bare new Injury(); GetRandomInjury always sets it to a localized name.
    /// </summary>
    public string _name;
    /// <summary>
    /// Zero on a bare new Injury(); set per injury, from 0.277 in the first tier up to 25 in the
    /// last.
    /// </summary>
    public float _healingRate;
}
