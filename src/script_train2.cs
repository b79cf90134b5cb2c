/*
 * Runs a button-mashing rep minigame. haspadKlikk checks energy and arms the UI, the first
 * gombKlikk starts the FixedUpdate loop, and each press raises a shared percent value that decays
 * on every physics step. Percent sets both the bar height and the pose of a frozen animation.
 * Three climbs to 95 end in TrainSuccess, while a drop to 1 or below ends in TrainFailed. Both
 * endings use up one charge of the equipped item, adjust stats through scriptDatas and call
 * StartButtons to restore the idle screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class script_train2 : MonoBehaviour
{
	public string training;
	public Button btn_nyil_bal;
	public Button btn_nyil_jobb;

	public Button gomb;
	public Image csik_alap;
	public Image csik_alap2;
	public Image csik;
	public Image has_pad_villog;

	public GameObject gosulyzo;

	private bool isTrain;
	private int rep = 0;
	public GameObject kar;
	public GameObject kar1;
	public GameObject HUDMuscleUp;

    /// <summary>
    /// Progress value, 50 at rest. The bar height is 5.95 times it and the animation time is it
    /// divided by 100.
    /// </summary>
    private float percent = 50;
    /// <summary>
    /// Goes false once a rep is counted and blocks presses until percent falls below 50 again.
    /// </summary>
    private bool nyomhat = true;
    public Button btn_back;

    public Text txt_press;
    public Text txt_reps;

	public void ShowRewardedAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;

		Advertisement.Show("rewardedVideo", options);
	}

	/// <summary>
	/// Only a finished ad passes 100 to SetEnergy; a skipped or failed ad changes nothing.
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


	void Start() {
		StartButtons();
	}

	void FixedUpdate() {
		if (isTrain) {
            csik_alap2.rectTransform.sizeDelta = new Vector2(32f, 5.95f * percent);

            if (percent > 1) {
                // Decay grows with reps: 0.7 per step at rep 0, 0.8 at rep 1 and 0.9 at rep 2.
                percent -= 0.7f + 0.1f * rep;
            } else {
                isTrain = false;
                TrainFailed();
            }

            // Clamping to 95 and clearing nyomhat makes each climb count once, because the player
            // must let percent fall below 50 before presses count again.
            if (percent >= 95) {
                percent = 95f;
                nyomhat = false;
                rep++;
                txt_press.text = "RELEASE!";
                txt_reps.text = (3 - rep) + " MORE REPS";
                if (rep == 3) TrainSuccess();
            }

            if (percent < 50 && !nyomhat) {
                txt_press.text = "PRESS THE BUTTON QUICKLY!";
                nyomhat = true;
            }

			// Animation speed is 0, so the pose follows percent directly; for example, percent 60
			// gives normalizedTime 0.6.
			this.GetComponent<Animation>()[training].normalizedTime = percent * 0.01f;
		}
	}

	public void haspadKlikk() {
		// Energy is only checked here; it is deducted when the set ends.
		if (scriptDatas.energy >= 20) {
	        script_karakter.loadKarakter(true);
			// kar1 is moved off screen while training, and TrainFailed or TrainSuccess puts it
			// back at (68, 77).
			kar1.transform.localPosition = new Vector3(-1000, 0, 0);
            if (scriptDatas.menu < 4) btn_nyil_jobb.interactable = false;
            btn_nyil_bal.interactable = false;

	        gomb.interactable = true;
            csik_alap.color = new Vector4(1, 1, 1, 1);
            csik_alap2.color = new Vector4(158f/255f, 0, 0, 1);
            csik.color = new Vector4(1, 1, 1, 1);

	        csik_alap2.rectTransform.sizeDelta = new Vector2(32f, 5.95f * percent);

	        has_pad_villog.enabled = false;
	        this.GetComponent<Animation>().Play(training);
			// Speed 0 freezes the clip so that FixedUpdate can scrub it by percent.
			this.GetComponent<Animation>()[training].speed = 0;
			this.GetComponent<Animation>()[training].normalizedTime = percent * 0.01f;
			txt_press.text = "PRESS THE BUTTON QUICKLY!";
	        txt_reps.text = (3 - rep) + " MORE REPS";
	        // Counted when a set begins, whatever its outcome.
	        scriptDatas.trainings++;
	        btn_back.interactable = false;
		}
		else {
			scriptHUD.showBubi("YOUR ENERGY LEVEL IS TOO LOW! EAT SOMETHING!");
		}
	}

	public void gombKlikk() {
		if (!isTrain) {
	        isTrain = true;
	    }
        // Adds 10 only below 90. From 89, a press reaches 99 and counts a rep on the next step,
        // but from 84 it reaches only 94.
        if (percent < 90 && nyomhat) percent += 10;
	}

	void TrainFailed() {
		isTrain = false;
		kar.transform.localPosition = new Vector3(-1000, 0, 0);
		kar1.transform.localPosition = new Vector3(68, 77, 0);
		this.GetComponent<Animation>().Stop(training);
		StartButtons();
		rep = 0;
		percent = 50;
		script_karakter.loadKarakter(false);
        btn_back.interactable = true;

        // Uses up one charge of the equipped item. When the count reaches 0, the item is cleared,
        // and both values are saved to PlayerPrefs.
        if (scriptDatas.cucc > 0 && scriptDatas.cuccmennyi > 0) {
            scriptDatas.cuccmennyi--;
            if (scriptDatas.cuccmennyi <= 0) {
                scriptDatas.cucc = 0;
                scriptDatas.cuccmennyi = 0;
            }
            PlayerPrefs.SetInt("cucc", scriptDatas.cucc);
            PlayerPrefs.SetInt("cuccmennyi", scriptDatas.cuccmennyi);
        }

        scriptDatas.SetEnergy(-20);
	}

	void TrainSuccess() {
		isTrain = false;
		this.GetComponent<Animation>().Stop(training);
		kar.transform.localPosition = new Vector3(-1000, 0, 0);
		kar1.transform.localPosition = new Vector3(68, 77, 0);

		if (scriptDatas.cucc > 0 && scriptDatas.cuccmennyi > 0) {
            scriptDatas.cuccmennyi--;
            if (scriptDatas.cuccmennyi <= 0) {
                scriptDatas.cucc = 0;
                scriptDatas.cuccmennyi = 0;
            }
            PlayerPrefs.SetInt("cucc", scriptDatas.cucc);
            PlayerPrefs.SetInt("cuccmennyi", scriptDatas.cuccmennyi);
        }

        int upgrade = 5;
        int fatboost = 0;
        int energyboost = 0;

        // Bonuses apply only if charges remain after the decrement above. With cucc 3 and
        // cuccmennyi 2, one charge is left, which gives upgrade 8 and energyboost 5. With
        // cuccmennyi 1, the item is cleared first and no bonus applies.
        if (scriptDatas.cucc == 1 && scriptDatas.cuccmennyi > 0) {
        	upgrade += 2;
        }
        if (scriptDatas.cucc == 2 && scriptDatas.cuccmennyi > 0) {
        	upgrade += 2;
        	fatboost = 5;
        }
        if (scriptDatas.cucc == 3 && scriptDatas.cuccmennyi > 0) {
        	upgrade += 3;
        	energyboost = 5;
        }
        if (scriptDatas.cucc == 4 && scriptDatas.cuccmennyi > 0) {
        	upgrade += 3;
        	energyboost = 5;
        	fatboost = 5;
        }

        // menu picks the muscle; for example, menu 2 with the cucc 3 bonus calls SetArm(8),
        // SetEnergy(-10) and SetFat(-5).
        switch (scriptDatas.menu)
        {
	        case 1:
	        	scriptDatas.SetAbs(upgrade);
	        	scriptDatas.SetEnergy(-15 + energyboost);
	        	scriptDatas.SetFat(-15 - fatboost);
	            break;
	        case 2:
	        	scriptDatas.SetArm(upgrade);
	        	scriptDatas.SetEnergy(-15 + energyboost);
	        	scriptDatas.SetFat(-5 - fatboost);
	            break;
	        case 3:
	        	scriptDatas.SetCalf(upgrade);
	        	scriptDatas.SetEnergy(-10 + energyboost);
	        	scriptDatas.SetFat(0 - fatboost);
	            break;
	        case 4:
	        	scriptDatas.SetThigh(upgrade);
	        	scriptDatas.SetEnergy(-15 + energyboost);
	        	scriptDatas.SetFat(-15 - fatboost);
	            break;
	        case 5:
	        	scriptDatas.SetUbody(upgrade);
	        	scriptDatas.SetEnergy(-15 + energyboost);
	        	scriptDatas.SetFat(-5 - fatboost);
	            break;
        }

        StartButtons();
        rep = 0;
        percent = 50;
        script_karakter.loadKarakter(false);
        btn_back.interactable = true;

        txt_press.text = "";
        txt_reps.text = "";
	}

	/// <summary>
	/// Restores the idle screen: the bar is hidden through zero alpha, the press button is turned
	/// off, and the arrows and back button are turned on.
	/// </summary>
	void StartButtons() {
        txt_press.text = "";
        txt_reps.text = "";
		kar.transform.localPosition = new Vector3(-1000, 0, 0);
	    gomb.interactable = false;
        btn_back.interactable = true;
	    csik_alap.color = new Vector4(1, 1, 1, 0);
	    csik_alap2.color = new Vector4(1, 1, 1, 0);
	    csik.color = new Vector4(1, 1, 1, 0);
	    // The right arrow is re-enabled only when menu is below 4.
	    if (scriptDatas.menu < 4) btn_nyil_jobb.interactable = true;
	    btn_nyil_bal.interactable = true;
	    has_pad_villog.enabled = true;
	    // Places gosulyzo according to menu; menu 1 leaves it where it is, and menu 4 keeps its
	    // rotation.
	    if (scriptDatas.menu == 5) {
	        gosulyzo.transform.localPosition = new Vector3(-79f, 151f, 0);
	        gosulyzo.transform.rotation = Quaternion.identity;
	    }
	    else if (scriptDatas.menu == 4) {
	        gosulyzo.transform.localPosition = new Vector3(-259f, 86f, 0);
	    }
	    else if (scriptDatas.menu != 1) {
	        gosulyzo.transform.localPosition = new Vector3(-37f, -172f, 0);
	        gosulyzo.transform.rotation = Quaternion.identity;
	    }
	}

	public void HideBubi() {
		scriptHUD.hideBubi();
	}
}
