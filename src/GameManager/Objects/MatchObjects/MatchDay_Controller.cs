/*
 * On Awake takes today's fixture from GameManager, logging an error when there is none, and on
 * Start brings in the prematch panel.
 */
using UnityEngine;

public class MatchDay_Controller : MonoBehaviour {

    private Fixture _matchFixture;

    public BasePanel PrematchPanel;

	void Awake ()
    {
        _matchFixture = GameManager.Instance.GetTodaysFixture();
        if(_matchFixture == null)
        {

            Debug.LogError("No valid fixture for today");
        }
	}
	
	void Start()
    {
        PrematchPanel.BringIn();        
    }

	// Update is called once per frame
	void Update ()
    {
		
	}
}
