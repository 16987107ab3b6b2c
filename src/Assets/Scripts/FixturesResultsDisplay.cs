/*
 * Shows the fixtures or results of one league, chosen by country and tier, for the nearest game
 * day from the current date onward. Changing the country or tier resets an out-of-range tier to 1
 * and rebuilds the display. The rebuild searches day by day for fixtures and lays them out as
 * rows. The rows come from a pool of FixtureResultEntry objects that is reused between rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class FixturesResultsDisplay : MonoBehaviour
{

    public GameObject ResultsPrefab;
    public GameObject FixturesPrefab;

    public RectTransform fixturesResultsParent;
    public RectTransform fixturesResultsPosition;
    public float fixturesResultsGap;

    public ScrollList fixturesResultsList;
    /// <summary>
    /// Pool of row entries. It is created on first use and grown as needed but never shrunk, so
    /// rows past the current fixture count are only hidden.
    /// </summary>
    private List<FixtureResultEntry> fixtureResultObjects;

    private Country country = Country.England;
    private int tier = 1;

    void OnEnable()
    {
    }

    public void SetCountry(Country newCountry)
    {
        country = newCountry;

        //make sure tier is correct
        if (tier > CompetitionManager.GetLeagueCountForCountry(country))
        {
            // A tier above the league count, such as 4 for a country with 3 leagues, falls back to
            // tier 1.
            tier = 1;
        }

        UpdateDisplay();
    }

    public void SetTier(int newTier)
    {
        tier = newTier;

        //make sure tier is correct
        if (tier > CompetitionManager.GetLeagueCountForCountry(country))
        {
            tier = 1;
        }


        UpdateDisplay();
    }

    private void UpdateDisplay()
    {
        fixturesResultsList.ClearList(false);

        // For a country with no leagues, the list is left cleared.
        if (CompetitionManager.GetLeagueCountForCountry(country) <= 0)
            return;

        string id = CompetitionManager.GetLeagueID(country, tier);

        bool found = false;
        DateTime date = DateManager.GetDate();

        int count = 0;

        // Checks the current date and at most the next two days. If every day is empty, the count
        // reaches 3 once D, D+1 and D+2 have been tried, and the search ends with nothing shown.
        while (!found)
        {
            List<Fixture> fixtures =
            FixtureManager.GetFixturesForCompetitionForDate(id, date);

            if (fixtures.Count > 0)
            {
                ShowFixtures(fixtures);
                found = true;
            }
            else
            {
                date = date.AddDays(1);
                ++count;

                if (count >= 3)
                {
                    found = true;
                }
            }
        }
    }

    private void ShowFixtures(List<Fixture> fixtures)
    {
        if (fixtureResultObjects == null)
            InitFixtureResultObjects();


        for (int i = 0; i < fixtures.Count; i++)
        {
            GameObject fixtureObj;
            FixtureResultEntry fixtureEntry;
            if (i < fixtureResultObjects.Count)
            {
                fixtureEntry = fixtureResultObjects[i];
                fixtureObj = fixtureEntry.gameObject;
                fixtureObj.SetActive(true);
            }
            else
            {
                fixtureObj = Instantiate(FixturesPrefab);
                fixtureEntry = fixtureObj.GetComponent<FixtureResultEntry>();
                fixtureResultObjects.Add(fixtureEntry);
            }

            if (fixtures[i]._played)
            {
                fixtureEntry.SetResult(fixtures[i]);
            }
            else
            {
                fixtureEntry.SetFixture(fixtures[i]._homeTeam, fixtures[i]._awayTeam);
            }

            // Each row copies the template's offsets and sits fixturesResultsGap lower per index.
            // With a gap of 40, the third row (index 2) is placed 80 below the template position.
            fixtureObj.transform.SetParent(fixturesResultsParent);

            RectTransform rt = fixtureObj.GetComponent<RectTransform>();
            rt.offsetMin = new Vector2(fixturesResultsPosition.offsetMin.x, fixturesResultsPosition.offsetMin.y);
            rt.offsetMax = new Vector2(fixturesResultsPosition.offsetMax.x, fixturesResultsPosition.offsetMax.y);
            rt.anchoredPosition = new Vector2(fixturesResultsPosition.anchoredPosition.x,
            fixturesResultsPosition.anchoredPosition.y - (fixturesResultsGap * i));

            fixturesResultsList.AddItem(fixtureObj);
        }

        // Pooled rows beyond this fixture count are deactivated, not destroyed.
        for (int i = fixtures.Count; i < fixtureResultObjects.Count; i++)
        {
            fixtureResultObjects[i].gameObject.SetActive(false);
        }
    }

    private void InitFixtureResultObjects()
    {
        fixtureResultObjects = new List<FixtureResultEntry>();
    }
}
