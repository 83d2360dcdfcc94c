/*
 * These tests build a level scene with Scenes.Level and check the goal tip shown before play and
 * the layout after the begin click. Before play, time is stopped, the game and action camera are
 * off, and the target icons sit in a centred row. After onBeginClick, time resumes, the tip hides
 * and the targets move into a left-hand column of counters. Every test assigns the shared root
 * field before the Find and Text helpers use it.
 */
using UnityEngine;
using Xunit;

public class LevelTests {
    private GameObject root;

    /// <summary>
    /// Resolves a slash-separated child path under root, so root must already be set; a path that
    /// does not exist returns null and the test then fails on first use.
    /// </summary>
    private Transform Find(string path) {
        return root.transform.Find(path);
    }

    /// <summary>
    /// Reads the UILabel text at a child path, so the child must carry a UILabel.
    /// </summary>
    private string Text(string path) {
        return Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TipShowsTheGoalWithTimeStopped() {
        root = Scenes.Level("Level 1", 0, 2, 4, 1);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Find("game").gameObject.activeSelf);
        Assert.True(Find("targetTip").gameObject.activeSelf);
        Assert.False(root.GetComponent<TargetManager>().action_camera.activeSelf);
        Assert.Equal("Level 1", Text("targetTip/txt_level"));
        // In the tip the first target sits at x -73 and the second at x 56, each count label
        // offset to the lower right of its icon.
        Assert.Equal(new Vector3(-73, -10, 0), Find("animalUI/zebra").localPosition);
        Assert.Equal(new Vector3(-28, -44, 0), Find("animalUI/txt_zebra").localPosition);
        Assert.Equal("X 2", Text("animalUI/txt_zebra"));
        Assert.Equal(new Vector3(56, -10, 0), Find("animalUI/lion").localPosition);
        Assert.Equal(new Vector3(95, -44, 0), Find("animalUI/txt_lion").localPosition);
        Assert.Equal("X 1", Text("animalUI/txt_lion"));
    }

    [Fact]
    public void BeginResumesTimeAndTurnsOnlyTheTargetsIntoZeroedCounters() {
        root = Scenes.Level("Level 1", 0, 2, 4, 1);
        // A kill before begin is counted, then the target's counter is zeroed by begin.
        Scenes.Animals["zebra"].ApplyDamage(200, Vector3.zero, 0);
        Scenes.Animals["stag"].ApplyDamage(200, Vector3.zero, 0);
        // SendMessage calls onBeginClick on root's components, the same handler the begin button
        // reaches.
        root.SendMessage("onBeginClick");

        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("game").gameObject.activeSelf);
        Assert.False(Find("targetTip").gameObject.activeSelf);
        Assert.True(root.GetComponent<TargetManager>().action_camera.activeSelf);
        // After begin the first target moves to y 144 and the second to y 75, both at x -393 with
        // labels at x -315, and their scale is reset to one.
        Assert.Equal(new Vector3(-393, 144, 0), Find("animalUI/zebra").localPosition);
        Assert.Equal(Vector3.one, Find("animalUI/zebra").localScale);
        Assert.Equal(new Vector3(-315, 141, 0), Find("animalUI/txt_zebra").localPosition);
        Assert.Equal("X 0", Text("animalUI/txt_zebra"));
        Assert.Equal(new Vector3(-393, 75, 0), Find("animalUI/lion").localPosition);
        Assert.Equal(Vector3.one, Find("animalUI/lion").localScale);
        Assert.Equal(new Vector3(-315, 75, 0), Find("animalUI/txt_lion").localPosition);
        Assert.Equal("X 0", Text("animalUI/txt_lion"));
        // The stag is not a target, so its pre-begin kill stays counted and the score label is not
        // zeroed.
        Assert.Equal("X 1", Text("animalUI/txt_stag"));
        Assert.Equal("500", Text("animalUI/txt_score"));
    }

    [Fact]
    public void SameAnimalAsBothTargetsKeepsTheLeftSlotAndTheUpperRow() {
        root = Scenes.Level("Level 2", 3, 2, 3, 4);
        // Only one bear icon exists, so it takes the left tip slot with the label "X 2".
        Assert.Equal(new Vector3(-73, -10, 0), Find("animalUI/bear").localPosition);
        Assert.Equal("X 2", Text("animalUI/txt_bear"));
        root.SendMessage("onBeginClick");
        // After begin the single icon takes the upper row, at the first target's position.
        Assert.Equal(new Vector3(-393, 144, 0), Find("animalUI/bear").localPosition);
        Assert.Equal(new Vector3(-315, 141, 0), Find("animalUI/txt_bear").localPosition);
    }

    [Fact]
    public void ScoreGoalShowsTheBareNumberAndAnUnknownCodePlacesNothing() {
        root = Scenes.Level("Level 3", 5, 1000, 7, 3);
        // A score goal uses the score icon, and its label shows the bare number with no "X "
        // prefix.
        Assert.Equal(new Vector3(-71, -7, 0), Find("animalUI/score").localPosition);
        Assert.Equal(new Vector3(67, -7, 0), Find("animalUI/txt_score").localPosition);
        Assert.Equal("1000", Text("animalUI/txt_score"));
        root.SendMessage("onBeginClick");
        Assert.Equal(new Vector3(-350, 151, 0), Find("animalUI/score").localPosition);
        Assert.Equal(new Vector3(-360, 105, 0), Find("animalUI/txt_score").localPosition);
        // After begin the score icon is enlarged to 1.5 and its label resets to "0".
        Assert.Equal(new Vector3(1.5f, 1.5f, 1), Find("animalUI/score").localScale);
        Assert.Equal("0", Text("animalUI/txt_score"));
        foreach (string icon in Scenes.Icons) {
            if (icon != "score") {
                // Every icon except score is parked at y 1000 with an empty label, so none appears
                // on screen.
                Assert.Equal(new Vector3(0, 1000, 0), Find("animalUI/" + icon).localPosition);
                Assert.Equal("", Text("animalUI/txt_" + icon));
            }
        }
    }
}
