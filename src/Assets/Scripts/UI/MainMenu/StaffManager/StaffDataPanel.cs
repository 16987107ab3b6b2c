/*
 * A staff details panel that holds inspector references to Text fields for a staff member's
 * profile and four stats. Bringing it in runs only the base panel behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffDataPanel : BasePanel
{
    [SerializeField] private Text _staffName;
    [SerializeField] private Text _clubName;
    [SerializeField] private Text _role;
    [SerializeField] private Text _age;
    [SerializeField] private Text _nationality;
    [SerializeField] private Text _sage;
    [SerializeField] private Text _contractExpiry;
    [SerializeField] private Text _tier;
    [SerializeField] private Text _coachingLevel;    
    [SerializeField] private Text _managementStyle;
    [SerializeField] private Text _playingStyle;
    [SerializeField] private Text _preferredFormation;
    [SerializeField] private Text _tactics;
    [SerializeField] private Text _mentality;
    [SerializeField] private Text _stat1;
    [SerializeField] private Text _stat2;
    [SerializeField] private Text _stat3;
    [SerializeField] private Text _stat4;

    /// <summary>
    /// No Text field is written here, even on a manager call, so each keeps the value set in the
    /// scene.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        if (calledByManager)
        {
        }
    }
}
