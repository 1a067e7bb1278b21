/*
 * Tests the high-score flow by booting the game through the fixture, driving it with Run command
 * strings, and then checking two things: the UI text and which objects are active, and what
 * player.Scores recorded (Scores and Emails). Ranking and the name popup read from and write to
 * Storage, so each test seeds Storage or plays a match first. The last test boots against a URL
 * that refuses connections, to check every server call's error path.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Ranking, the record's name and the e-mail, through the player and the scores stand-in.</summary>
public class ScoresTests : PlayerFixture
{
    /// <summary>A short infinity match, ended by an enemy on the ship, up to the name popup.</summary>
    void PlayToTheNamePopup()
    {
        StartMatch(false, 0);
        Run("hold ShipButton", "wait 1");
        PlaceOnShip(Enemy);
        // The match must run long enough after the enemy reaches the ship for the name popup to
        // appear, or the assertion below fails.
        Run("wait 6.5");
        Assert.True(Active("PopupInsertName"));
    }

    [Fact]
    public void RankingListsTheScoresInOrderAndHighlightsThePlayer()
    {
        Boot();
        player.Scores.Add("ANA", 120, 0);
        player.Scores.Add("BOB", 300, 2);
        player.Scores.Add("CAL", 80, 1);
        Storage.SetPlayerName("ANA");
        Storage.SetRecordDistance(120);
        Run("click Ranking", "wait 0.1");
        // Rows are sorted from top to bottom of the screen, so index 0 is the first row shown
        // rather than the first object found.
        ConfigPeople[] rows = Object.FindObjectsOfType<ConfigPeople>().OrderByDescending(r => r.transform.position.y).ToArray();
        // Scores were added out of order (120, 300, 80), so the expected list proves the ranking
        // sorts by points, highest first.
        Assert.Equal(new[] { "BOB", "ANA", "CAL" }, rows.Select(r => r.textMeshName.text));
        Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r.textMeshPosition.text));
        Assert.Equal("300", rows[0].textMeshScore.text);
        // Storage names the player ANA with a record of 120, so the second row is expected to be
        // yellow and the others white.
        Assert.Equal(Color.yellow, rows[1].textMeshName.color);
        Assert.Equal(Color.white, rows[0].textMeshName.color);
        // A hidden Status means the ranking loaded without an error message.
        Assert.False(Active("Status"));
    }

    [Fact]
    public void NewRecordNameIsRequiredStoredUpperCasedAndSent()
    {
        Boot();
        PlayToTheNamePopup();
        // Submitting with empty input must show the prompt and send nothing to the server.
        Run("click Ok");
        Assert.Equal("INSERT YOUR NAME", Text("Status"));
        Assert.Empty(player.Scores.Scores);
        // The input keeps the typed lower-case text; upper-casing happens only on submit, as the
        // stored name shows.
        Assert.Contains("input Input: zoe", Run("type Input zoe", "show"));
        Run("click Ok");
        Assert.False(Active("PopupInsertName"));
        Assert.Equal("ZOE", Storage.GetPlayerName());
        ScoresServer.Score sent = Assert.Single(player.Scores.Scores);
        // The sent points are the match distance, and ship 0 is the ship the match was started
        // with.
        Assert.Equal(("ZOE", MyUtil.matchDistance, 0), (sent.Name, sent.Points, sent.ShipId));
        Run("click Ranking", "wait 0.1");
        Assert.Equal(("MainMenu", ManagerScreen.ScreenType.Ranking), (Engine.SceneName, ManagerScreen.Instance.actualScreen));
        Assert.Contains(Object.FindObjectsOfType<ConfigPeople>(), r => r.textMeshName.text == "ZOE");
        // The generic "back" command must also leave Ranking for the main menu.
        Run("back");
        Assert.Equal(ManagerScreen.ScreenType.MainMenu, ManagerScreen.Instance.actualScreen);
    }

    [Fact]
    public void SecretButtonOpensTheEmailPopupWhichRequiresAndSendsTheAddress()
    {
        Boot();
        // Without enough stored progress, eight clicks on Secret must not open the e-mail popup.
        for (int i = 0; i < 8; i++) Run("click Secret");
        Assert.False(Active("PopupInsertEmail"));
        Storage.SetPlayerProgress(20);
        for (int i = 0; i < 8; i++) Run("click Secret");
        Run("click Ok");
        Assert.Equal("ENTER YOUR E-MAIL", Text("Status"));
        Run("type Input me@example.com", "click Ok");
        Assert.Equal("SAVED!", Text("Status"));
        Assert.Equal(new[] { "me@example.com" }, player.Scores.Emails);
        // After the success message, the popup closes on its own within about two seconds.
        Run("wait 2.1");
        Assert.False(Active("PopupInsertEmail"));
    }

    [Fact]
    public void ServerDownShowsTheProblemAndLeavesThePopupsUsable()
    {
        // Disposing the server before boot leaves a URL with nothing listening, so every request
        // fails.
        var closed = new ScoresServer();
        closed.Dispose();
        Boot(closed.Url);
        const string problem = "HOUSTON,\nWE HAVE A PROBLEM!";
        Run("click Ranking", "wait 0.1");
        Assert.Equal(problem, Text("Status"));
        Run("click Back");
        Storage.SetPlayerProgress(20);
        for (int i = 0; i < 8; i++) Run("click Secret");
        Run("type Input me@example.com", "click Ok");
        Assert.Equal(problem, Text("Status"));
        // Cancel must still close a popup whose request failed.
        Run("click Cancel");
        Assert.False(Active("PopupInsertEmail"));
        PlayToTheNamePopup();
        Run("type Input zoe", "click Ok");
        Assert.Equal(problem, Text("Status"));
        Run("click Cancel");
        Assert.False(Active("PopupInsertName"));
    }
}
