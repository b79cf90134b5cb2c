/*
 * Main hub scene. It sometimes shows a rewarded ad on arrival that restores energy to 100 once
 * watched to the end. It locks the barber and supplement buttons below level 2 and shows a
 * level-dependent set of car and girl images. It also drives an exit confirmation panel, which is
 * shown and hidden by moving it on and off screen rather than by toggling it. Opening the exit
 * panel can also play an ad.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class scriptMain : MonoBehaviour {

    public GameObject reklam;

    public Button btn_barber;
    public Button btn_suppliement;

    public  Image img_kocsi1;
    public  Image img_kocsi2;

    public  Image img_csaj1;
    public  Image img_csaj2;

    public Image img_exit;

    float time = 0;
    bool reklamMegjelent = false;
    int number;
    int randomnumberReklam;
    public void google_play()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gymapp");
    }
    void Start()
    {

        // Random.Range with ints excludes the upper bound. number is therefore 0 to 6, which gives
        // a 1-in-7 chance of the rewarded ad, and only when an ad is ready.
        randomnumberReklam = UnityEngine.Random.Range(1, 8);
        number = UnityEngine.Random.Range(0, 7);
        if (number == 2 && Advertisement.IsReady())
        {
            ShowRewardedAd();
        }

        // Returning to the hub clears the training selection made in scriptSetScene.
        scriptDatas.menu = 0;

        if (scriptDatas.level < 2)
        {
            // Only the sprites change here; the lock itself is enforced by setSceneBarber and
            // setSceneSupplie.
            btn_barber.image.sprite = Resources.Load<Sprite>("gfx/main/button_barber_lck");
            btn_suppliement.image.sprite = Resources.Load<Sprite>("gfx/main/button_suppliement_lck");
        }

        // Parks the exit panel off screen to the left. showExit brings it to the center.
        img_exit.transform.localPosition = new Vector2(-1500,0);

        // All four images start fully transparent. The switch then turns on alpha for the ones
        // that match the level, so level 1 or any level above 5 shows none.
        img_kocsi1.color = new Color(1, 1, 1, 0);
        img_kocsi2.color = new Color(1, 1, 1, 0);
        img_csaj1.color = new Color(1, 1, 1, 0);
        img_csaj2.color = new Color(1, 1, 1, 0);

        switch (scriptDatas.level)
        {
            case 2:
                img_kocsi1.color = new Color(1,1,1,1);
                break;
            case 3:
                img_kocsi1.color = new Color(1, 1, 1, 1);
                img_csaj2.color = new Color(1, 1, 1, 1);
                break;
            case 4:
                img_kocsi2.color = new Color(1, 1, 1, 1);
                img_csaj2.color = new Color(1, 1, 1, 1);
                break;
            case 5:
                img_kocsi2.color = new Color(1, 1, 1, 1);
                img_csaj1.color = new Color(1, 1, 1, 1);
                break;
        }
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Energy is refilled only when the ad finishes; a skipped or failed ad gives nothing.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                    scriptDatas.SetEnergy(100);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// Level below 2 shows a message bubble instead of loading the scene.
    /// </summary>
    public void setSceneBarber()
    {
        if (scriptDatas.level < 2)
        {
            scriptHUD.showBubi("YOU NEED TO REACH LEVEL 2 TO GO BARBER SHOP!");
        }
        else
        {
            Application.LoadLevel("sceneBarber");
        }

    }

    public void setSceneSupplie()
    {
        if (scriptDatas.level < 2)
        {
            scriptHUD.showBubi("YOU NEED TO REACH LEVEL 2 TO GO NUTRITION SHOP!");
        }
        else
        {
            Application.LoadLevel("sceneSupplement");
        }

    }
    public void HideBubi()
    {
        scriptHUD.hideBubi();
    }

    /// <summary>
    /// Range(1, 5) yields 1 to 4, so a plain ad plays about one time in four if one is ready. The
    /// panel is shown whether or not an ad played.
    /// </summary>
    public void showExit()
    {
        int number = UnityEngine.Random.Range(1, 5);
        if (number == 2 && Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        img_exit.transform.localPosition = new Vector2(0,0);
    }

    public void ExitYES()
    {
        Application.Quit();
    }
    public void ExitNO()
    {
        // Hides the panel by moving it off screen to the right, the opposite side from where Start
        // parks it.
        img_exit.transform.localPosition = new Vector2(1500, 0);
    }
    public void facebook ()
    {
        Application.OpenURL("https://www.facebook.com/examplepage");
    }
}
