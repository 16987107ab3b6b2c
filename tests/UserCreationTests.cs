using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Host")]
public class UserCreationTests
{
    private static string _sceneLoaded;
    private static readonly List<string> _log = new List<string>();

    // A first run of the game with the shipped data files: boot, load, and the "User Creation" scene built as the scene holds it.
    private static void StartNewGame([CallerFilePath] string source = "")
    {
        Host.Reset();
        _log.Clear();
        Host.LogMessage += (kind, text) => { if (kind == "Error" || kind == "Exception") _log.Add(text); };
        Play.ResetStatics();
        string save = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string data = Path.Combine(Path.GetDirectoryName(source), "..", "src", "Assets", "StreamingAssets");
        Directory.CreateDirectory(save);
        Host.SetPaths(save, data, data);
        Host.Scenes = new[] { "Boot", "Loading", "User Creation", "Game Hub" };
        Host.SceneBuilder = BuildScene;
        Host.LoadScene("Boot");
        for (int i = 0; i < 5000 && _sceneLoaded != "User Creation"; i++)
        {
            Host.Frame();
        }
        Assert.True(_sceneLoaded == "User Creation", string.Join("\n", _log));
        // the scene holds no ticker tape pop-up (Unity leaves the reference empty): messages wait for the hub
        UnityEngine.Object.Destroy(PanelManager.Instance.tickerTapePopUp.gameObject);
        PanelManager.Instance.tickerTapePopUp = null;
        Host.Frame();
    }

    private static void BuildScene(string scene)
    {
        _sceneLoaded = scene;
        if (scene == "Boot")
        {
            new GameObject("DataManager").AddComponent<DataManager>();
            new GameObject("UIManager").AddComponent<UIManager>();
            new GameObject("MoraleManager").AddComponent<MoraleManager>();
            new GameObject("SponsorshipManager").AddComponent<SponsorshipManager>().sponsors =
                Enumerable.Range(0, 12).Select(i => new Sponsor { name = "Sponsor " + i }).ToArray();
            Avatars();
        }
        else if (scene == "User Creation")
        {
            new GameObject("UserCreation").AddComponent<UserCreation>();
            CreateAvatar_Panel avatar = Panel<CreateAvatar_Panel>();
            JobsScreen_Panel jobs = Panel<JobsScreen_Panel>();
            ClubCreation_Panel clubCreation = Panel<ClubCreation_Panel>();
            InterviewPanel interview = Panel<InterviewPanel>();
            PanelGroup main = Group("Main", Panel<NewGame_Panel>(), Panel<SettingsPanel>(), avatar, jobs, Panel<ClubOverviewPanel>(), clubCreation);
            PanelGroup pages = Group("Pages", Panel<BasePanel>(), Panel<BasePanel>());
            new GameObject("PanelManager").AddComponent<PanelManager>().m_panelGroups = new[] { main, pages, Group("Interview", interview) };
            main.m_panels[0].m_startActive = true;

            avatar._skinColorToggles = Children<Toggle>(avatar, 9);
            avatar._hairColorToggles = Children<Toggle>(avatar, 9);
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            jobs.jobBtnPrefab = new GameObject("JobButton");
            jobs.jobBtnPrefab.transform.SetParent(prefabs.transform);
            jobs.jobBtnPrefab.AddComponent<RectTransform>();
            jobs.jobBtnPrefab.AddComponent<JobButton>()._countryIcons = new Sprite[5];
            interview.actionBtns = Children<Transform>(interview, 2).Select(t => t.gameObject).ToArray();
            interview.actionBtnsText = Children<Text>(interview, 2);
            clubCreation._pages = pages.m_panels;
            clubCreation._kitPreviews = Children<KitColorer>(clubCreation, 4);
            clubCreation._kitToggles = Children<KitColorer>(clubCreation, 4);
        }
    }

    // The avatar art is not shipped: blank sprites, as many as the game's sets hold.
    private static void Avatars()
    {
        AvatarManager avatars = new GameObject("AvatarManager").AddComponent<AvatarManager>();
        foreach (var (field, count) in new[] { ("_heads", 2), ("_maleFaces", 32), ("_femaleFaces", 16), ("_maleHairStyles", 32),
            ("_femaleHairStyles", 32), ("_facialHairStyles", 8), ("_accessories", 8), ("_maleClothes", 8), ("_femaleClothes", 8),
            ("_playerClothes", 8), ("_playerPatterns", 8) })
        {
            Set(avatars, field, Enumerable.Range(0, count).Select(i => (Sprite)Activator.CreateInstance(typeof(Sprite), true)).ToArray());
        }
    }

    private static PanelGroup Group(string id, params BasePanel[] panels)
    {
        return new PanelGroup { m_groupID = id, m_panels = panels };
    }

