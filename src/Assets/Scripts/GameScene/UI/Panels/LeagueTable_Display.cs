/*
 * Lists one country's league tier as rows and reuses the row objects between refreshes. Only
 * SetTier rebuilds the table, so SetCountry must be called first, or the rows show the previous
 * country.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueTable_Display : MonoBehaviour
{
    public LeagueEntry _entryPrefab;
    public Transform _entryContainer;

    private List<LeagueEntry> _entries = new List<LeagueEntry>();

    private Country _country;
    private int _tier;

    public void SetCountry(Country country)
    {
        _country = country;
    }

    public void SetTier(int tier)
    {
        _tier = tier;
        UpdateTable();
    }

    public Country GetCountry()
    {
        return _country;
    }

    public int GetTier()
    {
        return _tier;
    }

    void UpdateTable()
    {
        List<Club> leagueTable = CompetitionManager.GetLeague(_country, _tier).GetLeagueTable(true);
        int promotionCount = League.GetAutomaticPromotionCount(_country, _tier);

        for (int i = 0; i < leagueTable.Count; i++)
        {
            // The pool grows only when the index reaches its size, and rows are never destroyed.
            if (i == _entries.Count)
            {
                LeagueEntry entry = Instantiate(_entryPrefab);
                entry.transform.SetParent(_entryContainer);
                _entries.Add(entry);
            }

            _entries[i].gameObject.SetActive(true);

            // Places within the automatic-promotion count are tinted light blue.
            if (i < promotionCount)
                _entries[i].SetTint(new Color(0.686f, 0.867f, 0.992f));
            else
                _entries[i].SetTint(Color.white);

            _entries[i].SetEntryInfo(leagueTable[i], leagueTable[i].GetLeagueInfo(), i + 1);
        }

        // Surplus rows are hidden: 24 pooled rows for a 20-club table hide rows 21 to 24.
        for (int i = leagueTable.Count; i < _entries.Count; i++)
        {
            _entries[i].gameObject.SetActive(false);
        }
    }
}
