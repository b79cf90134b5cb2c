/*
 * Button handlers that switch scenes. Each training handler also stores its number, 1 to 5, in
 * scriptDatas.menu so the loaded scene can tell which workout was chosen. The eat and main
 * handlers leave menu alone, and scriptMain resets it to 0.
 */
using UnityEngine;

public class scriptSetScene : MonoBehaviour {

	void Start () {
	
	}
	public void SetSeceneTrain1()
    {
        Application.LoadLevel("sceneTrain1");
        // Setting menu after LoadLevel still works because Unity finishes the scene load at the
        // end of the frame, after this method returns.
        scriptDatas.menu = 1;

    }

    public void SetSeceneTrain2()
    {
        Application.LoadLevel("sceneTrain2");
        scriptDatas.menu = 2;
    }

    public void SetSeceneTrain3()
    {
        Application.LoadLevel("sceneTrain3");
        scriptDatas.menu = 3;
    }

    public void SetSeceneTrain4()
    {
        Application.LoadLevel("sceneTrain4");
        scriptDatas.menu = 4;
    }

    public void SetSeceneTrain5()
    {
        Application.LoadLevel("sceneTrain5");
        scriptDatas.menu = 5;
    }

    public void SetSeceneEat()
    {
        Application.LoadLevel("sceneEat");
    }

    public void SetSeceneMain()
    {
        Application.LoadLevel("sceneMain");
    }
}
