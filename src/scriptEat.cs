/*
 * Feeds the player: food buttons add energy and fat through scriptDatas, and one button plays a
 * rewarded video ad whose completion refills energy.
 */
using UnityEngine;
using UnityEngine.Advertisements;
	


public class scriptEat : MonoBehaviour {

	public void ShowRewardedAd()
	{
	    ShowOptions options = new ShowOptions();
	    options.resultCallback = HandleShowResult;
	    Advertisement.Show("rewardedVideo" , options);
	}

	private void HandleShowResult(ShowResult result)
	{
	    switch (result)
	    {
	        case ShowResult.Finished:
	            Debug.Log ("The ad was successfully shown.");
				// Adding 100 always fills energy, since SetEnergy clamps at 100; skipped or failed
				// ads grant nothing.
				scriptDatas.SetEnergy(+100);
	            break;
	        case ShowResult.Skipped:
	            Debug.Log("The ad was skipped before reaching the end.");
	            break;
	        case ShowResult.Failed:
	            Debug.LogError("The ad failed to be shown.");
	            break;
	    }
	}

	// Use this for initialization
	void Start () {

		// Values 1 to 9 are possible, so an ad appears on start about one time in nine.
		int showTesto =  Random.Range (1, 10);
		if(showTesto==3){
			ShowRewardedAd();
		}

	}
	
	public void eat1(){
		ShowRewardedAd();
	}
	public void eat2(){
		scriptDatas.SetEnergy(+15);
	}
	public void eat3(){
		scriptDatas.SetEnergy(+15);
		scriptDatas.SetFat(+5);
	}
	public void eat4(){
		scriptDatas.SetEnergy(+10);
	}
	public void eat5(){
		scriptDatas.SetEnergy(+15);
		scriptDatas.SetFat(+5);
	}
	public void eat6(){
		scriptDatas.SetEnergy(+25);
		scriptDatas.SetFat(+20);
	}
}
