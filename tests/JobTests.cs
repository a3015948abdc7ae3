/*
 * Drives the game only through Program's commands, as typed lines would, then reads results
 * through script fields, GameObject.Find and Program.Screen. Each test begins with Program.Open,
 * directly or through Village. Open resets Program.quit and reloads scene 0, which clears the
 * shared scene list, so objects from a previous test are gone. Most Run calls ignore the returned
 * result; Village and Repeat assert it, so a misspelled command there fails instead of silently
 * matching nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in holds the scene in static state, as the engine does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the player does, each through the scenes and commands of the start.
/// </summary>
public class JobTests
{
    /// <summary>
    /// StartGame takes no arguments, so Run passes it to Send with an empty argument array. It
    /// answers only if a menu script declares a public parameterless StartGame.
    /// </summary>
    static GameObject Village()
    {
        Program.Open();
        Assert.True(Program.Run("StartGame"));
        return GameObject.Find("ScriptManager");
    }

    /// <summary>
    /// Run returns false when no script takes the command, so each repetition is checked.
    /// </summary>
    static void Repeat(string line, int times)
    {
        for (int i = 0; i < times; i++) Assert.True(Program.Run(line));
    }

    [Fact]
    public void StartGameLoadsTheVillageAndStartsItsScripts()
    {
        GameObject manager = Village();
        Assert.NotNull(manager);
        Assert.Null(GameObject.Find("Menu"));
        Assert.NotNull(manager.GetComponent<ResourceCollection>());
        Assert.NotNull(manager.GetComponent<ResourceScreenChange>());
        // The test expects BuildingRepair's go field to have been set, by the time Start has run,
        // to the object the script sits on.
        Assert.Same(manager, manager.GetComponent<BuildingRepair>().go);
    }

    [Fact]
    public void ExitGameQuitsThePlayer()
    {
        Program.Open();
        Assert.False(Program.quit);
        // Program's static constructor sets quit to true from the Application.quitting event, so
        // this expects ExitGame to end in Application.Quit.
        Assert.True(Program.Run("ExitGame"));
        Assert.True(Program.quit);
    }

    [Fact]
    public void ResourceClickAddsOneOfThatResourceOnly()
    {
        ResourceCollection res = Village().GetComponent<ResourceCollection>();
        Program.Run("resourceClick 1");
        Program.Run("resourceClick 2");
        Program.Run("resourceClick 2");
        Program.Run("resourceClick 3");
        Program.Run("resourceClick 4");
        // One click of 1, two of 2 and one of 3 give 1, 2, 1. The click of 4 is expected to change
        // nothing, and each label is expected to show its amount as text.
        Assert.Equal(new[] { 1, 2, 1 }, new[] { res.treeAmount, res.rockAmount, res.metalAmount });
        Assert.Equal(new[] { "1", "2", "1" }, new[] { res.treeText.text, res.rockText.text, res.metalText.text });
    }

    [Fact]
    public void ChangeCanvasShowsOneScreenAndBaseHidesAllTimers()
    {
        ResourceScreenChange screen = Village().GetComponent<ResourceScreenChange>();
        Canvas[] canvases = { screen.treeCanvas, screen.rockCanvas, screen.metalCanvas };
        UnityEngine.UI.Text[] timers = { screen.timerText1, screen.timerText2, screen.timerText3 };
        Sprite[] backgrounds = { screen.treeBackground, screen.rockBackground, screen.metalBackground };
        for (int i = 0; i < 3; i++)
        {
            Program.Run("changeCanvas " + (i + 1));
            Assert.Same(backgrounds[i], screen.background.GetComponent<SpriteRenderer>().sprite);
            // Checks that the canvas of the chosen screen is the only active one. For example,
            // changeCanvas 2 is expected to leave only rockCanvas active.
            for (int j = 0; j < 3; j++) Assert.Equal(i == j, canvases[j].gameObject.activeSelf);
            Assert.True(timers[i].IsActive());
            Assert.False(screen.baseCanvas.gameObject.activeSelf);
            // building1 here is the sprite object that ResourceScreenChange holds, not the repair
            // button of the same name.
            Assert.False(screen.building1.activeSelf || screen.building2.activeSelf || screen.building3.activeSelf || screen.character.activeSelf);
        }

        Program.Run("changeCanvas 0");
        string baseScreen = Program.Screen();
        Assert.Same(screen.basebackground, screen.background.GetComponent<SpriteRenderer>().sprite);
        Assert.True(screen.baseCanvas.gameObject.activeSelf && screen.building1.activeSelf && screen.character.activeSelf);
        Assert.False(screen.timerText1.IsActive() || screen.timerText2.IsActive() || screen.timerText3.IsActive());
        Assert.False(screen.metalCanvas.gameObject.activeSelf);

        Program.Run("changeCanvas 4");
        // Screen lists every active object with its text or sprite, so equal strings mean
        // changeCanvas 4 changed nothing visible.
        Assert.Equal(baseScreen, Program.Screen());
    }

    [Fact]
    public void TimerCountsDownAndReturnsToBaseAtZero()
    {
        ResourceScreenChange screen = Village().GetComponent<ResourceScreenChange>();
        Program.Run("changeCanvas 2");
        Program.Run("frame 0.4");
        // After 0.4 s, 9.6 s remain. A label of "10" means the remainder is shown rounded, not cut
        // down to 9.
        Assert.Equal("10", screen.timerText2.text);
        // The two frames add up to 10 s, so the rock timer is expected to reach zero and return to
        // the base screen.
        Program.Run("frame 9.6");
        Assert.False(screen.rockOpen);
        Assert.True(screen.baseCanvas.gameObject.activeSelf);
        Assert.False(screen.timerText2.IsActive());

        Program.Run("changeCanvas 3");
        Program.Run("frame 1.2");
        // A fresh 10 s minus 1.2 s leaves 8.8, which rounds to "9".
        Assert.Equal("9", screen.timerText3.text);

        // Leaving early closes the screen: the next one gets its own 10 s.
        Program.Run("changeCanvas 0");
        Program.Run("changeCanvas 1");
        Program.Run("frame 1.2");
        Assert.False(screen.metalOpen);
        Assert.Equal("9", screen.timerText1.text);
    }

    [Fact]
    public void ShowPanelWritesProgressAndHidePanelHidesIt()
    {
        Village();
        for (int n = 1; n <= 3; n++)
        {
            // For n = 2 this sends 2, 5, 8, so the panel labels are expected to read 2/10, 5/10
            // and 8/10.
            Program.Run("buildingRepair " + n + " " + n + " " + (n + 3) + " " + (n + 6));
            Program.Run("showPanel" + n);
            Assert.NotNull(GameObject.Find("panel" + n));
            Assert.Equal(n + "/10", GameObject.Find("paneltree" + n).GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal((n + 3) + "/10", GameObject.Find("panelrock" + n).GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal((n + 6) + "/10", GameObject.Find("panelmetal" + n).GetComponent<UnityEngine.UI.Text>().text);
            Program.Run("hidePanel" + n);
            // Find skips inactive objects, so null here means hidePanel deactivated the panel.
            Assert.Null(GameObject.Find("panel" + n));
        }
    }

    [Fact]
    public void RepairPaysHeldLumpsOfTenAndCompletesOnce()
    {
        GameObject manager = Village();
        ResourceCollection res = manager.GetComponent<ResourceCollection>();
        BuildingRepair repair = manager.GetComponent<BuildingRepair>();
        Repeat("resourceClick 1", 12);
        Repeat("resourceClick 2", 5);
        Repeat("resourceClick 3", 10);

        Program.Run("building1repaired");
        // 12 tree, 5 rock and 10 metal are held. Lumps of ten leave 2 tree, keep all 5 rock, since
        // five is short of a lump, and leave 0 metal, while recording 10, 0 and 10 as paid.
        Assert.Equal(new[] { 2, 5, 0 }, new[] { res.treeAmount, res.rockAmount, res.metalAmount });
        Assert.Equal(new[] { "2", "5", "0" }, new[] { res.treeText.text, res.rockText.text, res.metalText.text });
        Assert.Equal(new[] { 10, 0, 10 }, new[] { repair.buildingTree1, repair.buildingRock1, repair.buildingMetal1 });
        Assert.False(repair.building1Done);

        Repeat("resourceClick 2", 5);
        // The panel is opened first so that the next assertions can show the completed repair
        // hiding it.
        Program.Run("showPanel1");
        Program.Run("building1repaired");
        Assert.True(repair.building1Done);
        Assert.Equal("0", res.rockText.text);
        Assert.Same(repair.building1fixed, repair.building1Sprite.GetComponent<SpriteRenderer>().sprite);
        Assert.False(repair.building1.gameObject.activeSelf);
        Assert.Equal("10/10", repair.panelrock1.text);
        Assert.False(repair.panel1.activeSelf);

        Repeat("resourceClick 2", 10);
        Program.Run("building1repaired");
        // Building 1 is done, so the 10 rock clicked afterwards are expected to stay unspent.
        Assert.Equal(10, res.rockAmount);

        Repeat("resourceClick 1", 18);
        Repeat("resourceClick 2", 10);
        Repeat("resourceClick 3", 20);
        Program.Run("building2repaired");
        Program.Run("building3repaired");
        Assert.True(repair.building2Done && repair.building3Done);
        Assert.Same(repair.building2fixed, repair.building2Sprite.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(repair.building3fixed, repair.building3Sprite.GetComponent<SpriteRenderer>().sprite);
        Assert.False(repair.building2.gameObject.activeSelf || repair.building3.gameObject.activeSelf);
        // Trees reach 2 + 18 = 20, rock 10 + 10 = 20 and metal 0 + 20 = 20. Buildings 2 and 3 each
        // take 10 of each, leaving none.
        Assert.Equal(new[] { 0, 0, 0 }, new[] { res.treeAmount, res.rockAmount, res.metalAmount });
    }

    [Fact]
    public void BuildingRepairAddsWithoutSpendingAndIsDoneOnlyAtTen()
    {
        GameObject manager = Village();
        BuildingRepair repair = manager.GetComponent<BuildingRepair>();
        Repeat("resourceClick 1", 3);

        // 11 metal exceeds ten, and the test expects building 1 to stay unfinished.
        Program.Run("buildingRepair 1 10 10 11");
        Program.Run("buildingRepair 2 5 5 5");
        Program.Run("buildingRepair 2 5 5 5");
        // The first two calls bring building 2 to ten of each. The test expects tree to remain 10
        // after this third call, not 11.
        Program.Run("buildingRepair 2 1 1 1");
        Program.Run("buildingRepair 3 10 10 10");
        Program.Run("buildingRepair 4 10 10 10");
        // There is no fifth building, so this call is expected to change nothing.
        Program.Run("buildingRepair 5 10 10 10");
        Assert.False(repair.building1Done);
        Assert.True(repair.building2Done && repair.building3Done && repair.building4Done);
        Assert.Equal(10, repair.buildingTree2);
        Assert.Equal(10, repair.buildingMetal3);
        // buildingRepair only records progress; the three clicked trees are expected to remain.
        Assert.Equal(3, manager.GetComponent<ResourceCollection>().treeAmount);
    }

    [Fact]
    public void HoverRunsTriggersOnlyOnInteractableButtons()
    {
        BuildingRepair repair = Village().GetComponent<BuildingRepair>();
        // Run looks for an active object named building1 that has an EventTrigger. That object is
        // the button, so the call runs the trigger's pointerEnter action.
        Program.Run("enter building1");
        Assert.True(repair.panel1.activeSelf);
        Program.Run("exit building1");
        Assert.False(repair.panel1.activeSelf);

        repair.building2.interactable = false;
        Program.Run("enter building2");
        // The stub EventTrigger never reads interactable, so this expects the trigger added by
        // RepairButton to honour the button's flag.
        Assert.False(repair.panel2.activeSelf);
    }
}
