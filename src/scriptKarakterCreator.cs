/*
 * Character creation screen that starts a new game. Start resets every shared value in scriptDatas
 * to the new-game defaults, fills the three labels and calls script_karakter.loadKarakter(false)
 * to draw the character. Each next/prev button handler changes one choice, refreshes its label and
 * redraws the character. OK writes the chosen and reset values to PlayerPrefs through SaveDatas,
 * then opens the main scene, so the choices persist only if OK is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptKarakterCreator : MonoBehaviour {

    public Text txt_karacter;

    public Text txt_hair;

    public Text txt_facial_hair;
	
	/// <summary>
	/// Runs each time the creator scene opens, so any earlier progress held in scriptDatas is
	/// overwritten here. The color fields start at 1 together, which keeps them equal as long as
	/// only nextKarakter and prevKarakter change them.
	/// </summary>
	void Start () {

        scriptDatas.firststart = 1;
        scriptDatas.level = 1;
        scriptDatas.skincolor = 1;
        scriptDatas.hair = 1;
        scriptDatas.haircolor = 1;
        scriptDatas.facial_hair = 1;
        scriptDatas.facial_haircolor = 1;
        scriptDatas.fat = 0;
        scriptDatas.energy = 100;
        scriptDatas.thigh = 0;
        scriptDatas.calf = 0;
        scriptDatas.abs = 0;
        scriptDatas.arm = 0;
        scriptDatas.ubody = 0;

        scriptDatas.cucc = 0;
        scriptDatas.cuccmennyi = 0;

        // The labels are filled from the freshly reset values, so they read 1 before any button is
        // pressed.
        txt_karacter.text = "CHARACTER " + scriptDatas.skincolor;
        txt_hair.text = "HAIR " + scriptDatas.hair;
        txt_facial_hair.text = "FACIAL HAIR " + scriptDatas.facial_hair;
        script_karakter.loadKarakter(false);
    }

    /// <summary>
    /// Cycles the character forward through skin colors 1 to 6 and wraps 6 back to 1. Hair color
    /// and facial hair color move by the same step, so they track the skin color rather than being
    /// chosen separately.
    /// </summary>
    public void nextKarakter () {

        if (scriptDatas.skincolor < 6)
        {
            scriptDatas.skincolor = scriptDatas.skincolor + 1;
            scriptDatas.haircolor = scriptDatas.haircolor + 1;
            scriptDatas.facial_haircolor = scriptDatas.facial_haircolor + 1;
        }
        else
        {
            scriptDatas.skincolor = 1;
            scriptDatas.haircolor = 1;
            scriptDatas.facial_haircolor = 1;
        }
        txt_karacter.text = "CHARACTER " + scriptDatas.skincolor;
        // Both the skin color and the whole character are reloaded, so the preview matches the new
        // value.
        script_karakter.loadSkinColor(scriptDatas.skincolor);
        script_karakter.loadKarakter(false);
    }
    /// <summary>
    /// Mirror of nextKarakter: 1 wraps to 6, and otherwise all three colors drop by one.
    /// </summary>
    public void prevKarakter()
    {

        if (scriptDatas.skincolor >1)
        {
            scriptDatas.skincolor = scriptDatas.skincolor - 1;
            scriptDatas.haircolor = scriptDatas.haircolor - 1;
            scriptDatas.facial_haircolor = scriptDatas.facial_haircolor - 1;
        }
        else
        {
            scriptDatas.skincolor = 6;
            scriptDatas.haircolor = 6;
            scriptDatas.facial_haircolor = 6;
        }
        txt_karacter.text = "CHARACTER " + scriptDatas.skincolor;
        script_karakter.loadSkinColor(scriptDatas.skincolor);
        script_karakter.loadKarakter(false);
    }

    /// <summary>
    /// Hair has only two styles, so next and prev both just toggle between 1 and 2.
    /// </summary>
    public void nextHair()
    {

        if (scriptDatas.hair < 2)
        {
            scriptDatas.hair = scriptDatas.hair + 1;
        }
        else
        {
            scriptDatas.hair = 1;
        }
        txt_hair.text = "HAIR " + scriptDatas.hair;
        script_karakter.loadKarakter(false);
    }
    public void prevHair()
    {

        if (scriptDatas.hair > 1)
        {
            scriptDatas.hair = scriptDatas.hair - 1;
        }
        else
        {
            scriptDatas.hair = 2;
        }
        txt_hair.text = "HAIR " + scriptDatas.hair;
        script_karakter.loadKarakter(false);
    }

    /// <summary>
    /// Same two-value toggle as the hair handlers, applied to facial hair.
    /// </summary>
    public void nextFacial_hair()
    {

        if (scriptDatas.facial_hair < 2)
        {
            scriptDatas.facial_hair = scriptDatas.facial_hair + 1;
        }
        else
        {
            scriptDatas.facial_hair = 1;
        }
        txt_facial_hair.text = "FACIAL HAIR " + scriptDatas.facial_hair;
        script_karakter.loadKarakter(false);

    }
    public void prevFacial_hair()
    {

        if (scriptDatas.facial_hair > 1)
        {
            scriptDatas.facial_hair = scriptDatas.facial_hair - 1;
        }
        else
        {
            scriptDatas.facial_hair = 2;
        }
        txt_facial_hair.text = "FACIAL HAIR " + scriptDatas.facial_hair;
        script_karakter.loadKarakter(false);

    }
    /// <summary>
    /// Writes every shared value under a key that matches its field name, including the zeroed
    /// stats that Start reset.
    /// </summary>
    public void SaveDatas()
    {
        PlayerPrefs.SetInt("firststart", scriptDatas.firststart );
        PlayerPrefs.SetInt("skincolor", scriptDatas.skincolor);
        PlayerPrefs.SetInt("hair", scriptDatas.hair);
        PlayerPrefs.SetInt("haircolor", scriptDatas.haircolor);
        PlayerPrefs.SetInt("facial_hair", scriptDatas.facial_hair);
        PlayerPrefs.SetInt("facial_haircolor", scriptDatas.facial_haircolor);
        PlayerPrefs.SetInt("fat", scriptDatas.fat);
        PlayerPrefs.SetInt("energy", scriptDatas.energy);
        PlayerPrefs.SetInt("thigh", scriptDatas.thigh);
        PlayerPrefs.SetInt("calf", scriptDatas.calf);
        PlayerPrefs.SetInt("abs", scriptDatas.abs);
        PlayerPrefs.SetInt("arm", scriptDatas.arm);
        PlayerPrefs.SetInt("ubody", scriptDatas.ubody);

        PlayerPrefs.SetInt("cucc", scriptDatas.cucc);
        PlayerPrefs.SetInt("cuccmennyi", scriptDatas.cuccmennyi);
    }

    /// <summary>
    /// Saving comes before the scene change, so the main scene and later sessions see the new
    /// character.
    /// </summary>
    public void OK()
    {
        SaveDatas();
        Application.LoadLevel("sceneMain");
    }
}
