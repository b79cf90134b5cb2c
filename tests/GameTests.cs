/*
 * Drives the game through the example's Engine: each test loads a scene, presses buttons by method
 * name, runs frames, then checks texts, sprites, positions, the static scriptDatas values and the
 * saved PlayerPrefs. The scripts keep their state in static fields, and the stubs' Application and
 * Advertisement are static too. The constructor therefore resets them, and parallel test runs are
 * turned off. TapThroughSet and LetSetFail play one training set to its end, either by tapping
 * every frame or by letting the bar decay.
 */
using System;
using System.IO;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scene loading, then checks the rules behind it.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with an Engine that has no
    /// scene loaded.
    /// </summary>
    readonly Engine engine = new Engine();

    // Each test gets its own PlayerPrefs file and the game's starting values.
    public GameTests()
    {
        // A new file per test keeps out values saved by other tests; PlayerPrefs reads the
        // variable on every call.
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
        Advertisement.result = ShowResult.Finished;
        Application.quitRequested = false;
        scriptDatas.firststart = 0;
        // Look choices start at 1, energy at 100 and every other count at 0; the expected numbers
        // in the tests below are traced from these.
        scriptDatas.skincolor = scriptDatas.hair = scriptDatas.haircolor = scriptDatas.facial_hair = scriptDatas.facial_haircolor = 1;
        scriptDatas.energy = 100;
        scriptDatas.fat = scriptDatas.thigh = scriptDatas.calf = scriptDatas.abs = scriptDatas.arm = scriptDatas.ubody = 0;
        scriptDatas.menu = scriptDatas.cucc = scriptDatas.cuccmennyi = scriptDatas.trainings = 0;
    }

    string Text(string name) => engine.Get<Text>(name).text;
    string Sprite(string name) => engine.Get<Image>(name).sprite?.name;
    Vector3 Position(string name) => engine.objects[name].transform.localPosition;

    void Train(int menu)
    {
        // Keeps menu equal to the scene's number, as the game's own navigation does in
        // SceneNavigation.
        scriptDatas.menu = menu;
        engine.Load("sceneTrain" + menu);
    }

    // Taps every frame until the set ends, as a player racing the bar would; gives the reps texts seen.
    System.Collections.Generic.List<string> TapThroughSet()
    {
        Assert.True(engine.Press("haspadKlikk"));
        var reps = new System.Collections.Generic.List<string> { Text("txt_reps") };
        // Stops when gomb turns non-interactable, which ends a set here, or after 1000 frames so
        // that a set that never ends cannot hang the test.
        for (int frame = 0; frame < 1000 && engine.Get<Button>("gomb").interactable; frame++)
        {
            engine.Press("gombKlikk");
            engine.Frames(1);
            // Only changes are recorded, so a three-rep set yields "3 MORE REPS", "2 MORE REPS",
            // "1 MORE REPS" and then "".
            if (Text("txt_reps") != reps.Last()) reps.Add(Text("txt_reps"));
        }
        return reps;
    }

    // One tap starts the bar, then it decays to a failed set.
    void LetSetFail()
    {
        engine.Press("haspadKlikk");
        engine.Press("gombKlikk");
        // 200 frames pass without a tap; SetLeftToDecayFails shows that this ends the set with no
        // gain.
        engine.Frames(200);
    }

    [Fact]
    public void CreateCharacter()
    {
        // Set above zero to show that entering the character scene resets it.
        scriptDatas.abs = 50;
        engine.Load("sceneKarakter");
        Assert.Equal(new[] { "CHARACTER 1", "HAIR 1", "FACIAL HAIR 1" }, new[] { Text("txt_karacter"), Text("txt_hair"), Text("txt_facial_hair") });
        Assert.Equal(new[] { "skin1", "hair1_1", "facial_hair1_1" }, new[] { Sprite("img_skin_public"), Sprite("img_hair_public"), Sprite("img_facial_hair_public") });
        Assert.Equal(0, scriptDatas.abs);

        // Stepping back from 1 wraps to 6, and the skin, hair colour and facial hair colour all
        // follow the character number.
        engine.Press("prevKarakter");
        Assert.Equal("CHARACTER 6", Text("txt_karacter"));
        Assert.Equal(new[] { "skin6", "hair1_6", "facial_hair1_6" }, new[] { Sprite("img_skin_public"), Sprite("img_hair_public"), Sprite("img_facial_hair_public") });
        engine.Press("prevHair");
        engine.Press("nextFacial_hair");
        engine.Press("OK");

        Assert.Equal("sceneMain", engine.scene);
        var saved = new[] { "firststart", "skincolor", "hair", "haircolor", "facial_hair", "facial_haircolor", "energy", "fat", "abs", "cucc" };
        // prevHair from 1 gave 2 and nextFacial_hair gave 2, while every colour follows character
        // 6; energy is saved full and the rest at zero.
        Assert.Equal(new[] { 1, 6, 2, 6, 2, 6, 100, 0, 0, 0 }, saved.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void CharacterChoicesWrap()
    {
        engine.Load("sceneKarakter");
        // Six steps forward return to 1, so there are six characters.
        for (int i = 0; i < 6; i++) engine.Press("nextKarakter");
        Assert.Equal((1, 1, 1), (scriptDatas.skincolor, scriptDatas.haircolor, scriptDatas.facial_haircolor));
        // Two steps bring hair back to 1, and one step back takes facial hair from 1 to 2, so each
        // has two styles that wrap.
        engine.Press("nextHair");
        engine.Press("nextHair");
        engine.Press("prevFacial_hair");
        Assert.Equal(("HAIR 1", "FACIAL HAIR 2"), (Text("txt_hair"), Text("txt_facial_hair")));
        engine.Press("prevHair");
        engine.Press("nextFacial_hair");
        Assert.Equal(("HAIR 2", "FACIAL HAIR 1"), (Text("txt_hair"), Text("txt_facial_hair")));
    }

    [Fact]
    public void LoadSavedGame()
    {
        // With no firststart saved, the saved values are ignored and the constructor's values
        // stay.
        PlayerPrefs.SetInt("abs", 30);
        PlayerPrefs.SetInt("hair", 2);
        engine.Load("sceneMain");
        Assert.Equal((0, 1), (scriptDatas.abs, scriptDatas.hair));

        PlayerPrefs.SetInt("firststart", 1);
        PlayerPrefs.SetInt("cucc", 2);
        PlayerPrefs.SetInt("cuccmennyi", 4);
        engine.Load("sceneMain");
        Assert.Equal((30, 2, 2), (scriptDatas.abs, scriptDatas.hair, scriptDatas.cucc));
        Assert.Equal("4X", Text("txtCuccMennyi_public"));
    }

    [Fact]
    public void MainMenuLocksShopsBelowLevelTwo()
    {
        engine.Load("sceneMain");
        Assert.Equal(("button_barber_lck", "button_suppliement_lck"), (Sprite("btn_barber"), Sprite("btn_suppliement")));
        engine.Press("setSceneBarber");
        Assert.Equal("sceneMain", engine.scene);
        Assert.Equal("YOU NEED TO REACH LEVEL 2 TO GO BARBER SHOP!", Text("txtBubi_public"));
        // The bubble sits at x -109 while shown; HideBubi moves it to -1000 and clears its text.
        Assert.Equal(-109f, Position("btnBubi_public").x);
        engine.Press("HideBubi");
        Assert.Equal(("", -1000f), (Text("txtBubi_public"), Position("btnBubi_public").x));
        engine.Press("setSceneSupplie");
        Assert.Equal("YOU NEED TO REACH LEVEL 2 TO GO NUTRITION SHOP!", Text("txtBubi_public"));

        // 201 muscle points lift the level past 1, so the barber lock sprite is gone and the shop
        // opens.
        scriptDatas.abs = scriptDatas.arm = 100;
        scriptDatas.calf = 1;
        engine.Load("sceneMain");
        Assert.Null(Sprite("btn_barber"));
        Assert.Equal(new[] { 1f, 0f, 0f, 1f }, new[] { "img_kocsi1", "img_kocsi2", "img_csaj1", "img_csaj2" }.Select(n => engine.Get<Image>(n).color.a));
        engine.Press("setSceneBarber");
        Assert.Equal("sceneBarber", engine.scene);
    }

    [Fact]
    public void ExitDialog()
    {
        engine.Load("sceneMain");
        // The exit panel waits at x -1500 and shows at (0, 0), and NO sends it to x 1500 rather
        // than back.
        Assert.Equal(-1500f, Position("img_exit").x);
        engine.Press("showExit");
        Assert.Equal((0f, 0f), (Position("img_exit").x, Position("img_exit").y));
        engine.Press("ExitNO");
        Assert.Equal(1500f, Position("img_exit").x);
        Assert.False(Application.quitRequested);
        engine.Press("ExitYES");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Links()
    {
        engine.Load("sceneMain");
        var output = new StringWriter();
        var console = Console.Out;
        // The stub's Application.OpenURL only prints "open " and the link, so the output is
        // captured; the old writer is restored before the asserts.
        Console.SetOut(output);
        engine.Press("google_play");
        engine.Press("facebook");
        Console.SetOut(console);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.gymapp", output.ToString());
        Assert.Contains("open https://www.facebook.com/examplepage", output.ToString());
    }

    [Fact]
    public void SceneNavigation()
    {
        engine.Load("sceneMain");
        // eat2 belongs to scriptEat, which sceneMain does not load, so Press finds no button.
        Assert.False(engine.Press("eat2"));
        engine.Press("SetSeceneTrain3");
        Assert.Equal(("sceneTrain3", 3, "CALF"), (engine.scene, scriptDatas.menu, Text("txtMuscle_public")));
        engine.Press("SetSeceneEat");
        Assert.Equal(("sceneEat", 3), (engine.scene, scriptDatas.menu));
        engine.Press("SetSeceneMain");
        Assert.Equal(("sceneMain", 0), (engine.scene, scriptDatas.menu));
        foreach (int menu in new[] { 1, 2, 4, 5 })
        {
            engine.Press("SetSeceneTrain" + menu);
            Assert.Equal(("sceneTrain" + menu, menu), (engine.scene, scriptDatas.menu));
        }
    }

    [Fact]
    public void EatClampsAndShowsTheChange()
    {
        engine.Load("sceneEat");
        scriptDatas.energy = scriptDatas.fat = 90;
        // 90 plus +25% and +20% would pass 100, so both values stop at 100 while the popups still
        // show the full gain.
        engine.Press("eat6");
        Assert.Equal(("100%", "100%"), (Text("txtEnergyPercent_public"), Text("txtFatPercent_public")));
        Assert.Equal(("+25%", "+20%"), (Text("txtEnergyPlus_public"), Text("txtFatPlus_public")));

        scriptDatas.energy = 5;
        scriptDatas.fat = 0;
        engine.Press("eat2");
        engine.Press("eat4");
        engine.Press("eat5");
        // From energy 5 and fat 0, the three foods together add 40 energy and 5 fat.
        Assert.Equal((45, 5), (scriptDatas.energy, scriptDatas.fat));
    }

    [Fact]
    public void RewardedAdRefillsEnergyOnlyWhenFinished()
    {
        engine.Load("sceneEat");
        scriptDatas.energy = 30;
        Advertisement.result = ShowResult.Skipped;
        // Skipped and Failed both leave energy at 30; only Finished fills it to 100 and saves it.
        engine.Press("eat1");
        Assert.Equal(30, scriptDatas.energy);
        Advertisement.result = ShowResult.Failed;
        engine.Press("eat1");
        Assert.Equal(30, scriptDatas.energy);
        Advertisement.result = ShowResult.Finished;
        engine.Press("eat1");
        Assert.Equal(("100%", 100), (Text("txtEnergyPercent_public"), PlayerPrefs.GetInt("energy")));
    }

    [Fact]
    public void HudLevelAndBars()
    {
        engine.Load("sceneEat");
        scriptDatas.abs = scriptDatas.arm = 50;
        scriptDatas.energy = 50;
        scriptHUD.LoadHUDDatas();
        // abs 50 plus arm 50 makes 100 points: level 1 with its bar at the full 310 width. Energy
        // 50 gives 155, which is 3.1 per percent.
        Assert.Equal(("LEVEL 1", 310f), (Text("txtLevelPercent_public"), engine.Get<Image>("imgLevel_public").rectTransform.sizeDelta.x));
        Assert.Equal((155f, "50%"), (engine.Get<Image>("imgEnergy_public").rectTransform.sizeDelta.x, Text("txtEnergyPercent_public")));
        // The muscle percentage is 100 points out of the 500 that five parts at 100 give, so 20%.
        Assert.Equal(("MUSCLE", "20%"), (Text("txtMuscle_public"), Text("txtMusclePercent_public")));

        scriptDatas.ubody = 1;
        scriptHUD.LoadHUDDatas();
        Assert.Equal(("LEVEL 2", 2), (Text("txtLevelPercent_public"), scriptDatas.level));
        // One more point, 101, starts level 2 with a bar of 1 × 3.1 = 3.1.
        Assert.Equal(3.1f, engine.Get<Image>("imgLevel_public").rectTransform.sizeDelta.x, 3);

        scriptDatas.abs = scriptDatas.arm = scriptDatas.calf = scriptDatas.thigh = scriptDatas.ubody = 100;
        scriptHUD.LoadHUDDatas();
        Assert.Equal(("LEVEL 5", 310f), (Text("txtLevelPercent_public"), engine.Get<Image>("imgLevel_public").rectTransform.sizeDelta.x));
    }

    [Fact]
    public void HudPopupGrowsFadesAndStops()
    {
        engine.Load("sceneEat");
        engine.Frames(70);
        engine.Press("eat2");
        var popup = engine.Get<Text>("txtEnergyPlus_public");
        engine.Frames(1);
        // One frame after eating, the popup is 9 by 3.
        Assert.Equal((9f, 3f), (popup.rectTransform.sizeDelta.x, popup.rectTransform.sizeDelta.y));
        engine.Frames(65);
        Assert.True(popup.color.a > 0);
        engine.Frames(1);
        // It stays visible for 66 frames after eating and is gone at the 67th; after that its size
        // no longer changes.
        Assert.True(popup.color.a <= 0);
        var size = popup.rectTransform.sizeDelta;
        engine.Frames(10);
        Assert.Equal(size.x, popup.rectTransform.sizeDelta.x);

        engine.Press("eat2");
        engine.Frames(1);
        Assert.Equal(9f, popup.rectTransform.sizeDelta.x);
    }

    [Fact]
    public void TrainASet()
    {
        Train(1);
        scriptDatas.fat = 50;
        Assert.Equal(new[] { "3 MORE REPS", "2 MORE REPS", "1 MORE REPS", "" }, TapThroughSet());
        // A three-rep abs set adds 5 abs, costs 15 energy and 15 fat, and counts one training.
        Assert.Equal((5, 85, 35, 1), (scriptDatas.abs, scriptDatas.energy, scriptDatas.fat, scriptDatas.trainings));
        Assert.Equal(("ABS", "5%", "85%"), (Text("txtMuscle_public"), Text("txtMusclePercent_public"), Text("txtEnergyPercent_public")));
        Assert.True(engine.Get<Button>("btn_back").interactable);
        Assert.Equal(new Vector3(68, 77, 0), Position("kar1"));
    }

    [Fact]
    public void BarDecaysFasterEachRepAndWaitsForRelease()
    {
        Train(1);
        engine.Press("haspadKlikk");
        engine.Press("gombKlikk");
        engine.Frames(10);
        // The bar's height is 5.95 per unit: after ten frames it stands near 53.7 units, and 57
        // frames after the first rep is done it stands near 50.2.
        Assert.InRange(engine.Get<Image>("csik_alap2").rectTransform.sizeDelta.y, 5.95 * 53.7 - 0.5, 5.95 * 53.7 + 0.5);
        while (Text("txt_reps") != "2 MORE REPS")
        {
            engine.Press("gombKlikk");
            engine.Frames(1);
        }
        engine.Frames(56);
        engine.Press("gombKlikk");
        engine.Frames(1);
        Assert.InRange(engine.Get<Image>("csik_alap2").rectTransform.sizeDelta.y, 5.95 * 50.2 - 0.5, 5.95 * 50.2 + 0.5);
    }

    [Fact]
    public void SetLeftToDecayFails()
    {
        Train(2);
        LetSetFail();
        // A failed arm set adds no arm but still costs 20 energy and counts as a training.
        Assert.Equal((0, 80, 1), (scriptDatas.arm, scriptDatas.energy, scriptDatas.trainings));
        Assert.False(engine.Get<Button>("gomb").interactable);
        Assert.Equal(("-20%", ""), (Text("txtEnergyPlus_public"), Text("txt_reps")));
    }

    [Fact]
    public void LowEnergyStartsNoSet()
    {
        Train(4);
        // 19 energy is refused: the bubble warns, gomb stays off and no training is counted.
        scriptDatas.energy = 19;
        engine.Press("haspadKlikk");
        Assert.Equal("YOUR ENERGY LEVEL IS TOO LOW! EAT SOMETHING!", Text("txtBubi_public"));
        Assert.Equal((false, 0), (engine.Get<Button>("gomb").interactable, scriptDatas.trainings));
        engine.Press("HideBubi");
        Assert.Equal("", Text("txtBubi_public"));
    }

    [Fact]
    public void EachBodyPartHasItsCosts()
    {
        Train(2);
        scriptDatas.fat = 50;
        TapThroughSet();
        // Traced from energy 100 and fat 50: arm costs 15 energy and 5 fat, calf 10 and 0, thigh
        // 15 and 15, ubody 15 and 5; each set adds 5 to its part.
        Assert.Equal((5, 85, 45), (scriptDatas.arm, scriptDatas.energy, scriptDatas.fat));
        Train(3);
        TapThroughSet();
        Assert.Equal((5, 75, 45), (scriptDatas.calf, scriptDatas.energy, scriptDatas.fat));
        Train(4);
        TapThroughSet();
        Assert.Equal((5, 60, 30), (scriptDatas.thigh, scriptDatas.energy, scriptDatas.fat));
        Train(5);
        TapThroughSet();
        Assert.Equal((5, 45, 25), (scriptDatas.ubody, scriptDatas.energy, scriptDatas.fat));
        Assert.Equal(new Quaternion(0, 0, 0, 1), engine.objects["gosulyzo"].transform.rotation);
    }

    [Fact]
    public void Supplements()
    {
        Train(3);
        scriptDatas.SetCucc(3, 2);
        // Only the image of the given supplement, here the third, is active, and the dose count
        // shows as "2X".
        Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(1, 4).Select(i => engine.objects["imgcucc" + i + "_public"].active));
        Assert.Equal("2X", Text("txtCuccMennyi_public"));

        TapThroughSet();
        // With supplement 3, the calf set adds 8 instead of 5 and costs 5 energy instead of 10,
        // and it uses one dose.
        Assert.Equal((8, 95, "1X"), (scriptDatas.calf, scriptDatas.energy, Text("txtCuccMennyi_public")));

        LetSetFail();
        // A failed set clears the supplement and its saved dose count and hides every supplement
        // image.
        Assert.Equal((0, 0, ""), (scriptDatas.cucc, PlayerPrefs.GetInt("cuccmennyi"), Text("txtCuccMennyi_public")));
        Assert.DoesNotContain(Enumerable.Range(1, 4), i => engine.objects["imgcucc" + i + "_public"].active);
    }

    [Fact]
    public void LastDoseGivesNoBonus()
    {
        Train(1);
        scriptDatas.fat = 50;
        scriptDatas.SetCucc(2, 1);
        TapThroughSet();
        // With a single dose, the set gives the plain abs numbers, 5 abs and 15 fat, and the
        // supplement is cleared.
        Assert.Equal((5, 35, 0), (scriptDatas.abs, scriptDatas.fat, scriptDatas.cucc));
        scriptDatas.SetCucc(4, 2);
        TapThroughSet();
        // With two doses of supplement 4, the set adds 8 abs, costs 10 energy from 85 and burns 20
        // fat from 35, leaving one dose.
        Assert.Equal((13, 75, 15, 1), (scriptDatas.abs, scriptDatas.energy, scriptDatas.fat, scriptDatas.cuccmennyi));
    }

    [Fact]
    public void Reminders()
    {
        var hours = new[] { 2.0, 4, 5, 8, 15, 21, 22 };
        var seen = new System.Collections.Generic.HashSet<string>();
        // Reminders are chosen at random, so 200 loads are run to see both expected title and
        // delay pairs at least once.
        for (int start = 0; start < 200; start++)
        {
            NotificationManager.scheduled.Clear();
            engine.Load("sceneMain");
            Assert.InRange(NotificationManager.scheduled.Count, 1, 2);
            Assert.All(NotificationManager.scheduled, n => Assert.Contains(n.Delay.TotalHours, hours));
            Assert.All(NotificationManager.scheduled, n => Assert.False(string.IsNullOrEmpty(n.Title) || string.IsNullOrEmpty(n.Message)));
            seen.UnionWith(NotificationManager.scheduled.Select(n => n.Title + n.Delay.TotalHours));
        }
        Assert.Contains("NO PAIN NO GAIN22", seen);
        Assert.Contains("SITTING IS KILL YOU!4", seen);
    }

    [Fact]
    public void AdBannerShowsOneOfFourImages()
    {
        var shown = new System.Collections.Generic.HashSet<string>();
        for (int start = 0; start < 60; start++)
        {
            engine.Load("sceneMain");
            // Exactly one banner image is active per load, and over 60 random loads each of the
            // four shows up.
            var active = Enumerable.Range(0, 4).Select(i => "image" + i).Where(n => engine.objects[n].active).ToList();
            Assert.Single(active);
            shown.Add(active[0]);
        }
        Assert.Equal(4, shown.Count);
    }

    [Fact]
    public void CharacterPreviewDressesTheRightFigure()
    {
        scriptDatas.skincolor = scriptDatas.haircolor = scriptDatas.facial_haircolor = 3;
        scriptDatas.hair = 2;
        Train(2);
        Assert.Equal(("skin3", "hair2_3", "facial_hair1_3"), (Sprite("img_skin_public"), Sprite("img_hair_public"), Sprite("img_facial_hair_public")));
        // Loading the scene dresses only the standing figure; the training figure gets its sprites
        // when the set starts.
        Assert.Null(Sprite("img_train_skin_public"));

        engine.Press("haspadKlikk");
        Assert.Equal(("skin3", "hair2_3", "facial_hair1_3"), (Sprite("img_train_skin_public"), Sprite("img_train_hair_public"), Sprite("img_train_facial_hair_public")));

        scriptDatas.hair = 1;
        engine.Press("gombKlikk");
        engine.Frames(200);
        // After hair changes to 1 and the set fails, the standing figure is redressed while the
        // training figure keeps hair2_3.
        Assert.Equal(("hair1_3", "hair2_3"), (Sprite("img_hair_public"), Sprite("img_train_hair_public")));
    }
}
