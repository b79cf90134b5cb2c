/*
 * Draws the HUD bars for energy, fat, level and muscle, the current item icon with its count,
 * floating change labels and a speech bubble. Start copies the inspector fields into static twins
 * so that scriptDatas can call the static methods without an instance. LoadHUDDatas recomputes
 * everything from scriptDatas, while MuscleUp, EnergyUp and FatUp only set a label and a flag that
 * Update animates frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptHUD : MonoBehaviour {
	public static Image imgLevel;
	public Image imgLevel_public;

	public static Image imgEnergy;
	public Image imgEnergy_public;

	public static Image imgMuscle;
	public Image imgMuscle_public;

	public static Image imgFat;
	public Image imgFat_public;

	public static Text txtLevelPercent;
	public Text txtLevelPercent_public;


	public static Text txtEnergyPercent;
	public Text txtEnergyPercent_public;


	public static Text txtMusclePercent;
	public Text txtMusclePercent_public;

	public static Text txtFatPercent;
	public Text txtFatPercent_public;

	public static Text txtMuscle;
	public Text txtMuscle_public;


	public static Image imgcucc1;
	public Image imgcucc1_public;

	public static Image imgcucc2;
	public Image imgcucc2_public;

	public static Image imgcucc3;
	public Image imgcucc3_public;

	public static Image imgcucc4;
	public Image imgcucc4_public;

	public static Text txtCuccMennyi;
	public Text txtCuccMennyi_public;

	public static Text txtMusclePlus;
	public Text txtMusclePlus_public;

	public static Text txtEnergyPlus;
	public Text txtEnergyPlus_public;

	public static Text txtFatPlus;
	public Text txtFatPlus_public;


	public static Button btnBubi;
	public Button btnBubi_public;

	public static Text txtBubi;
	public Text txtBubi_public;


	static int width = 6;
	static int height = 2;

	/// <summary>
	/// Each flag marks an animation in progress; the matching float is its progress, counted from 0
	/// up past 100.
	/// </summary>
	static bool muscle_up;
	static bool energy_up;
	static bool fat_up;
	static float muscle_plus;
	static float energy_plus;
	static float fat_plus;

	void  Start  (){
		imgLevel = imgLevel_public;
		imgEnergy = imgEnergy_public;
		imgMuscle = imgMuscle_public;
		imgFat = imgFat_public;
		txtLevelPercent = txtLevelPercent_public;
		txtEnergyPercent = txtEnergyPercent_public;
		txtMusclePercent = txtMusclePercent_public;
		txtFatPercent = txtFatPercent_public;
		txtMuscle = txtMuscle_public;
		imgcucc1 = imgcucc1_public;
		imgcucc2 = imgcucc2_public;
		imgcucc3 = imgcucc3_public;
		imgcucc4 = imgcucc4_public;
		txtCuccMennyi = txtCuccMennyi_public;
		txtMusclePlus = txtMusclePlus_public;
		txtEnergyPlus = txtEnergyPlus_public;
		txtFatPlus = txtFatPlus_public;
		btnBubi = btnBubi_public;
		txtBubi = txtBubi_public;

		// hideBubi and LoadHUDDatas use the static fields, so they run only after all the copies
		// above.
		hideBubi();
		LoadHUDDatas();
	}

	public static void LoadHUDDatas(){
		// Bars are 3.1 units per point, so a full 100 is 310 wide, with a fixed height of 30.
		imgEnergy.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.energy,30);
		imgFat.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.fat,30);
		// The five muscle stats, each 0..100, sum to 0..500; each band of 100 is one level, and
		// the bar shows the remainder within the band. For example, 250 gives level 3 and a
		// 50-point bar of 155, while exactly 200 stays level 2 with a full bar.
		int sum = scriptDatas.thigh + scriptDatas.calf + scriptDatas.abs + scriptDatas.arm + scriptDatas.ubody;
		int level = 1;
		if(sum <= 100){
			// level 1
		}else if(100 < sum && sum <= 200){
			// level 2
			level = 2;
			sum-=100;
		}else if(200 < sum && sum <= 300){
			// level 3
			level = 3;
			sum-=200;
		}else if(300 < sum && sum <= 400){
			// level 4
			level = 4;
			sum-=300;
		}else if(400 < sum && sum <= 500){
			// level 5
			level = 5;
			sum-=400;
		}
		// The computed level is written back to scriptDatas.level, so it is refreshed on every
		// redraw.
		scriptDatas.level = level;
		imgLevel.rectTransform.sizeDelta = new Vector2(3.1f*sum,30);
		txtLevelPercent.text = "LEVEL "+level;

		txtEnergyPercent.text = scriptDatas.energy+"%";
		txtFatPercent.text = scriptDatas.fat+"%";
		// menu picks which muscle the third bar shows; 0 and unknown values show the average of
		// all five.
		switch(scriptDatas.menu){
			case 0:
				txtMuscle.text = "MUSCLE";
				// The width divides a float by 5 while the text uses integer division, so a sum of
				// 252 gives a bar 156.24 wide but the text 50%.
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*(scriptDatas.thigh + scriptDatas.calf + scriptDatas.abs + scriptDatas.arm + scriptDatas.ubody)/5,30);
				txtMusclePercent.text = ((scriptDatas.thigh + scriptDatas.calf + scriptDatas.abs + scriptDatas.arm + scriptDatas.ubody)/5)+"%";
			break;
			case 1:
				txtMuscle.text = "ABS";
				txtMusclePercent.text = scriptDatas.abs+"%";
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.abs,30);
			break;
			case 2:
				txtMuscle.text = "ARM";
				txtMusclePercent.text = scriptDatas.arm+"%";
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.arm,30);
			break;
			case 3:
				txtMuscle.text = "CALF";
				txtMusclePercent.text = scriptDatas.calf+"%";
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.calf,30);
			break;
			case 4:
				txtMuscle.text = "THIGH";
				txtMusclePercent.text = scriptDatas.thigh+"%";
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.thigh,30);
			break;
			case 5:
				txtMuscle.text = "U.BODY";
				txtMusclePercent.text = scriptDatas.ubody+"%";
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*scriptDatas.ubody,30);
			break;
			default:
				txtMuscle.text = "MUSCLE";
				imgMuscle.rectTransform.sizeDelta = new Vector2(3.1f*(scriptDatas.thigh + scriptDatas.calf + scriptDatas.abs + scriptDatas.arm + scriptDatas.ubody)/5,30);
				txtMusclePercent.text = ((scriptDatas.thigh + scriptDatas.calf + scriptDatas.abs + scriptDatas.arm + scriptDatas.ubody)/5)+"%";
			break;
		}

		// All four item icons are enabled first, and the switch then disables every one but the
		// matching id; id 0 or any id above 4 hides all four.
		imgcucc1.gameObject.active = true;
		imgcucc2.gameObject.active = true;
		imgcucc3.gameObject.active = true;
		imgcucc4.gameObject.active = true;

		switch(scriptDatas.cucc){
			case 0:
				imgcucc1.gameObject.active = false;
				imgcucc2.gameObject.active = false;
				imgcucc3.gameObject.active = false;
				imgcucc4.gameObject.active = false;
			break;
			case 1:
				imgcucc2.gameObject.active = false;
				imgcucc3.gameObject.active = false;
				imgcucc4.gameObject.active = false;
			break;
			case 2:
				imgcucc1.gameObject.active = false;
				imgcucc3.gameObject.active = false;
				imgcucc4.gameObject.active = false;
			break;
			case 3:
				imgcucc1.gameObject.active = false;
				imgcucc2.gameObject.active = false;
				imgcucc4.gameObject.active = false;
			break;
			case 4:
				imgcucc1.gameObject.active = false;
				imgcucc2.gameObject.active = false;
				imgcucc3.gameObject.active = false;
			break;
			default:
				imgcucc1.gameObject.active = false;
				imgcucc2.gameObject.active = false;
				imgcucc3.gameObject.active = false;
				imgcucc4.gameObject.active = false;
			break;
		}

		// The count shows as, for example, 3X, and is blank when zero or less.
		if(scriptDatas.cuccmennyi > 0){
			txtCuccMennyi.text = scriptDatas.cuccmennyi.ToString()+"X";
		}else{
			txtCuccMennyi.text = string.Empty;
		}

	}

	/// <summary>
	/// Positive changes get an explicit plus sign; zero and negatives print as they are, for
	/// example 0% or -5%.
	/// </summary>
	public static void MuscleUp(int change){
		if(change > 0){
			txtMusclePlus.text = "+"+change+"%";
		}else{
			txtMusclePlus.text = change+"%";
		}
		// Setting the flag again mid-animation does not reset muscle_plus, so the label carries on
		// from its current size instead of restarting.
		muscle_up = true;
	}

	public static void EnergyUp(int change){
		if(change > 0){
			txtEnergyPlus.text = "+"+change+"%";
		}else{
			txtEnergyPlus.text = change+"%";
		}
		energy_up = true;
	}

	public static void FatUp(int change){
		if(change > 0){
			txtFatPlus.text = "+"+change+"%";
		}else{
			txtFatPlus.text = change+"%";
		}
		fat_up = true;
	}

	void Update(){
		// Progress per frame: from 0 it takes 67 frames to reach 100.5, a 603 by 201 box at alpha
		// just below zero, and the next frame clears the flag and resets, so speed depends on
		// frame rate.
		float plus = 1.5f;
		if(muscle_up){Debug.Log("1");
			if(muscle_plus < 100f){
				muscle_plus += plus;
				txtMusclePlus.rectTransform.sizeDelta = new Vector2(width*muscle_plus,height*muscle_plus);
				txtMusclePlus.color = new Color(12.0f/255.0f,156.0f/255.0f,0.0f/255.0f, (1.0f - muscle_plus*0.01f));
			}else{
				muscle_up = false;
				muscle_plus = 0;
			}
		}
		if(energy_up){Debug.Log("2");
			if(energy_plus < 100f){
				energy_plus += plus;
				txtEnergyPlus.rectTransform.sizeDelta = new Vector2(width*energy_plus,height*energy_plus);
				txtEnergyPlus.color = new Color(12.0f/255.0f,156.0f/255.0f,0.0f/255.0f, (1.0f - energy_plus*0.01f));
			}else{
				energy_up = false;
				energy_plus = 0;
			}
		}
		if(fat_up){Debug.Log("2");
			if(fat_plus < 100f){
				fat_plus += plus;
				txtFatPlus.rectTransform.sizeDelta = new Vector2(width*fat_plus,height*fat_plus);
				txtFatPlus.color = new Color(12.0f/255.0f,156.0f/255.0f,0.0f/255.0f, (1.0f - fat_plus*0.01f));
			}else{
				fat_up = false;
				fat_plus = 0;
			}
		}
	}

	public static void showBubi(string txt){
		// The bubble is shown and hidden by moving its button rather than toggling it; this places
		// it at -109, -61 in its parent's space, and hideBubi moves it to x -1000.
		btnBubi.transform.localPosition = new Vector3(-109f,-61f,0);
		txtBubi.text = txt;

	}

	public static void hideBubi(){
		btnBubi.transform.localPosition = new Vector3(-1000f,-0f,0);
		txtBubi.text = string.Empty;
	}

}
