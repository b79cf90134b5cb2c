using UnityEngine;

public class reklam : MonoBehaviour {
	public GameObject image0;
	public GameObject image1;
	public GameObject image2;
	public GameObject image3;
	GameObject[] images;
	// Use this for initialization
	void Start () {
		images = new GameObject[] {image0, image1,image2,image3};
		int rnd =  Random.Range(0, 4);
		// Only the chosen image is activated. The others keep whatever active state the scene
		// gives them.
		images[rnd].SetActive( true );
	}
	// Update is called once per frame
	void Update () {
		
	}
}
