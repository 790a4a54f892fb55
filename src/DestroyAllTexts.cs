/*
 * When this object is destroyed, destroys the game object of every SpriteText found, except those
 * tagged Persistent.
 */
using UnityEngine;

public class DestroyAllTexts : MonoBehaviour {
	void OnDestroy()
	{
		SpriteText [] texts = (SpriteText []) FindObjectsOfType(typeof(SpriteText));
		for(int i = 0; i < texts.Length; ++i)
		{
			if(texts[i] == null || texts[i].CompareTag("Persistent"))
				continue;
			
			Destroy(texts[i].gameObject);
		}
	}
}
