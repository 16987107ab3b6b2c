/*
 * Tests a new manager's creation: the new game form, the avatar builder, the board interview and
 * the job list, driven through Play.Do and checked on scene objects found with Find. Find skips
 * destroyed objects and prefabs and returns the first scene instance. Interview accepts each board
 * answer until the club overview shows or ten presses pass. A turned-down application, a hire
 * through the job list, face and clothes choices, and the avatar seed round trip are each checked.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Host")]
public class UserCreationTests
{
    // The scene's own instance, active or not.
    private static T Find<T>() where T : Component
    {
        // FindObjectsOfTypeAll also returns inactive and asset objects; the truth test drops
        // destroyed ones, IsPrefab drops prefabs, and First throws when no scene instance exists.
        return Resources.FindObjectsOfTypeAll<T>().First(c => c && !Scenes.IsPrefab(c));
    }

    // The player reads each answer of the board and goes on, up to the club's overview.
    private static void Interview()
    {
        // Ten presses at most, so an interview that never reaches the overview ends the loop and
        // leaves the failure to the caller's checks.
        for (int i = 0; i < 10 && !Find<ClubOverviewPanel>().IsActive(); i++)
        {
            Play.Do("InterviewPanel.OnAccept");
        }
    }

    [Fact]
    public void NewManagerGetsAClubThroughTheJobListAndTheInterview()
    {
        Play.NewGame();
        Play.Do("NewGame_Panel._inputFirstName = Alex", "NewGame_Panel._inputLastName = Morgan", "NewGame_Panel._inputNationality = English",
            "SettingsPanel.OnChangePrefferedCountry 0", "NewGame_Panel.NewGame_Pressed");
        User user = DataManager.Instance.CurrentUser;
        Assert.Equal("Alex", user.firstName);
        Assert.Equal(Country.England, user.prefCountry);
        // The user has no club until an application succeeds.
        Assert.Null(GameManager.Instance.GetMyClub());

        Play.Do("CreateAvatar_Panel.BringIn", "CreateAvatar_Panel.SetHair 5", "UserCreation.FinishAvatar_Pressed");
        Assert.Equal(Find<CreateAvatar_Panel>().GetAvatarID(), user.avatar);

        // a club above the new manager's rating turns the application down and asks for a coaching badge
        InterviewPanel interview = Find<InterviewPanel>();
        // The highest-rated club is picked so the application is turned down.
        interview.StartInterview(DataManager.Instance.Clubs.OrderByDescending(c => c.GetClubRating()).First());
        Interview();
        Play.Do("ClubOverviewPanel.ApplyPressed");
        // The user's club stays -1, and the interview panel stays open until it is declined.
        Assert.Equal(-1, user.club);
        Assert.True(interview.IsActive());
        Play.Do("InterviewPanel.OnDecline");

        Play.Do("JobsScreen_Panel.BringIn");
        // The field is looked up with public and non-public binding, so either kind of field is
        // found.
        FieldInfo team = typeof(JobButton).GetField("team", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        JobButton[] buttons = Resources.FindObjectsOfTypeAll<JobButton>().Where(b => b && b.gameObject.activeInHierarchy).ToArray();
        Assert.Equal(8, buttons.Length);
        // All eight active job buttons must offer clubs the user can apply for.
        Assert.All(buttons, b => Assert.True(user.CanApplyForJob((Club)team.GetValue(b))));
        Club club = (Club)team.GetValue(buttons[0]);
        // Setting the toggle on before OnToggle selects the first button's club, which the jobs
        // screen then names.
        Play.Do("JobButton[0]._toggle = on", "JobButton[0].OnToggle");
        Assert.Equal(club.ClubName, Find<JobsScreen_Panel>().clubText.text);

        Play.Do("JobsScreen_Panel.SeeMore_Pressed");
        Interview();
        // The overview after the interview must show the same club chosen from the list.
        Assert.Equal(club.ClubName, Find<ClubOverviewPanel>().clubName.text);
        Play.Do("ClubOverviewPanel.ApplyPressed");

        Assert.Same(club, GameManager.Instance.GetMyClub());
        Assert.Equal(club.ClubID, user.club);
        Assert.False(user.RunningCustomClub());
        Assert.Equal("Game Hub", LoadingScene.s_sceneToLoad);
        Assert.Equal("Game Hub", Scenes.Current);   // through "Loading"
    }

    [Fact]
    public void FacePickedAfterAGenderSwitchIsTheOlderFaceItsPreviewShows()
    {
        Play.NewGame();
        Play.Do("NewGame_Panel._inputFirstName = Alex", "NewGame_Panel._inputLastName = Morgan", "NewGame_Panel.NewGame_Pressed",
            "CreateAvatar_Panel.BringIn", "CreateAvatar_Panel.SetGender 1", "FaceOptions_Panel.BringIn", "FacePreview[8]._toggle = on", "FacePreview[8].TogglePressed");
        Avatar avatar = Find<CreateAvatar_Panel>()._avatarPreview;
        Assert.Equal(new[] { 1, 0 }, new[] { avatar._ageID, avatar._faceID });   // the female faces' second half is the older one

        // After switching to male faces, the preview count must equal the male face count, and
        // index 16 of that list gives the same age and face IDs.
        Play.Do("GenderOptions_Panel.BringIn", "CreateAvatar_Panel.SetGender 0", "FaceOptions_Panel.BringIn");
        Assert.Equal(AvatarManager.Instance.GetFaceCount(0), Program.Active(typeof(FacePreview)).Count);
        Play.Do("FacePreview[16]._toggle = on", "FacePreview[16].TogglePressed");
        Assert.Equal(new[] { 1, 0 }, new[] { avatar._ageID, avatar._faceID });
    }

    [Fact]
    public void ClothesPickedStaySelectedWhenTheirPanelOpensAgain()
    {
        Play.NewGame();
        // Clothes option 2 is picked after accessory 1 is set, and then the accessories panel is
        // shown before the clothes panel opens again.
        Play.Do("NewGame_Panel._inputFirstName = Alex", "NewGame_Panel._inputLastName = Morgan", "NewGame_Panel.NewGame_Pressed",
            "CreateAvatar_Panel.BringIn", "CreateAvatar_Panel.SetAccessory 1", "ClothesOptions_Panel.BringIn", "ClothesPreview[2]._toggle = on",
            "ClothesPreview[2].TogglePressed", "AccessoriesOptions_Panel.BringIn", "ClothesOptions_Panel.BringIn");

        FieldInfo toggle = typeof(ClothesPreview).GetField("_toggle", BindingFlags.Instance | BindingFlags.NonPublic);
        // The third preview's private toggle must still be on, and the avatar must keep clothes ID
        // 2.
        Assert.True(((UnityEngine.UI.Toggle)toggle.GetValue(Program.Active(typeof(ClothesPreview))[2])).isOn);
        Assert.Equal(2, Find<CreateAvatar_Panel>()._avatarPreview._clothesID);
    }

    [Fact]
    public void AvatarSeedGivesBackTheSameEightIds()
    {
        Play.NewGame();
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
        // The copy is filled only from the seed, and all eight IDs must come back in setter order.
        copy.SetFromSeed(avatar.GetSeed());

        Assert.Equal(new[] { 1, 1, 8, 7, 15, 31, 8, 6 }, new[] { copy._genderID, copy._ageID, copy._skinColorID, copy._hairColorID,
            copy._faceID, copy._hairStyleID, copy._facialHairID, copy._accessoryID });
        Club club = new Club { ClubID = 7 };
        // Two calls for the same club must give the same board seed.
        Assert.Equal(Avatar.GetSeedForBoard(club), Avatar.GetSeedForBoard(club));
    }
}
