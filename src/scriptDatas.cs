/*
 * Holds the player's appearance and body stats as static fields shared across the game, loads them
 * from PlayerPrefs on start and writes each change back. Each setter adds a delta, clamps or
 * resets the result, saves it, then asks scriptHUD to redraw and, for most stats, to show the size
 * of the change, so scriptHUD.Start must have run before any setter is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptDatas : MonoBehaviour {

	public static int  level = 1;

	public static int  skincolor = 1;
	public static int  hair = 1;
	public static int  haircolor = 1;
	public static int  facial_hair = 1;
	public static int  facial_haircolor = 1;
	public static int  firststart;
	public static int energy = 100;
	public static int fat = 0;
	public static int thigh = 0;
	public static int calf = 0;
	public static int abs = 0;
	public static int arm = 0;
	public static int ubody = 0;
	public static int menu = 0;



	public static int cucc = 0;
	public static int cuccmennyi = 0;

	public static int trainings = 0;


	void Start () {
		LoadDatas();
	}

	/// <summary>
	/// Stored values are read only when the saved firststart flag is 1; otherwise the field
	/// initialisers stay, such as 100 energy and 0 fat.
	/// </summary>
	void LoadDatas(){
		firststart = PlayerPrefs.GetInt("firststart");
		if(firststart==1){
			Debug.Log("LOADDATAS");
			skincolor = PlayerPrefs.GetInt("skincolor");
			hair = PlayerPrefs.GetInt("hair");
			haircolor = PlayerPrefs.GetInt("haircolor");
			facial_hair = PlayerPrefs.GetInt("facial_hair");
			facial_haircolor = PlayerPrefs.GetInt("facial_haircolor");
			fat = PlayerPrefs.GetInt("fat");
			energy = PlayerPrefs.GetInt("energy");

			thigh = PlayerPrefs.GetInt("thigh");
			calf = PlayerPrefs.GetInt("calf");
			abs = PlayerPrefs.GetInt("abs");
			arm = PlayerPrefs.GetInt("arm");
			ubody = PlayerPrefs.GetInt("ubody");

			cucc = PlayerPrefs.GetInt("cucc");
			cuccmennyi = PlayerPrefs.GetInt("cuccmennyi");
		}
	}

	public static void SetEnergy(int energyPlus){
		// The result is clamped to 0..100; for example, energy 40 plus 100 becomes 140 and is
		// stored as 100, but EnergyUp still shows the requested +100, not the 60 actually gained.
		energy = energy+energyPlus;
		if(energy<0){ energy = 0; }
		if(energy>100){ energy = 100; }
		PlayerPrefs.SetInt("energy", energy);
		scriptHUD.LoadHUDDatas();
		scriptHUD.EnergyUp(energyPlus);
	}

	public static void SetFat(int fatPlus){
		fat = fat+fatPlus;
		if(fat<0){ fat = 0; }
		if(fat>100){ fat = 100; }
		PlayerPrefs.SetInt("fat", fat);
		scriptHUD.LoadHUDDatas();
		scriptHUD.FatUp(fatPlus);
	}

	public static void SetThigh(int thighPlus){
		thigh = thigh+thighPlus;
		if(thigh<0){ thigh = 0; }
		if(thigh>100){ thigh = 100; }
		PlayerPrefs.SetInt("thigh", thigh);
		scriptHUD.LoadHUDDatas();
		scriptHUD.MuscleUp(thighPlus);
	}

	public static void SetCalf(int calfPlus){
		calf = calf+calfPlus;
		if(calf<0){ calf = 0; }
		if(calf>100){ calf = 100; }
		PlayerPrefs.SetInt("calf", calf);
		scriptHUD.LoadHUDDatas();
		scriptHUD.MuscleUp(calfPlus);
	}

	public static void SetAbs(int absPlus){
		abs = abs+absPlus;
		if(abs<0){ abs = 0; }
		if(abs>100){ abs = 100; }
		PlayerPrefs.SetInt("abs", abs);
		scriptHUD.LoadHUDDatas();
		scriptHUD.MuscleUp(absPlus);
	}

	public static void SetArm(int armPlus){
		arm = arm+armPlus;
		if(arm<0){ arm = 0; }
		if(arm>100){ arm = 100; }
		PlayerPrefs.SetInt("arm", arm);
		scriptHUD.LoadHUDDatas();
		scriptHUD.MuscleUp(armPlus);
	}

	public static void SetUbody(int ubodyPlus){
		ubody = ubody+ubodyPlus;
		if(ubody<0){ ubody = 0; }
		if(ubody>100){ ubody = 100; }
		PlayerPrefs.SetInt("ubody", ubody);
		scriptHUD.LoadHUDDatas();
		scriptHUD.MuscleUp(ubodyPlus);
	}

	public static void SetCucc(int cuccmi, int cuccmennyiplus){
		cucc = cuccmi;
		// The item id is replaced while the amount accumulates; once the amount falls to zero or
		// below, both are cleared to 0 so no item is shown.
		cuccmennyi = cuccmennyi+cuccmennyiplus;
		if(cuccmennyi<=0){ 
			cucc = 0;
			cuccmennyi = 0;
		}
		PlayerPrefs.SetInt("cucc", cucc);
		PlayerPrefs.SetInt("cuccmennyi", cuccmennyi);
		scriptHUD.LoadHUDDatas();
	}




}
