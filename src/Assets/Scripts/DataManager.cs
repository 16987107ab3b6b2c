/*
 * Loads, saves and resets the game's user, club, staff, player and fixture data from a singleton
 * that survives scene changes. On start it sets the UI language, copies the bundled data files
 * into persistent storage on first run, and runs the LoadData coroutine. LoadData reads the newest
 * of three rotating save folders one file at a time, hands the rest to static managers, then
 * switches scene. SaveGame writes everything into the next folder and only afterwards records it
 * as the latest. Any load error goes through ResetData, which keeps the user's coins and
 * reputation, archives the bad files and retries an older folder.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using I2.Loc;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DataManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance; it is set by Awake or by the first Instance read that finds the
    /// component in the scene.
    /// </summary>
    private static DataManager _instance;

    /// <summary>
    /// Lazily finds the scene's DataManager on first access if Awake has not yet run, so callers in
    /// other components' Awake can still reach it.
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(DataManager)) as DataManager;
            }

            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    [HideInInspector]
    public bool DataLoaded;
    [HideInInspector]
    public User CurrentUser;
    public List<Club> Clubs;
    public List<Staff> Staff;
    public List<Player> Players;
    /// <summary>
    /// Accumulates frame time while LoadData waits on AllDataInitialised; it is never reset, so
    /// time counts across retries.
    /// </summary>
    private float _dataTimeOutTimer;
    /// <summary>
    /// Each flag is set by LoadData after the matching file or fixture step succeeds, and together
    /// they gate AllDataInitialised.
    /// </summary>
    private bool _clubsInit;
    private bool _staffInit;
    private bool _playersInit;
    private bool _fixturesInit;

    /// <summary>
    /// Folder all reads and writes are relative to: the persistent data root, or a numbered save
    /// folder "1" to SaveCount beneath it, always ending in "/".
    /// </summary>
    public string GlobalFilePath
    {
        get;
        private set;
    }

    /// <summary>
    /// Optional label that LoadData updates with a localised message before each loading stage;
    /// every use checks it for null.
    /// </summary>
    public Text _progressText;

    /// <summary>
    /// Staff grouped by Position; LoadData adds the seven keys and fills them at the end, and
    /// ResetData clears it.
    /// </summary>
    private Dictionary<StaffType, List<Staff>> _staffOrdered = new Dictionary<StaffType, List<Staff>>();

    /// <summary>
    /// Seconds LoadData will wait for AllDataInitialised before logging an error and stopping.
    /// </summary>
    private float _dataTimeOut = 5f;

    /// <summary>
    /// Culture used to parse the stored game date string in ResetData, so parsing does not depend
    /// on the device's locale.
    /// </summary>
    public static CultureInfo DateCulture;

    /// <summary>
    /// Gate that LoadData polls each frame; set once the bundled files are copied or when
    /// PlayerPrefs says they already were.
    /// </summary>
    private bool filesCopied;
    /// <summary>
    /// Number of copy coroutines still running; the last one to finish sets the copied flag.
    /// </summary>
    private int _copiesPending;

    /// <summary>
    /// Keeps a single instance: a second DataManager destroys its own component and stops before
    /// touching any shared state.
    /// </summary>
    void Awake()
    {
        //Setup the singleton instance.
        if (_instance != null && _instance != this)
        {
            Destroy(this);
            return;
        }

        Application.targetFrameRate = 60;
        // Created once here; ResetData depends on it when parsing the user's game date.
        DateCulture = CultureInfo.CreateSpecificCulture("en-US");

        _instance = this;
        // Default to the root folder; LoadData later switches to the latest save folder if one is
        // recorded.
        GlobalFilePath = Application.persistentDataPath + "/";
    }

    /// <summary>
    /// Returns a new list holding only staff of that position with ClubID above zero. It throws if
    /// _staffOrdered has no key for the position, as happens before LoadData fills it or after
    /// ResetData clears it.
    /// </summary>
    public List<Staff> GetStaffList(StaffType position)
    {
        return _staffOrdered[position].FindAll(s => s.ClubID > 0);
    }

    /// <summary>
    /// Picks a reusable player by ClubID tier, trying 0, then -1, -2, -3 and -4 in that order. For
    /// example, if no player has 0 but one has -2, that one is returned. Only when all five tiers
    /// are empty is a fresh player created and appended.
    /// </summary>
    public Player GetEmptyPlayer()
    {
        Player player = Players.FirstOrDefault(p => p.ClubID == 0);
        if (player == null)
        {
            player = Players.FirstOrDefault(p => p.ClubID == -1);
        }
        if (player == null)
        {
            player = Players.FirstOrDefault(p => p.ClubID == -2);
        }
        if (player == null)
        {
            player = Players.FirstOrDefault(p => p.ClubID == -3);
        }
        if (player == null)
        {
            player = Players.FirstOrDefault(p => p.ClubID == -4);
        }

        if (player == null)
        {
            Debug.LogWarning("Not enough empty players in pool");
            player = new Player();
            // The new ID equals the list's size before adding, so with 500 players the new one
            // gets ID 500.
            player.PlayerID = Players.Count;
            if (Players.Count > 0)
            {
                // Random.Range with int bounds excludes the maximum, so any existing index from 0
                // to Count-1 can be picked to borrow a name.
                player.PlayerName = Players[UnityEngine.Random.Range(0, Players.Count)].PlayerName;
            }
            else
            {
                player.PlayerName = "J.King";
            }
            Players.Add(player);
            return player;
        }

        return player;
    }

    /// <summary>
    /// Runs the yearly turnover of the staff and player pools through negative ClubID tiers. Staff
    /// at -4 first take the identity of the best-potential -4 players. Then every negative tier is
    /// advanced with IncrementClubID. Then each position's count of former -4 staff is refilled
    /// from tiers 0 to -3, and finally 40, 80 or 120 new academy players are generated.
    /// </summary>
    public void StaffAndPlayerRecycling()
    {
        List<Staff> retiredStaff = Staff.FindAll(s => s.ClubID == -4);
        // Sorted by potential, highest first, so the first staff in the list receive the
        // identities of the strongest retired players.
        List<Player> retiredPlayers = Players.FindAll(p => p.ClubID == -4).OrderByDescending(p => p.Potential).ToList();

        // One count per StaffType value 0 to 6, matching the seven keys LoadData adds to
        // _staffOrdered; taken before any ClubID changes so it records how many places each
        // position must refill.
        int[] staffCount = new int[7];
        int playerCount = 80;

        // Scales academy intake with the retired pool: above 500 gives 120 new players, below 350
        // gives 40, and 350 to 500 inclusive gives 80.
        if (retiredPlayers.Count > 500)
        {
            playerCount = 120;
        }
        else if (retiredPlayers.Count < 350)
        {
            playerCount = 40;
        }

        for (int i = 0; i < 7; i++)
        {
            staffCount[i] = retiredStaff.FindAll(s => (int)s.Position == i).Count;
        }

        //Add data from the best retired staff to those staff we have in the game.
        for (int i = 0; i < retiredStaff.Count; i++)
        {
            // The swap pairs list entries by index, so it stops at whichever of the two lists is
            // shorter.
            if (i >= retiredPlayers.Count)
            {
                break;
            }

            //Swap members to give younger staff good reputation.
            string name = retiredStaff[i].Name;
            string nat = retiredStaff[i].Nationality;

            //Assign the new values to the old members.
            retiredStaff[i].Name = retiredPlayers[i].PlayerName;
            retiredStaff[i].DateOfBirth = retiredPlayers[i].DateOfBirth;
            retiredStaff[i].Nationality = retiredPlayers[i].Nationality;

            //Assign these playernames to be used later.
            retiredPlayers[i].PlayerName = name;
            retiredPlayers[i].Nationality = nat;
        }

        // Re-queried after the swap; staff include every negative ClubID, players only -1 to -4,
        // and players at -5 or lower are left unchanged.
        retiredStaff = Staff.FindAll(s => s.ClubID < 0);
        retiredPlayers = Players.FindAll(p => p.ClubID < 0 && p.ClubID > -5);

        //Move all retired staff up a step. (0 being current staff).
        for (int i = 0; i < retiredStaff.Count; i++)
        {
            retiredStaff[i].IncrementClubID();
        }
        for (int i = 0; i < retiredPlayers.Count; i++)
        {
            retiredPlayers[i].IncrementClubID();
        }

        //Find remaining retired staff
        retiredStaff = Staff.FindAll(s => s.ClubID <= 0);

        //Make sure we have enough current staff.
        List<Staff> newCurrentStaff = new List<Staff>();
        // For each position, gathers candidates from tier 0 first and reaches into -1, -2 and -3
        // only while the count is still short. For example, with 3 places needed, 1 staff at tier
        // 0 and 4 at tier -1, the list holds 5 and the first 3 are assigned.
        for (int i = 0; i < 7; i++)
        {
            //Find retired staff from this tier.
            newCurrentStaff = retiredStaff.FindAll(s => s.ClubID == 0 && (int)s.Position == i);
            if (newCurrentStaff.Count < staffCount[i])
            {
                newCurrentStaff.AddRange(retiredStaff.FindAll(s => s.ClubID == -1 && (int)s.Position == i));
                if (newCurrentStaff.Count < staffCount[i])
                {
                    newCurrentStaff.AddRange(retiredStaff.FindAll(s => s.ClubID == -2 && (int)s.Position == i));
                    if (newCurrentStaff.Count < staffCount[i])
                    {
                        newCurrentStaff.AddRange(retiredStaff.FindAll(s => s.ClubID == -3 && (int)s.Position == i));
                    }
                }
            }

            // The shortfall is only logged; the loop below still assigns as many candidates as
            // exist.
            if (newCurrentStaff.Count < staffCount[i])
            {
                Debug.LogError("Need more empty staff for position: " + ((StaffType)i).ToString());
            }

            //Assign each staff member up.
            for (int j = 0; j < staffCount[i] && j < newCurrentStaff.Count; j++)
            {
                // Bounded by both the places needed and the candidates found, so a short list
                // never indexes past its end.
                newCurrentStaff[j].SetClub(null);
            }
        }

        //Generate new Academy players
        for (int i = 0; i < playerCount; i++)
        {
            // Reuses the lowest-tier free player; a new one is created when the pool runs dry.
            Player player = Instance.GetEmptyPlayer();
            PlayerRole role = PlayerRole.None;
            // Role odds from a 0 to 99 roll: goalkeeper 9%, defender 35%, midfielder 35%, forward
            // 21%.
            int percent = UnityEngine.Random.Range(0, 100);
            if (percent < 9)
            {
                role = PlayerRole.GoalKeeper;
            }
            else if (percent < 44)
            {
                role = PlayerRole.Defender;
            }
            else if (percent < 79)
            {
                role = PlayerRole.Midfielder;
            }
            else
            {
                role = PlayerRole.Forward;
            }

            // The roll covers 0 to 999, so the nine bands below take 128, 115, 117, 169, 195, 151,
            // 91, 29 and 5 chances in 1000.
            int chance = UnityEngine.Random.Range(0, 1000);
            if (chance < 128)
            {
                // Each band adds a random int from -10 to -3 to a base drawn from its five-value
                // range. Here 45 to 50 plus that offset gives 35 to 47.
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(45, 51) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 243)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(51, 56) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 360)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(56, 61) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 529)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(61, 66) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 724)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(66, 71) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 875)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(71, 76) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 966)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(76, 81) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 995)
            {
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(81, 86) + UnityEngine.Random.Range(-10, -2), role, false);
            }
            else if (chance < 1000)
            {
                // The roll never reaches 1000, so this last band always matches what the others
                // leave: 86 to 90 minus 3 to 10 gives 76 to 87.
                player.GenerateAsNewPlayer(UnityEngine.Random.Range(86, 91) + UnityEngine.Random.Range(-10, -2), role, false);
            }
        }
    }

    /// <summary>
    /// On first run, derives a language code from the device language and stores it under
    /// prefLanguage. On later runs, it reapplies the stored code whenever the localisation
    /// manager's current code differs from it.
    /// </summary>
    public static void SetupLanguage()
    {
        if (PlayerPrefs.GetString("prefLanguage", string.Empty).Length == 0)
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    // English devices pick British or American English by region; any language not
                    // listed falls back to American English.
                    if (PreciseLocale.GetRegion().Equals("GB"))
                    {
                        LocalizationManager.CurrentLanguageCode = "en-GB";
                    }
                    else
                    {
                        LocalizationManager.CurrentLanguageCode = "en-US";
                    }
                    break;
                case SystemLanguage.French:
                    LocalizationManager.CurrentLanguageCode = "fr-FR";
                    break;
                case SystemLanguage.German:
                    LocalizationManager.CurrentLanguageCode = "de-DE";
                    break;
                case SystemLanguage.Italian:
                    LocalizationManager.CurrentLanguageCode = "it-IT";
                    break;
                case SystemLanguage.Spanish:
                    LocalizationManager.CurrentLanguageCode = "es";
                    break;
                case SystemLanguage.Dutch:
                    LocalizationManager.CurrentLanguageCode = "nl";
                    break;
                case SystemLanguage.Portuguese:
                    LocalizationManager.CurrentLanguageCode = "pt";
                    break;
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                    LocalizationManager.CurrentLanguageCode = "zh-CN";
                    break;
                case SystemLanguage.Japanese:
                    LocalizationManager.CurrentLanguageCode = "ja";
                    break;
                default:
                    LocalizationManager.CurrentLanguageCode = "en-US";
                    break;
            }

            // Storing the choice means the device language is consulted only once; later changes
            // come only from this preference.
            PlayerPrefs.SetString("prefLanguage", LocalizationManager.CurrentLanguageCode);
        }
        else if (!LocalizationManager.CurrentLanguageCode.Equals(PlayerPrefs.GetString("prefLanguage")))
        {
            // Restores the saved choice when the localisation manager starts with a different
            // code.
            LocalizationManager.CurrentLanguageCode = PlayerPrefs.GetString("prefLanguage");
        }
    }

    /// <summary>
    /// Order matters here: the data file list must exist before CopyFilesToPersistentDataPath
    /// iterates it, and LoadData waits on filesCopied, which the copy coroutines set when they
    /// finish.
    /// </summary>
    void Start()
    {
        SetupLanguage();

        // Initialise the Chartboost SDK
        ChartboostSDK.Chartboost.Create();
        ChartboostSDK.Chartboost.setAutoCacheAds(true);

        // Keeps the loaded lists alive when LoadData switches scenes at the end.
        DontDestroyOnLoad(this.gameObject);

        // These three names are both the bundled files copied on first run and the files whose
        // folders SaveGame ensures exist.
        _dataFiles = new List<string>();
        _dataFiles.Add("Club.txt");
        _dataFiles.Add("Player.txt");
        _dataFiles.Add("Staff.txt");

        // The PlayerPrefs flag is written only after every copy coroutine has finished, so an
        // interrupted first run copies again next launch.
        if (PlayerPrefs.GetInt("originalfilescopied") != 1)
        {
            CopyFilesToPersistentDataPath();
            StartCoroutine(LoadData());
        }
        else
        {
            filesCopied = true;
            if (!DataLoaded)
            {
                StartCoroutine(LoadData());
            }
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Creates the folder part of a path if missing. A path ending in "/" names the folder itself;
    /// an empty folder part is skipped.
    /// </summary>
    void EnsureFolder(string path)
    {
        string folder = Path.GetDirectoryName(path);
        if (folder.Length > 0)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
    }

    /// <summary>
    /// Writes every data set into the next save folder, cycling 1, 2, 3, 1. Reading LastSave 3
    /// gives 4, which exceeds SaveCount and wraps to 1, so the target is ".../1/". LastSave is
    /// updated only after all writes, so an interrupted save leaves the previous folder as the one
    /// LoadData reads.
    /// </summary>
    public void SaveGame()
    {
        int lastSave = PlayerPrefs.GetInt("LastSave", 0);

        lastSave++;
        if (lastSave > SaveCount)
        {
            lastSave = 1;
        }

        // Changing GlobalFilePath also redirects every later read and write in this session to the
        // new folder.
        GlobalFilePath = Application.persistentDataPath + "/" + lastSave.ToString() + "/";

        for (int i = 0; i < _dataFiles.Count; i++)
        {
            EnsureFolder(GlobalFilePath + _dataFiles[i]);
        }

        CurrentUser.lastSaveDate = DateManager.GetDate().ToLongDateString();
        // The completion callbacks are empty, so a failed write only shows up in the log from
        // WriteDataFile.
        SavePlayerList(success => { });
        System.GC.Collect();

        SaveClassObjectList(Clubs, "Club", success => { });
        System.GC.Collect();

        SaveStaffList(success => { });
        System.GC.Collect();

        SaveFixtureList(success => { });
        System.GC.Collect();

        CurrentUser.SaveClassObject(success => { });

        StaffTransferMarket.Save();
        TransferMarket.Save();
        MailManager.Save();
        TickerTapeList.Save();
        
        Resources.UnloadUnusedAssets();

        System.GC.Collect();

        PlayerPrefs.SetInt("LastSave", lastSave);
        PlayerPrefs.Save();
    }

    void OnApplicationQuit()
    {
    }

    /// <summary>
    /// File names relative to GlobalFilePath; filled in Start.
    /// </summary>
    private List<string> _dataFiles;
    /// <summary>
    /// Number of rotating save folders, also the number of load failures ResetData tolerates before
    /// giving up on saves.
    /// </summary>
    private const int SaveCount = 3;

    /// <summary>
    /// Starts one copy coroutine per bundled file into the current GlobalFilePath and counts each
    /// before it starts.
    /// </summary>
    void CopyFilesToPersistentDataPath()
    {
        foreach (string dataFile in _dataFiles)
        {
            EnsureFolder(GlobalFilePath);
            // Incremented before StartCoroutine, so the counter cannot hit zero until every copy
            // has been started and finished.
            _copiesPending++;
            StartCoroutine(CopyFilesToPersistentDataPathAndroid(dataFile, dataFile));
        }
    }

    /// <summary>
    /// Reads a bundled file through WWW and writes its bytes to GlobalFilePath under the
    /// destination name.
    /// </summary>
    IEnumerator CopyFilesToPersistentDataPathAndroid(string fileName, string destinationFileName)
    {
        Debugger.Print("CopyFilesToPersistentDataPathAndroid");
        // Android packs these assets inside the application archive, so they are reached through a
        // jar URL instead of a plain file path.
        string filePath = "jar:file://" + Application.dataPath + "!/assets/" + fileName;

        WWW www = new WWW(filePath);
        while (!www.isDone)
        {
            yield return www;
        }
        // A failed copy is logged and still counted as finished, so the copied flag is set once
        // every request has ended, successful or not.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Can't copy file : " + fileName + ", Error : " + www.error);
        }
        else
        {
            File.WriteAllBytes(GlobalFilePath + destinationFileName, www.bytes);
            Debugger.Print("Copied file : " + fileName);
        }

        _copiesPending--;
        if (_copiesPending == 0)
        {
            PlayerPrefs.SetInt("originalfilescopied", 1);
            filesCopied = true;
        }
    }

    /// <summary>
    /// Writes the string as UTF-8 under GlobalFilePath and reports through the callback: true on
    /// success, false after logging any exception.
    /// </summary>
    public void WriteDataFile(string fileName, string fileData, Action<bool> callback)
    {
        string destination = string.Empty;

        destination = GlobalFilePath + fileName;

        try
        {
            File.WriteAllBytes(destination, GetBytes(fileData));
            callback(true);
        }
        catch (Exception e)
        {
            Debug.LogError("An error occurred writing the file : " + fileName + ", Error : " + e.Message);
            callback(false);
        }
    }

    private static byte[] GetBytes(string str)
    {
        return System.Text.Encoding.UTF8.GetBytes(str);
    }

    /// <summary>
    /// errorsSaved limits archiving of corrupt files to the first failure; hasUserData makes the
    /// user's coins and reputation be captured only once across repeated resets.
    /// </summary>
    private bool errorsSaved, hasUserData;
    /// <summary>
    /// Coin balance carried across a reset and applied to the reloaded user by LoadData; it stays 0
    /// on a load with no prior reset.
    /// </summary>
    private int backDatedCoins;
    /// <summary>
    /// Highest-known reputation carried across a reset; LoadData restores it if the reloaded user
    /// has less.
    /// </summary>
    private float backedUpRep;

    /// <summary>
    /// Clears all loaded data after a load error or a restart, preserving the user's coins and
    /// reputation first. With failedLoad set it archives the failing folder's files, deletes them,
    /// and either retries the next older save folder or, at the root folder or once every slot has
    /// failed, shows the corrupt data popup or recopies the originals.
    /// </summary>
    void ResetData(bool failedLoad)
    {
        if (CurrentUser != null)
        {
            if (!hasUserData)
            {
                if (CurrentUser.GetCoinBalance() > 0)
                {
                    backDatedCoins += CurrentUser.GetCoinBalance();
                }

                if (backDatedCoins < 0)
                {
                    backDatedCoins = 0;
                }

                DateTime gameStart;
                // Adds 10 coins per whole day the saved game date lies past a fixed start date,
                // then rounds up. For example, 2345 coins and 100 days give 3345, and 3345 + 100 -
                // 45 = 3400; a total already ending in 00, such as 3400, becomes 3500.
                if (DateTime.TryParse(CurrentUser.gameDate, DateCulture, DateTimeStyles.None, out gameStart))
                {
                    int stepsMissed = (int)gameStart.Subtract(new DateTime(2017, 06, 07)).TotalDays;
                    backDatedCoins = backDatedCoins + (stepsMissed * 10);
                    backDatedCoins = backDatedCoins + 100 - (backDatedCoins % 100);
                }

                if (backDatedCoins < 0)
                {
                    backDatedCoins = 0;
                }

                backedUpRep = CurrentUser.reputation;
                // Integer division truncates toward zero, so a rating of 75 stores 3 and any
                // rating from 31 to 49 stores 0.
                PlayerPrefs.SetInt("Badge", (CurrentUser.managerialRating - 40) / 10);

                hasUserData = true;
            }
            CurrentUser = null;
        }
        else
        {
            // With no user loaded, the carried balance is set to this fixed amount rather than
            // added to.
            backDatedCoins = 12500;
        }

        if (Clubs != null)
        {
            Clubs.Clear();
        }
        if (Staff != null)
        {
            Staff.Clear();
        }

        if (Players != null)
        {
            Players.Clear();
        }

        // The static managers are reset alongside the lists so a retry starts from an empty state.
        StaffTransferMarket.HardReset();
        TransferMarket.HardReset();
        MailManager.HardReset();
        TickerTapeList.HardReset();
        CompetitionManager.HardReset();
        FixtureManager.HardReset();
        YouthManager.HardReset();
        if (_staffOrdered != null)
        {
            _staffOrdered.Clear();
        }

        System.GC.Collect();

        if (failedLoad)
        {
            // Only the first failure in a session is archived; CorruptData is emptied before the
            // move, so it holds just that one folder's files.
            if (!errorsSaved)
            {
                if (Directory.Exists(GlobalFilePath))
                {
                    string[] files = Directory.GetFiles(GlobalFilePath);
                    EnsureFolder(Application.persistentDataPath + "/CorruptData/");
                    Array.ForEach(Directory.GetFiles(Application.persistentDataPath + "/CorruptData/"), File.Delete);
                    foreach (string file in files)
                    {
                        File.Move(file, Application.persistentDataPath + "/CorruptData/" + Path.GetFileName(file));
                    }
                    errorsSaved = true;
                }
            }

            if (Directory.Exists(GlobalFilePath))
            {
                // Removes whatever is left in the failing folder so it is not read again.
                Array.ForEach(Directory.GetFiles(GlobalFilePath), File.Delete);
            }

            _loadFailures++;
            // The root folder has no older save to fall back on, so the popup or a full restart is
            // the only option.
            if (GlobalFilePath == Application.persistentDataPath + "/")
            {
                if (_corruptDataPopup != null)
                {
                    _corruptDataPopup.BringIn();
                }
                else
                {
                    RestartLoadProcess();
                }
            }
            else
            {
                if (_loadFailures == SaveCount)
                {
                    if (_corruptDataPopup != null)
                    {
                        _corruptDataPopup.BringIn();
                    }
                    else
                    {
                        RestartLoadProcess();
                    }
                }
                else
                {
                    // Steps back one folder per failure and wraps below 1. With LastSave 2: one
                    // failure tries folder 1, two failures give 0 + 3 = folder 3.
                    int lastSave = PlayerPrefs.GetInt("LastSave", 0);
                    lastSave -= _loadFailures;
                    if (lastSave < 1)
                    {
                        lastSave += SaveCount;
                    }
                    GlobalFilePath = Application.persistentDataPath + "/" + lastSave.ToString() + "/";

                    // A slot that was never written falls back to the root folder; LoadData keeps
                    // this path because _loadFailures is now above zero.
                    if (!Directory.Exists(GlobalFilePath))
                    {
                        GlobalFilePath = Application.persistentDataPath + "/";
                    }

                    StartCoroutine(LoadData());
                }
            }
        }
    }

    /// <summary>
    /// Optional popup shown when no save can be loaded; without it the originals are recopied and
    /// loading restarts.
    /// </summary>
    public BasePanel _corruptDataPopup;
    /// <summary>
    /// Counts failed loads this session; while it is above zero LoadData keeps the GlobalFilePath
    /// chosen by ResetData.
    /// </summary>
    private int _loadFailures;

    /// <summary>
    /// Clears the copied flag before recopying so the new LoadData waits for the fresh copies;
    /// _loadFailures is kept, so the current GlobalFilePath is kept too.
    /// </summary>
    public void RestartLoadProcess()
    {
        filesCopied = false;
        CopyFilesToPersistentDataPath();
        StartCoroutine(LoadData());
    }

    /// <summary>
    /// Loads the user, staff, clubs, players, manager data and fixtures in that order, yielding a
    /// frame between stages so the progress text can update. Any exception routes to
    /// ResetData(true) and ends this run, since ResetData may start a new one. It ends by loading
    /// the user creation scene for a new game or the loading scene otherwise.
    /// </summary>
    IEnumerator LoadData()
    {
        while (!filesCopied)
        {
            yield return null;
        }

        int lastSave = PlayerPrefs.GetInt("LastSave", 0);
        // Only the first attempt chooses the folder from LastSave: 0 means nothing saved yet, so
        // the root files are read.
        if (_loadFailures == 0)
        {
            if (lastSave == 0)
            {
                GlobalFilePath = Application.persistentDataPath + "/";
            }
            else
            {
                GlobalFilePath = Application.persistentDataPath + "/" + lastSave.ToString() + "/";
            }
        }

        bool newGame = false;

        if (Clubs == null)
        {
            Clubs = new List<Club>();
        }

        if (Staff == null)
        {
            Staff = new List<Staff>();
        }

        if (Players == null)
        {
            Players = new List<Player>();
        }

        // The seven keys are added only when the dictionary is empty, which is the case on first
        // load and after each ResetData.
        if (_staffOrdered == null || _staffOrdered.Count == 0)
        {
            _staffOrdered.Add(StaffType.Manager, new List<Staff>());
            _staffOrdered.Add(StaffType.AssistantManager, new List<Staff>());
            _staffOrdered.Add(StaffType.Coach, new List<Staff>());
            _staffOrdered.Add(StaffType.CommercialManager, new List<Staff>());
            _staffOrdered.Add(StaffType.Physiotherapist, new List<Staff>());
            _staffOrdered.Add(StaffType.Scout, new List<Staff>());
            _staffOrdered.Add(StaffType.AcademyManager, new List<Staff>());
        }

        DataLoaded = false;

        if (_progressText != null)
        {
            _progressText.text = ScriptLocalization.LoadingUser;
        }

        bool error = false;

        // FileExists calls back synchronously, so error and newGame are already set when checked
        // right after this call.
        FileExists("User.txt", exists =>
        {
            if (exists)
            {
                try
                {
                    // Coins and reputation from a previous ResetData are applied here; a missing
                    // User.txt marks a new game instead.
                    User.LoadUser(list =>
                    {
                        CurrentUser = list;
                        if (CurrentUser != null)
                        {
                            CurrentUser.Initialise();
                            CurrentUser.OverrideCoinBalance(backDatedCoins);
                            if (backedUpRep > CurrentUser.reputation)
                            {
                                CurrentUser.reputation = backedUpRep;
                            }
                        }
                    });
                }
                catch
                {
                    Debug.LogError("Error Loading User file");
                    error = true;
                }
            }
            else
            {
                newGame = true;
            }
        });

        if (error)
        {
            ResetData(true);
            yield break;
        }

        System.GC.Collect();

        if (_progressText != null)
        {
            _progressText.text = ScriptLocalization.LoadingStaff;
        }

        yield return null;

        try
        {
            using (StreamReader sr = new StreamReader(GlobalFilePath + "Staff.txt"))
            {
                using (JsonReader reader = new JsonTextReader(sr))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    // Each list replaces the one created above, so after a retry the lists hold
                    // only the newly read data.
                    Staff = serializer.Deserialize<List<Staff>>(reader);
                }
            }
        }
        catch
        {
            Debug.LogError("Error Loading Staff File");
            ResetData(true);
            yield break;
        }

        Debug.Log("Staff Loaded");
        _staffInit = true;
        System.GC.Collect();

        if (_progressText != null)
        {
            _progressText.text = ScriptLocalization.LoadingClubs;
        }

        yield return null;

        try
        {
            using (StreamReader sr = new StreamReader(GlobalFilePath + "Club.txt"))
            {
                using (JsonReader reader = new JsonTextReader(sr))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    Clubs = serializer.Deserialize<List<Club>>(reader);
                }
            }

            // Caps training and youth levels at 6 on load; null club entries are skipped.
            for (int i = 0; i < Clubs.Count; i++)
            {
                if (Clubs[i] != null)
                {
                    if (Clubs[i].TrainingLevel > 6)
                    {
                        Clubs[i].TrainingLevel = 6;
                    }
                    if (Clubs[i].YouthLevel > 6)
                    {
                        Clubs[i].YouthLevel = 6;
                    }
                }
            }
        }
        catch
        {
            Debug.LogError("Error Loading Club File");
            ResetData(true);
            yield break;
        }

        Debug.Log("Clubs Loaded");
        _clubsInit = true;
        System.GC.Collect();

        if (_progressText != null)
        {
            _progressText.text = ScriptLocalization.LoadingPlayers;
        }

        yield return null;

        try
        {
            using (StreamReader sr = new StreamReader(GlobalFilePath + "Player.txt"))
            {
                using (JsonReader reader = new JsonTextReader(sr))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    Players = serializer.Deserialize<List<Player>>(reader);
                }
            }
        }
        catch
        {
            Debug.LogError("Error Loading Player File");
            ResetData(true);
            yield break;
        }

        Debug.Log("Players Loaded");
        _playersInit = true;
        System.GC.Collect();

        if (_progressText != null)
        {
            _progressText.text = ScriptLocalization.LoadingFixtures;
        }

        yield return null;

        // The date must be set before the transfer, mail and fixture managers load; a new game
        // starts from a fixed date.
        if (CurrentUser != null)
        {
            DateManager.SetDate(CurrentUser.gameDate);
        }
        else
        {
            DateTime startDate = new DateTime(2017, 06, 07);
            DateManager.SetDate(startDate);
        }

        try
        {
            StaffTransferMarket.Load();
        }
        catch
        {
            Debug.LogError("Error loading Staff Transfer Data");
            ResetData(true);
            yield break;
        }

        try
        {
            TransferMarket.Load();
        }
        catch
        {
            Debug.LogError("Error Loading Transfer Market");
            ResetData(true);
            yield break;
        }

        try
        {
            MailManager.Load();
        }
        catch
        {
            Debug.Log("Error loading Mail Files");
            ResetData(true);
            yield break;
        }

        try
        {
            TickerTapeList.Load();
        }
        catch
        {
            Debug.LogError("Error Loading Ticker Tape");
            ResetData(true);
            yield break;
        }

        bool fixturesExist = false;

        FileExists("Fixtures.txt", exists =>
        {
            fixturesExist = exists;
        });

        // With no fixture file a new season's competitions and fixtures are generated; otherwise
        // the saved fixtures are restored and the competitions set up from them.
        if (!fixturesExist)
        {
            CompetitionManager.InitialiseLoadedGame(true);
            FixtureManager.GenerateFixtures(true);
        }
        else
        {
            try
            {
                FixtureManager.SetFixtures(JsonConvert.DeserializeObject<List<Fixture>>(Instance.ReadTextFile("Fixtures.txt")));
                Debug.Log("Fixtures Loaded");
                System.GC.Collect();
            }
            catch
            {
                Debug.LogError("Error Loading Fixtures Data");
                ResetData(true);
                yield break;
            }
            yield return null;
            CompetitionManager.InitialiseLoadedGame(false);
        }
        _fixturesInit = true;

        // Every club is initialised before any club runs PostInitialisation.
        for (int i = 0; i < Clubs.Count; i++)
        {
            Clubs[i].Initialise(newGame);
        }

        for (int i = 0; i < Clubs.Count; i++)
        {
            Clubs[i].PostInitialisation();
        }
        Debug.Log("Overrated players: " + SquadController.overrated);
        CompetitionManager.UpdateClubRanks();

        // All four flags are set earlier in this coroutine, so the check passes once this point is
        // reached.
        while (!AllDataInitialised())
        {
            yield return new WaitForEndOfFrame();
            _dataTimeOutTimer += Time.deltaTime;
            if (_dataTimeOutTimer > _dataTimeOut)
            {
                Debug.LogError("A timeout occurred in DataManager loading the game data.");
                yield break;
            }
        }

        YouthManager.Load();

        yield return null;

        // Staff are grouped by position only after everything else has loaded, which is when
        // GetStaffList becomes usable.
        for (int i = 0; i < Staff.Count; i++)
        {
            _staffOrdered[Staff[i].Position].Add(Staff[i]);
        }

        yield return null;

        Debugger.Print("All data has been initialised");
        DataLoaded = true;

        if (newGame)
        {
            SceneManager.LoadScene("User Creation");
        }
        else
        {
            GameManager.Create();
            // A negative club ID means the user has no club, so the unemployment scene is queued
            // instead of the hub.
            if (CurrentUser.club >= 0)
            {
                LoadingScene.s_sceneToLoad = "Game Hub";
            }
            else
            {
                LoadingScene.s_sceneToLoad = "Unemployment";
            }
            SceneManager.LoadScene("Loading");
        }
    }

    /// <summary>
    /// True only when clubs, staff, players and fixtures have each finished loading.
    /// </summary>
    bool AllDataInitialised()
    {
        if (!_clubsInit || !_staffInit || !_playersInit || !_fixturesInit)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Serialises any object to JSON and writes it to the file name plus ".txt" under
    /// GlobalFilePath.
    /// </summary>
    public void SaveClassObjectList(System.Object classList, string fileName, Action<bool> callback)
    {
        JsonSerializerSettings settings = new JsonSerializerSettings();
        // TypeNameHandling.All embeds type names, and ignoring nulls and default values keeps
        // files small; members left out come back with their defaults on load.
        settings.TypeNameHandling = TypeNameHandling.All;
        settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        settings.DefaultValueHandling = DefaultValueHandling.Ignore;
        settings.NullValueHandling = NullValueHandling.Ignore;

        string save = JsonConvert.SerializeObject(classList, Formatting.None, settings);
        Instance.WriteDataFile(fileName + ".txt", save, callback);
    }

    /// <summary>
    /// Streams the player list into Player.txt in chunks of 800 so the whole list is never turned
    /// into one string. With 2000 players the chunks are 0-800, 800-1600 and 1600-2000. An empty
    /// list writes a single empty serialised list and skips the loop.
    /// </summary>
    public void SavePlayerList(Action<bool> callback)
    {
        int threshold = 800;

        JsonSerializerSettings settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.All;
        settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        settings.DefaultValueHandling = DefaultValueHandling.Ignore;
        settings.NullValueHandling = NullValueHandling.Ignore;

        int endPoint = 0;
        List<Player> subList = new List<Player>();
        string save = string.Empty;

        string destination = GlobalFilePath + "Player.txt";

        FileStream strm = new FileStream(destination, FileMode.Create);
        // When more chunks follow, the last two characters are cut and a comma added, leaving the
        // list open for the next chunk's items.
        endPoint = Mathf.Min(threshold, Players.Count);
        subList = Players.GetRange(0, endPoint);
        save = JsonConvert.SerializeObject(subList, Formatting.None, settings);
        if (endPoint < Players.Count)
            save = save.Remove(save.Length - 2, 2) + ",";
        var buffer = GetBytes(save);
        strm.Write(buffer, 0, buffer.Length);
        Debug.Log(destination);

        int previousPoint = endPoint;

        // Each later chunk drops a fixed number of leading characters so its items continue the
        // array started by the first chunk; only the last chunk keeps its closing characters.
        while (endPoint < Players.Count)
        {
            endPoint = endPoint + threshold;
            endPoint = Mathf.Min(endPoint, Players.Count);
            subList = Players.GetRange(previousPoint, endPoint - previousPoint);
            save = JsonConvert.SerializeObject(subList, Formatting.None, settings);
            save = save.Remove(0, 93);
            if (endPoint < Players.Count)
            {
                save = save.Remove(save.Length - 2, 2);
                save = save + ",";
            }
            buffer = GetBytes(save);
            strm.Write(buffer, 0, buffer.Length);
            previousPoint = endPoint;
        }
        strm.Close();
    }

    /// <summary>
    /// Same chunked write as SavePlayerList, with chunks of 1000 staff and its own prefix length,
    /// into Staff.txt.
    /// </summary>
    public void SaveStaffList(Action<bool> callback)
    {
        int threshold = 1000;

        JsonSerializerSettings settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.All;
        settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        settings.DefaultValueHandling = DefaultValueHandling.Ignore;
        settings.NullValueHandling = NullValueHandling.Ignore;

        int endPoint = 0;
        List<Staff> subList = new List<Staff>();
        string save = string.Empty;

        string destination = GlobalFilePath + "Staff.txt";

        FileStream strm = new FileStream(destination, FileMode.Create);
        endPoint = Mathf.Min(threshold, Staff.Count);
        subList = Staff.GetRange(0, endPoint);
        save = JsonConvert.SerializeObject(subList, Formatting.None, settings);
        if (endPoint < Staff.Count)
            save = save.Remove(save.Length - 2, 2) + ",";
        var buffer = GetBytes(save);
        strm.Write(buffer, 0, buffer.Length);
        Debug.Log(destination);

        int previousPoint = endPoint;

        while (endPoint < Staff.Count)
        {
            endPoint = endPoint + threshold;
            endPoint = Mathf.Min(endPoint, Staff.Count);
            subList = Staff.GetRange(previousPoint, endPoint - previousPoint);
            save = JsonConvert.SerializeObject(subList, Formatting.None, settings);
            save = save.Remove(0, 92);
            if (endPoint < Staff.Count)
            {
                save = save.Remove(save.Length - 2, 2);
                save = save + ",";
            }
            buffer = GetBytes(save);
            strm.Write(buffer, 0, buffer.Length);
            previousPoint = endPoint;
        }
        strm.Close();
    }

    /// <summary>
    /// Same chunked write with chunks of 2000, taking fixtures from FixtureManager and writing them
    /// to Fixtures.txt.
    /// </summary>
    public void SaveFixtureList(Action<bool> callback)
    {
        int threshold = 2000;

        JsonSerializerSettings settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.All;
        settings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
        settings.DefaultValueHandling = DefaultValueHandling.Ignore;
        settings.NullValueHandling = NullValueHandling.Ignore;

        int endPoint = 0;
        List<Fixture> fixtures = FixtureManager.GetAllFixtures();
        List<Fixture> subList = new List<Fixture>();
        string save = string.Empty;

        string destination = GlobalFilePath + "Fixtures.txt";

        FileStream strm = new FileStream(destination, FileMode.Create);
        endPoint = Mathf.Min(threshold, fixtures.Count);
        subList = fixtures.GetRange(0, endPoint);
        save = JsonConvert.SerializeObject(subList, Formatting.None, settings);
        if (endPoint < fixtures.Count)
            save = save.Remove(save.Length - 2, 2) + ",";
        var buffer = GetBytes(save);
        strm.Write(buffer, 0, buffer.Length);
        Debug.Log(destination);

        int previousPoint = endPoint;

        while (endPoint < fixtures.Count)
        {
            endPoint = endPoint + threshold;
            endPoint = Mathf.Min(endPoint, fixtures.Count);
            subList = fixtures.GetRange(previousPoint, endPoint - previousPoint);
            save = JsonConvert.SerializeObject(subList, Formatting.None, settings);
            save = save.Remove(0, 94);
            if (endPoint < fixtures.Count)
            {
                save = save.Remove(save.Length - 2, 2);
                save = save + ",";
            }
            buffer = GetBytes(save);
            strm.Write(buffer, 0, buffer.Length);
            previousPoint = endPoint;
        }
        strm.Close();
    }

    /// <summary>
    /// Checks the file under GlobalFilePath and calls the callback immediately, before returning.
    /// </summary>
    public void FileExists(string fileName, System.Action<bool> callback)
    {
        callback(File.Exists(GlobalFilePath + fileName));
    }

    /// <summary>
    /// Reads the whole file under GlobalFilePath as text; a missing file makes the StreamReader
    /// constructor throw.
    /// </summary>
    public string ReadTextFile(string fileName)
    {
        using (StreamReader sr = new StreamReader(GlobalFilePath + fileName))
        {
            return sr.ReadToEnd();
        }
    }
}
