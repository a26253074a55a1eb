/*
 * Sets this object's UI Text colour once, in Start: halloweenColor when GameManager reports a
 * Halloween game, normalColor otherwise. Later changes are not followed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeTextColor : MonoBehaviour {

    public Color halloweenColor;
    public Color normalColor;

    Text myText;// Use this for initialization
	void Start () {
        myText = GetComponent<Text>();
        ChangeColor();
	}
	
	void ChangeColor()
    {
        if (GameManager.instance.isHalloween)
        {
            myText.color = halloweenColor;
        }
        else
        {
            myText.color = normalColor;
        }
    }
}