    private static T Panel<T>() where T : BasePanel
    {
        T panel = new GameObject(typeof(T).Name).AddComponent<T>();
        panel.GetComponent<TransitionManager>().m_transitions = new[] { new TransitionManager.TransitionCollection(), new TransitionManager.TransitionCollection() };
        return panel;
    }

    private static T[] Children<T>(Component owner, int count) where T : Component
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject child = new GameObject(typeof(T).Name + i);
            child.transform.SetParent(owner.transform);
            return child.GetComponent<T>() ?? child.AddComponent<T>();
        }).ToArray();
    }

    private static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    private static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
    }

    private static T Find<T>() where T : Component
    {
        return Resources.FindObjectsOfTypeAll(typeof(T)).Cast<T>().First();
    }

    // The player types a name, picks a country and presses New Game.
    private static User NewManager()
    {
        NewGame_Panel newGame = Find<NewGame_Panel>();
        Get<InputField>(newGame, "_inputFirstName").text = "Alex";
        Get<InputField>(newGame, "_inputLastName").text = "Morgan";
        Get<InputField>(newGame, "_inputNationality").text = "English";
        newGame.settingsPanel.OnChangePrefferedCountry(0);
        newGame.NewGame_Pressed();
        return DataManager.Instance.CurrentUser;
    }

    // The player reads each answer of the board and goes on, up to the club's overview.
    private static void Interview(InterviewPanel interview, ClubOverviewPanel overview)
    {
        for (int i = 0; i < 10 && !overview.IsActive(); i++)
        {
            Host.Frame();
            interview.OnAccept();
        }
    }

    [Fact]
    public void NewManagerGetsAClubThroughTheJobListAndTheInterview()
    {
        StartNewGame();
        User user = NewManager();
        Assert.Equal("Alex", user.firstName);
        Assert.Equal(Country.England, user.prefCountry);
        Assert.Null(GameManager.Instance.GetMyClub());

        CreateAvatar_Panel avatarPanel = Find<CreateAvatar_Panel>();
        avatarPanel.BringIn();
        avatarPanel.SetHair(5);
        UserCreation.Instance.FinishAvatar_Pressed();
        Assert.Equal(avatarPanel.GetAvatarID(), user.avatar);

        // a club above the new manager's rating turns the application down and asks for a coaching badge
        ClubOverviewPanel overview = Find<ClubOverviewPanel>();
        InterviewPanel interview = Find<InterviewPanel>();
        Club top = DataManager.Instance.Clubs.OrderByDescending(c => c.GetClubRating()).First();
        interview.StartInterview(top);
        Interview(interview, overview);
        overview.ApplyPressed();
        Assert.Equal(-1, user.club);
        Assert.True(interview.IsActive());
        interview.OnDecline();

        JobsScreen_Panel jobs = Find<JobsScreen_Panel>();
        jobs.BringIn();
        JobButton[] buttons = Resources.FindObjectsOfTypeAll(typeof(JobButton)).Cast<JobButton>().Where(b => b.gameObject.activeInHierarchy).ToArray();
        Assert.Equal(8, buttons.Length);
        Assert.All(buttons, b => Assert.True(user.CanApplyForJob(Get<Club>(b, "team"))));
        Club club = Get<Club>(buttons[0], "team");
        buttons[0].GetToggle().isOn = true;
        buttons[0].OnToggle();
        Assert.Equal(club.ClubName, jobs.clubText.text);

        jobs.SeeMore_Pressed();
        Interview(interview, overview);
        Assert.Equal(club.ClubName, overview.clubName.text);
        overview.ApplyPressed();

        Assert.Same(club, GameManager.Instance.GetMyClub());
        Assert.Equal(club.ClubID, user.club);
        Assert.False(user.RunningCustomClub());
        Assert.Equal("Game Hub", LoadingScene.s_sceneToLoad);
        Host.Frame();
        Assert.Equal("Loading", _sceneLoaded);
    }

    [Fact]
    public void AvatarSeedGivesBackTheSameEightIds()
    {
        Host.Reset();
        Avatars();
        Avatar avatar = new GameObject("Avatar").AddComponent<Avatar>();
        avatar.SetGender(1);
        avatar.SetAge(1);
        avatar.SetSkinColor(8);
        avatar.SetHairColor(7);
        avatar.SetFace(15);
        avatar.SetHair(31);
        avatar.SetFacialHair(8);
        avatar.SetAccessory(6);

        Avatar copy = new GameObject("Copy").AddComponent<Avatar>();
        copy.SetFromSeed(avatar.GetSeed());

        Assert.Equal(new[] { 1, 1, 8, 7, 15, 31, 8, 6 }, new[] { copy._genderID, copy._ageID, copy._skinColorID, copy._hairColorID,
            copy._faceID, copy._hairStyleID, copy._facialHairID, copy._accessoryID });
        Club club = new Club { ClubID = 7 };
        Assert.Equal(Avatar.GetSeedForBoard(club), Avatar.GetSeedForBoard(club));
    }
}
