/*
 * Scrolls a RawImage's texture sideways by adding Speed times the frame time to its uvRect x
 * offset every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateTextureRepeat : MonoBehaviour
{
	private RawImage image;
	public float Speed;
	private float offset = 0;
	
	void Start ()
	{
		image = GetComponent<RawImage>();
	}
	
void Update ()
	{
		offset += Time.deltaTime*Speed;
		// uvRect is a struct, so it is copied, changed and assigned back.
		Rect tempTextureRect = image.uvRect;
		tempTextureRect.x = offset;
		image.uvRect = tempTextureRect;
	}
}
