/*
 * Gives each outfield slot of a formation a home square on an integer pitch grid and maps squares
 * to playing roles. PitchCoord is the grid point, with a distance that weighs sideways steps at
 * half. FormationManager's base GetPositionOrigin holds a hard-coded table per formation, and two
 * overloads shift that square along y for a defensive tactic or a mentality. GetRoleForPos runs
 * the unshifted square through GetRoleForPitchCoord's bands, and the remaining helpers give fixed
 * line counts per formation and convert between FormationID and text.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Value type, so copies are independent and callers can shift a returned coordinate without
/// touching any table. x runs across the pitch (1 to 19 in the tables, mirrored about 10) and y up
/// it, from the goalkeeper at 0 to forwards at 21–23.
/// </summary>
public struct PitchCoord
{
    public int x;
    public int y;

    public PitchCoord(int inX, int inY)
    {
        x = inX;
        y = inY;
    }

    /// <summary>
    /// Half the horizontal gap, rounded down by integer division, plus the full vertical gap. (1,8)
    /// to (19,8) gives 18/2 = 9, and (7,6) to (8,7) gives 1/2 = 0 plus 1 = 1, so one sideways step
    /// alone costs nothing. The result is the same in either direction.
    /// </summary>
    public int Distance(PitchCoord other)
    {
        return (Mathf.Abs(other.x - x) / 2 + Mathf.Abs(other.y - y));
    }

}


public class FormationManager
{
    public class Formation
    {
        public class Position
        {
            public int _hOrigin;
            public int _vOrigin;
            public int _role;
        }
        private int[] _roleSplit = new int[3];
    }

    static Dictionary<string, int> _passMap;



    /// <summary>
    /// Base square for the slot, moved along y by the defensive tactic: DropOff lowers it by 1,
    /// HighPressing raises it by 2, and any other tactic leaves it. For example, 4-4-2 slot 7 at
    /// (1,16) becomes (1,18) under HighPressing, which GetRoleForPitchCoord reads as WF rather than
    /// WM.
    /// </summary>
    public static PitchCoord GetPositionOrigin(FormationID form, int posNum, DefensiveTactic defStrat)
    {
        // The goalkeeper (slot 0) is never shifted.
        if(posNum == 0)
        {
            return GetPositionOrigin(form, 0);
        }
        PitchCoord pos = GetPositionOrigin(form, posNum);
        switch (defStrat)
        {
            case DefensiveTactic.DropOff:
                pos.y -= 1;
                break;
            case DefensiveTactic.HighPressing:
                pos.y += 2;
                break;
        }
        return pos;
    }

    /// <summary>
    /// Works like the tactic overload but is driven by mentality: Cautious moves the square back 1,
    /// Attacking forward 1, and other values leave it. Slot 0 again returns the goalkeeper square
    /// unchanged.
    /// </summary>
    public static PitchCoord GetPositionOrigin(FormationID form, int posNum, Mentality ment)
    {
        if (posNum == 0)
        {
            return GetPositionOrigin(form, 0);
        }
        PitchCoord pos = GetPositionOrigin(form, posNum);
        switch (ment)
        {
            case Mentality.Cautious:
                pos.y -= 1;
                break;
            case Mentality.Attacking:
                pos.y += 1;
                break;
        }
        return pos;
    }

    /// <summary>
    /// Looks up the unshifted home square for slot posNum of a formation. Slot 0 is the goalkeeper
    /// at (10,0) whatever the formation, and slots 1 to 10 come from the table. Any other slot
    /// number, or a formation with no case here, falls through to (5,0).
    /// </summary>
    public static PitchCoord GetPositionOrigin(FormationID form, int posNum)
    {
        // Declared without new; C# still allows returning it because both fields are assigned
        // before use.
        PitchCoord pitchXY;
        pitchXY.x = 5;
        pitchXY.y = 0;

        if (posNum == 0) //Goalkeeper
        {
            // The goalkeeper square sits at the centre of x on the y = 0 line, below every
            // outfield square, and no formation case changes it.
            pitchXY.x = 10;
            pitchXY.y = 0;
            return pitchXY;
        }

        // Throughout the table the back line comes first: slots 1 to N sit at y 6–9, where N is
        // the count GetDefenderCount gives for that formation, and slot N+1 is always at y 10 or
        // more.
        switch (form)
        {
            // Read through GetRoleForPitchCoord, 4-2-3-1 gives slots 1-2 CB, 3-4 FB, 5-6 at y 13
            // CM and 7 (10,17) CAM. Slots 8-9 at x 3 and 17 fall just outside the central band and
            // at y 19 read as WF, and slot 10 is CF.
            case FormationID._4231:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 7;
                        pitchXY.y = 13;
                        break;
                    case 6:
                        pitchXY.x = 13;
                        pitchXY.y = 13;
                        break;
                    case 7:
                        pitchXY.x = 10;
                        pitchXY.y = 17;
                        break;
                    case 8:
                        pitchXY.x = 3;
                        pitchXY.y = 19;
                        break;
                    case 9:
                        pitchXY.x = 17;
                        pitchXY.y = 19;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 4-3-3: 5 (10,12) is CDM, 6-7 (6,16)/(14,16) CAM, 8-9 at y 20 with x 2 and 18 WF, and
            // 10 CF.
            case FormationID._433:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 10;
                        pitchXY.y = 12;
                        break;
                    case 6:
                        pitchXY.x = 6;
                        pitchXY.y = 16;
                        break;
                    case 7:
                        pitchXY.x = 14;
                        pitchXY.y = 16;
                        break;
                    case 8:
                        pitchXY.x = 2;
                        pitchXY.y = 20;
                        break;
                    case 9:
                        pitchXY.x = 18;
                        pitchXY.y = 20;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 4-4-2: 5-6 at y 14 are CM, 7-8 on the touchlines at y 16 are WM because y is under
            // 18, and 9-10 at y 22 are CF.
            case FormationID._442:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 7;
                        pitchXY.y = 14;
                        break;
                    case 6:
                        pitchXY.x = 13;
                        pitchXY.y = 14;
                        break;
                    case 7:
                        pitchXY.x = 1;
                        pitchXY.y = 16;
                        break;
                    case 8:
                        pitchXY.x = 19;
                        pitchXY.y = 16;
                        break;
                    case 9:
                        pitchXY.x = 7;
                        pitchXY.y = 22;
                        break;
                    case 10:
                        pitchXY.x = 13;
                        pitchXY.y = 22;
                        break;
                }
                break;
            // 4-1-4-1: 5 (10,11) is CDM, and the line at y 16 splits into WM on the flanks (6 and
            // 9) and CAM in the centre (7 and 8); 10 is CF.
            case FormationID._4141:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 10;
                        pitchXY.y = 11;
                        break;
                    case 6:
                        pitchXY.x = 1;
                        pitchXY.y = 16;
                        break;
                    case 7:
                        pitchXY.x = 7;
                        pitchXY.y = 16;
                        break;
                    case 8:
                        pitchXY.x = 13;
                        pitchXY.y = 16;
                        break;
                    case 9:
                        pitchXY.x = 19;
                        pitchXY.y = 16;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 22;
                        break;
                }
                break;
            // 4-4D-2: 5 (10,11) is CDM, 6 (10,17) CAM, 7-8 (5,15)/(15,15) CM, and 9-10 at y 23 CF.
            case FormationID._442D:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 10;
                        pitchXY.y = 11;
                        break;
                    case 6:
                        pitchXY.x = 10;
                        pitchXY.y = 17;
                        break;
                    case 7:
                        pitchXY.x = 5;
                        pitchXY.y = 15;
                        break;
                    case 8:
                        pitchXY.x = 15;
                        pitchXY.y = 15;
                        break;
                    case 9:
                        pitchXY.x = 7;
                        pitchXY.y = 23;
                        break;
                    case 10:
                        pitchXY.x = 13;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 4-5-1: 5 (10,12) is CDM, 6-7 at y 14 CM, 8-9 on the flanks at y 16 WM, and 10 CF.
            case FormationID._451:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 10;
                        pitchXY.y = 12;
                        break;
                    case 6:
                        pitchXY.x = 6;
                        pitchXY.y = 14;
                        break;
                    case 7:
                        pitchXY.x = 14;
                        pitchXY.y = 14;
                        break;
                    case 8:
                        pitchXY.x = 1;
                        pitchXY.y = 16;
                        break;
                    case 9:
                        pitchXY.x = 19;
                        pitchXY.y = 16;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 5-4-1: slots 1-3 at y 6 are CB and 4-5 at x 1 and 19 are FB. Slots 6-9 at y 13–15
            // are all CM, since x 4 and 16 lie inside the 4–16 central band, and 10 is CF.
            case FormationID._541:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 10;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 5;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 15;
                        pitchXY.y = 6;
                        break;
                    case 4:
                        pitchXY.x = 1;
                        pitchXY.y = 7;
                        break;
                    case 5:
                        pitchXY.x = 19;
                        pitchXY.y = 7;
                        break;
                    case 6:
                        pitchXY.x = 8;
                        pitchXY.y = 13;
                        break;
                    case 7:
                        pitchXY.x = 12;
                        pitchXY.y = 13;
                        break;
                    case 8:
                        pitchXY.x = 4;
                        pitchXY.y = 15;
                        break;
                    case 9:
                        pitchXY.x = 16;
                        pitchXY.y = 15;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 22;
                        break;
                }
                break;
            // 3-4-3: 1-3 are CB (x 4 and 16 still count as central), 4-5 CM and 6-7 WM. Slots 8-9
            // at y 21 join 10 as CF, giving three CF.
            case FormationID._343:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 10;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 4;
                        pitchXY.y = 7;
                        break;
                    case 3:
                        pitchXY.x = 16;
                        pitchXY.y = 7;
                        break;
                    case 4:
                        pitchXY.x = 7;
                        pitchXY.y = 13;
                        break;
                    case 5:
                        pitchXY.x = 13;
                        pitchXY.y = 13;
                        break;
                    case 6:
                        pitchXY.x = 1;
                        pitchXY.y = 15;
                        break;
                    case 7:
                        pitchXY.x = 19;
                        pitchXY.y = 15;
                        break;
                    case 8:
                        pitchXY.x = 5;
                        pitchXY.y = 21;
                        break;
                    case 9:
                        pitchXY.x = 15;
                        pitchXY.y = 21;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 4-3-2-1: 3-4 at y 9 are still FB, 5 (10,11) CDM, 6-7 at y 13 CM, 8-9 (7,17)/(13,17)
            // CAM, and 10 CF.
            case FormationID._4321:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 9;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 9;
                        break;
                    case 5:
                        pitchXY.x = 10;
                        pitchXY.y = 11;
                        break;
                    case 6:
                        pitchXY.x = 4;
                        pitchXY.y = 13;
                        break;
                    case 7:
                        pitchXY.x = 16;
                        pitchXY.y = 13;
                        break;
                    case 8:
                        pitchXY.x = 7;
                        pitchXY.y = 17;
                        break;
                    case 9:
                        pitchXY.x = 13;
                        pitchXY.y = 17;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 4-4-1-1: 5-6 are CM, 7-8 at y 15 WM, 9 (10,16) CAM, and 10 CF.
            case FormationID._4411:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 7;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 13;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 1;
                        pitchXY.y = 8;
                        break;
                    case 4:
                        pitchXY.x = 19;
                        pitchXY.y = 8;
                        break;
                    case 5:
                        pitchXY.x = 7;
                        pitchXY.y = 13;
                        break;
                    case 6:
                        pitchXY.x = 13;
                        pitchXY.y = 13;
                        break;
                    case 7:
                        pitchXY.x = 1;
                        pitchXY.y = 15;
                        break;
                    case 8:
                        pitchXY.x = 19;
                        pitchXY.y = 15;
                        break;
                    case 9:
                        pitchXY.x = 10;
                        pitchXY.y = 16;
                        break;
                    case 10:
                        pitchXY.x = 10;
                        pitchXY.y = 23;
                        break;
                }
                break;
            // 5-3-2: 1-3 are CB, 4-5 FB, 6-8 at y 13–14 CM, and 9-10 at y 21 CF.
            case FormationID._532:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 10;
                        pitchXY.y = 6;
                        break;
                    case 2:
                        pitchXY.x = 5;
                        pitchXY.y = 6;
                        break;
                    case 3:
                        pitchXY.x = 15;
                        pitchXY.y = 6;
                        break;
                    case 4:
                        pitchXY.x = 1;
                        pitchXY.y = 7;
                        break;
                    case 5:
                        pitchXY.x = 19;
                        pitchXY.y = 7;
                        break;
                    case 6:
                        pitchXY.x = 10;
                        pitchXY.y = 13;
                        break;
                    case 7:
                        pitchXY.x = 5;
                        pitchXY.y = 14;
                        break;
                    case 8:
                        pitchXY.x = 15;
                        pitchXY.y = 14;
                        break;
                    case 9:
                        pitchXY.x = 7;
                        pitchXY.y = 21;
                        break;
                    case 10:
                        pitchXY.x = 13;
                        pitchXY.y = 21;
                        break;
                }
                break;
            // 3-5-2: 1-3 are CB, 4-5 at y 12 CDM, 6-7 at y 14 WM, 8 (10,17) CAM, and 9-10 at y 22
            // CF.
            case FormationID._352:
                switch (posNum)
                {
                    case 1:
                        pitchXY.x = 10;
                        pitchXY.y = 7;
                        break;
                    case 2:
                        pitchXY.x = 4;
                        pitchXY.y = 7;
                        break;
                    case 3:
                        pitchXY.x = 16;
                        pitchXY.y = 7;
                        break;
                    case 4:
                        pitchXY.x = 7;
                        pitchXY.y = 12;
                        break;
                    case 5:
                        pitchXY.x = 13;
                        pitchXY.y = 12;
                        break;
                    case 6:
                        pitchXY.x = 1;
                        pitchXY.y = 14;
                        break;
                    case 7:
                        pitchXY.x = 19;
                        pitchXY.y = 14;
                        break;
                    case 8:
                        pitchXY.x = 10;
                        pitchXY.y = 17;
                        break;
                    case 9:
                        pitchXY.x = 5;
                        pitchXY.y = 22;
                        break;
                    case 10:
                        pitchXY.x = 15;
                        pitchXY.y = 22;
                        break;
                }
                break;
        }

        // When the default is still in place, callers get (5,0), which GetRoleForPitchCoord reads
        // as CB because y is under 10 and x 5 is central.
        return pitchXY;


    }

    /// <summary>
    /// Defender count per formation, matching the first digit of its label; a formation without a
    /// case gives 0. For every formation listed, this plus GetMidfielderCount and GetForwardCount
    /// totals 10, the outfield slots 1–10.
    /// </summary>
    static int GetDefenderCount(FormationID form)
    {
        int count = 0;
        switch(form)
        {
            case FormationID._352:
                count = 3;
                break;
            case FormationID._343:
                count = 3;
                break;
            case FormationID._451:
                count = 4;
                break;
            case FormationID._442:
                count = 4;
                break;
            case FormationID._442D:
                count = 4;
                break;
            case FormationID._433:
                count = 4;
                break;
            case FormationID._4231:
                count = 4;
                break;
            case FormationID._532:
                count = 5;
                break;
            case FormationID._4411:
                count = 4;
                break;
            case FormationID._4141:
                count = 4;
                break;
            case FormationID._541:
                count = 5;
                break;
            case FormationID._4321:
                count = 4;
                break;

        }
        return count;
    }

    /// <summary>
    /// Midfielder count per formation, summing the layers between defence and attack: 4-2-3-1 gives
    /// 2 + 3 = 5 and 4-1-4-1 gives 1 + 4 = 5. These fixed counts are independent of the coordinate
    /// roles, so slots 8–9 of 4-2-3-1 read as WF there yet count here as midfielders.
    /// </summary>
    static int GetMidfielderCount(FormationID form)
    {
        int count = 0;
        switch (form)
        {
            case FormationID._352:
                count = 5;
                break;
            case FormationID._343:
                count = 4;
                break;
            case FormationID._451:
                count = 5;
                break;
            case FormationID._442:
                count = 4;
                break;
            case FormationID._442D:
                count = 4;
                break;
            case FormationID._4141:
                count = 5;
                break;
            case FormationID._433:
                count = 3;
                break;
            case FormationID._4231:
                count = 5;
                break;
            case FormationID._532:
                count = 3;
                break;
            case FormationID._4411:
                count = 5;
                break;
            case FormationID._541:
                count = 4;
                break;
            case FormationID._4321:
                count = 5;
                break;
        }
        return count;
    }

    /// <summary>
    /// Forward count per formation, matching the last digit of its label; a formation without a
    /// case gives 0.
    /// </summary>
    static int GetForwardCount(FormationID form)
    {
        int count = 0;
        switch (form)
        {
            case FormationID._352:
                count = 2;
                break;
            case FormationID._343:
                count = 3;
                break;
            case FormationID._451:
                count = 1;
                break;
            case FormationID._442:
                count = 2;
                break;
                case FormationID._442D:
                count = 2;
                break;
            case FormationID._4141:
                count = 1;
                break;
            case FormationID._433:
                count = 3;
                break;
            case FormationID._4231:
                count = 1;
                break;
            case FormationID._532:
                count = 2;
                break;
            case FormationID._4411:
                count = 1;
                break;
            case FormationID._541:
                count = 1;
                break;
            case FormationID._4321:
                count = 1;
                break;
        }
        return count;
    }

    /// <summary>
    /// Goalkeeper for slot 0, otherwise the band of the slot's unshifted home square, so a
    /// mentality or tactic never changes the result.
    /// </summary>
    public static PlayingPosition GetRoleForPos(FormationID form, int posID)
    {
        if(posID == 0)
        {
            return PlayingPosition.GK;
        }
        return (GetRoleForPitchCoord(GetPositionOrigin(form, posID)));
    }

    /// <summary>
    /// Maps a square to a role by y band, then by x. The central strip is x from 4 to 16, while x
    /// of 3 or less or 17 or more counts as wide. Works on any coordinate, including shifted ones.
    /// </summary>
    public static PlayingPosition GetRoleForPitchCoord(PitchCoord loc)
    {
        // y 0–9: CB in the central strip, FB outside it; (1,8) is FB and (4,7) is CB.
        if (loc.y < 10)
        {
            if (loc.x > 3 && loc.x < 17)
            {
                return PlayingPosition.CB;
            }
            else
            {
                return PlayingPosition.FB;
            }

        }
        else if (loc.y < 13)
        {
            // y 10–12 is CDM regardless of x.
            return PlayingPosition.CDM;
        }
        else if (loc.y < 16)
        {
            // y 13–15: CM centrally, WM wide; (5,14) is CM and (1,15) is WM.
            if (loc.x > 3 && loc.x < 17)
            {
                return PlayingPosition.CM;
            }
            else
            {
                return PlayingPosition.WM;
            }
        }
        else if (loc.y < 21)
        {
            // y 16–20: central squares are CAM, and wide ones split again below.
            if (loc.x > 3 && loc.x < 17)
            {
                return PlayingPosition.CAM;
            }
            // Wide squares at y 16–17 stay WM and from 18 to 20 become WF: (1,16) is WM and (3,19)
            // is WF.
            if (loc.y < 18)
            {
                return PlayingPosition.WM;
            }
            else
            {
                return PlayingPosition.WF;
            }
        }
        // y 21 and above is CF for any x.
        return PlayingPosition.CF;
    }

    

    /// <summary>
    /// Display label for a formation; _442D gives "4-4D-2", and any value without a case returns
    /// null.
    /// </summary>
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
                // Only the diamond variant carries a letter, and the parser below expects "442D"
                // for it.
                return "4-4D-2";
            case FormationID._4141:
                return "4-1-4-1";
            case FormationID._433:
                return "4-3-3";
            case FormationID._4231:
                return "4-2-3-1";
            case FormationID._4321:
                return "4-3-2-1";
            case FormationID._4411:
                return "4-4-1-1";
            case FormationID._532:
                return "5-3-2";
            case FormationID._541:
                return "5-4-1";
            default:
                return null;

        }
    }

    /// <summary>
    /// Parses the dash-free digit form such as "433" or "442D". Any other input, including null or
    /// a label from GetFormationString such as "4-4-2", matches no case and falls back to _433, so
    /// the two methods don't round-trip.
    /// </summary>
    public static FormationID GetFormationFromString(string form)
    {
        switch (form)
        {
            case "433":
                return FormationID._433;
            case "451":
                return FormationID._451;
            case "4231":
                return FormationID._4231;
            case "442":
                return FormationID._442;
            case "442D":
                return FormationID._442D;
            case "4141":
                return FormationID._4141;
            case "343":
                return FormationID._343;
            case "4321":
                return FormationID._4321;
            case "352":
                return FormationID._352;
            case "541":
                return FormationID._541;
            case "4411":
                return FormationID._4411;
            case "532":
                return FormationID._532;
        }
        return FormationID._433;
    }

    static int[,] GenerateCoverageGrid(FormationID form)
    {
        int[,] coverageGrid = new int[3,29];

        for (int i = 1; i <= 10; i++)
        {
            PitchCoord pos = GetPositionOrigin(form, i);
        }


        return coverageGrid;
    }
}
