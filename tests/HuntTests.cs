/*
 * Checks what a shot does to an animal in the scene Scenes builds: hurting, killing, the dead body
 * that replaces a kill, where the action camera looks, the counters, IsDead and the delayed hurt.
 * xUnit makes a new instance for each test, so the constructor loads a fresh level and sends
 * onBeginClick every time, and Scenes.Level resets the engine first. Removal is deferred, so tests
 * run Engine.EndFrame or Engine.Frame before checking that an animal is gone or a body has
 * expired.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests {
    private readonly GameObject root;
    private readonly AS_ActionCamera actionCamera;

    public HuntTests() {
        // GameUI gets target1 0, request_target1 2, target2 4 and request_target2 1.
        root = Scenes.Level("Level 1", 0, 2, 4, 1);
        root.SendMessage("onBeginClick");
        actionCamera = root.GetComponent<TargetManager>().action_camera.GetComponent<AS_ActionCamera>();
    }

    /// <summary>
    /// GetComponent matches subclasses, so this finds the species behaviour, such as ZebraEnemy.
    /// </summary>
    private static AnimalEnemy.STATE State(string animal) {
        return Scenes.Animals[animal].GetComponent<AnimalEnemy>().state;
    }

    private string Text(string label) {
        return root.transform.Find("animalUI/" + label).GetComponent<UILabel>().text;
    }

    private static AS_RagdollReplace[] Bodies() {
        // Inactive hierarchies are skipped, so the prefab bodies are not counted; only spawned
        // bodies are.
        return Object.FindObjectsOfType(typeof(AS_RagdollReplace)).Cast<AS_RagdollReplace>().ToArray();
    }

    [Fact]
    public void ShotHurtsThenKillSwapsTheAnimalForTheChosenBodyAndScores() {
        Status zebra = Scenes.Animals["zebra"];
        actionCamera.ObjectLookAtRoot = actionCamera.ObjectLookAt = zebra.gameObject;
        zebra.ApplyDamage(150, Vector3.zero, 0);
        // The animal starts at 200 hp, as the bear check in
        // IsDeadCountsHeadHitsFiveTimesAndLeavesHp shows, so 150 damage leaves 50 and only hurts.
        Assert.Equal(50, zebra.hp);
        Assert.Equal(AnimalEnemy.STATE.HURT, State("zebra"));
        Assert.Equal(Color.red, zebra.subModle.renderer.material.color);
        Assert.Empty(Bodies());

        // The pose is captured before the kill, so the tests can check that the spawned body takes
        // it over.
        Vector3 position = zebra.transform.position;
        Vector3 hips = zebra.transform.Find("Hips").position;
        Quaternion hipsRotation = zebra.transform.Find("Hips").rotation;
        zebra.ApplyDamage(100, Vector3.zero, 1);
        // Without this step the destroy is still pending and zebra would still read true.
        Engine.EndFrame();
        Assert.False(zebra);
        AS_RagdollReplace body = Assert.Single(Bodies());
        // Index 1 picks the second dead body, and Instantiate appends (Clone) to the copy's name.
        Assert.Equal("zebra_body1(Clone)", body.name);
        Assert.Equal(position, body.transform.position);
        Assert.Equal(hips, body.transform.Find("Hips").position);
        Assert.Equal(hipsRotation, body.transform.Find("Hips").rotation);
        // With the camera rooted on the animal that died, it turns to the body's LootAt child; the
        // next test shows the other case.
        Assert.Equal(body.transform.Find("LootAt").gameObject, actionCamera.ObjectLookAt);
        Assert.Equal("200", Text("txt_score"));
        Assert.Equal("X 1", Text("txt_zebra"));

        // The body outlives a 4.9 s frame and is gone after 0.2 s more, so its removal falls
        // between those two times.
        Engine.Frame(4.9f);
        Assert.Single(Bodies());
        Engine.Frame(0.2f);
        Assert.Empty(Bodies());
    }

    [Fact]
    public void CameraLooksAtTheBodyItselfWhenRootedOnAnotherAnimal() {
        actionCamera.ObjectLookAtRoot = actionCamera.ObjectLookAt = Scenes.Animals["lion"].gameObject;
        Scenes.Animals["zebra"].ApplyDamage(200, Vector3.zero, 0);
        Assert.Equal(Assert.Single(Bodies()).gameObject, actionCamera.ObjectLookAt);
    }

    [Fact]
    public void HitAfterDeathOrWithAnOutOfRangeBodySpawnsNothingMore() {
        Status lion = Scenes.Animals["lion"];
        // Index 2 is past the lion's two bodies, so the kill still scores 500, yet nothing is
        // spawned and the lion stays.
        lion.ApplyDamage(200, Vector3.zero, 2);
        Engine.EndFrame();
        Assert.True(lion);
        Assert.Empty(Bodies());
        Assert.Equal("500", Text("txt_score"));

        Status zebra = Scenes.Animals["zebra"];
        zebra.ApplyDamage(200, Vector3.zero, 0);
        // Hits after death add nothing: one body, score 500 plus the zebra's 200 makes 700, and
        // the zebra count stays at 1.
        zebra.ApplyDamage(200, Vector3.zero, 1);
        zebra.ApplyDamage(200, Vector3.zero);
        Engine.EndFrame();
        Assert.Single(Bodies());
        Assert.Equal(0, zebra.hp);
        Assert.Equal("700", Text("txt_score"));
        Assert.Equal("X 1", Text("txt_zebra"));
    }

    [Fact]
    public void EachSpeciesAndRunnerScoresAsTheTableSays() {
        var table = new[] {
            ("goat", 200, "txt_goat"), ("GOAT", 200, "txt_goat"), ("RABBIT", 300, "txt_rabbit"),
            ("STAG", 300, "txt_stag"), ("BEAR", 500, "txt_bear"), ("rabbit", 300, "txt_rabbit"),
            ("hippo", 400, "txt_hippo"), ("rhin", 500, "txt_rhin"), ("croco", 500, "txt_croco"),
            ("zebra", 200, "txt_zebra"), ("stag", 300, "txt_stag"), ("elephant", 400, "txt_elephant"),
            ("bear", 500, "txt_bear"), ("lion", 500, "txt_lion"),
        };
        int score = 0;
        // Runners share labels with their species, as GOAT and goat both use txt_goat, so each row
        // reads the current count first instead of assuming 0.
        foreach (var (animal, points, label) in table) {
            string before = Text(label);
            // A label reads empty until its first Show; after that it reads "X n", and
            // Substring(2) drops the "X ".
            int count = before == "" ? 0 : int.Parse(before.Substring(2));
            Scenes.Animals[animal].ApplyDamage(200, Vector3.zero, 0);
            score += points;
            Assert.Equal(score.ToString(), Text("txt_score"));
            Assert.Equal("X " + (count + 1), Text(label));
        }
    }

    [Fact]
    public void TwoArgumentKillSpawnsEachOfTheAnimalsBodies() {
        Status lion = Scenes.Animals["lion"];
        lion.ApplyDamage(150, Vector3.zero);
        Assert.Equal(AnimalEnemy.STATE.HURT, State("lion"));
        Assert.Equal(50, lion.hp);
        Scenes.Animals["goat"].ApplyDamage(150, Vector3.zero);
        Assert.Equal(AnimalEnemy.STATE.HURT, State("goat"));

        var seen = new System.Collections.Generic.HashSet<string>();
        // With no index the body is picked at random, so fresh levels are killed, up to 40 times,
        // until both names have turned up.
        for (int i = 0; i < 40 && seen.Count < 2; i++) {
            Scenes.Level("Level 1", 0, 2, 4, 1);
            Scenes.Animals["zebra"].ApplyDamage(200, Vector3.zero);
            Engine.EndFrame();
            seen.Add(Assert.Single(Bodies()).name);
        }
        Assert.Equal(new[] { "zebra_body0(Clone)", "zebra_body1(Clone)" }, seen.OrderBy(n => n));
    }

    [Fact]
    public void IsDeadCountsHeadHitsFiveTimesAndLeavesHp() {
        Status bear = Scenes.Animals["bear"];
        // A head hit counts five times: 5 × 40 = 200 reaches the bear's 200 hp, while 5 × 39 = 195
        // does not.
        Assert.False(bear.IsDead(40, false));
        Assert.True(bear.IsDead(40, true));
        Assert.False(bear.IsDead(39, true));
        Assert.True(bear.IsDead(200, false));
        Assert.Equal(200, bear.hp);
    }

    [Fact]
    public void DelayedHurtWaitsTheFullThreeSecondsAndPlaysOnce() {
        Status hippo = Scenes.Animals["hippo"];
        // A second round checks that waitForSet works again once the state has been set back to
        // IDLE.
        for (int round = 0; round < 2; round++) {
            hippo.waitForSet();
            Engine.Frame(2.9f);
            Assert.Equal(AnimalEnemy.STATE.IDLE, State("hippo"));
            // The frame that uses up the 3 seconds only counts them; the next one plays the hurt.
            Engine.Frame(0.2f);
            Engine.Frame(0.1f);
            Assert.Equal(AnimalEnemy.STATE.HURT, State("hippo"));
            hippo.GetComponent<HippoEnemy>().SetState((int)AnimalEnemy.STATE.IDLE);
            // The state is still IDLE after 4 s more, so each waitForSet plays the hurt only once.
            Engine.Frame(4f);
            Assert.Equal(AnimalEnemy.STATE.IDLE, State("hippo"));
        }
    }
}
