using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dresses the character preview. Start copies the inspector references into static fields so the
/// static calls from scriptKarakterCreator and script_train2 reach them, as scriptHUD does. The
/// standing figure and the training figure each have a skin, a hair and a facial hair image.
/// </summary>
public class script_karakter : MonoBehaviour {
	public static Image img_skin;
	public Image img_skin_public;

	public static Image img_hair;
	public Image img_hair_public;

	public static Image img_facial_hair;
	public Image img_facial_hair_public;

	public static Image img_train_skin;
	public Image img_train_skin_public;

	public static Image img_train_hair;
	public Image img_train_hair_public;

	public static Image img_train_facial_hair;
	public Image img_train_facial_hair_public;

	// Kept by loadSkinColor until loadKarakter puts it on a figure.
	static Sprite skin;

	void Start () {
		img_skin = img_skin_public;
		img_hair = img_hair_public;
		img_facial_hair = img_facial_hair_public;
		img_train_skin = img_train_skin_public;
		img_train_hair = img_train_hair_public;
		img_train_facial_hair = img_train_facial_hair_public;

		loadSkinColor(scriptDatas.skincolor);
		loadKarakter(false);
	}

	public static void loadSkinColor(int skincolor){
		skin = Resources.Load<Sprite>("gfx/karakter/skin"+skincolor);
	}

	/// <summary>
	/// Puts the kept skin and the hair and facial hair chosen in scriptDatas on the training figure
	/// when train is true, else on the standing one.
	/// </summary>
	public static void loadKarakter(bool train){
		Sprite hair = Resources.Load<Sprite>("gfx/karakter/hair"+scriptDatas.hair+"_"+scriptDatas.haircolor);
		Sprite facial_hair = Resources.Load<Sprite>("gfx/karakter/facial_hair"+scriptDatas.facial_hair+"_"+scriptDatas.facial_haircolor);
		if(train){
			img_train_skin.sprite = skin;
			img_train_hair.sprite = hair;
			img_train_facial_hair.sprite = facial_hair;
		}else{
			img_skin.sprite = skin;
			img_hair.sprite = hair;
			img_facial_hair.sprite = facial_hair;
		}
	}
}
