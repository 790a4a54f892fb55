/*
 * Base tutorial step. Entering its trigger shows its text, with a highlight when highlightPosition
 * is set, and then calls the subclass's AddEvent. Desactive hides the message, calls RemoveEvent,
 * and destroys the object when destroy is set.
 */
using UnityEngine;

public abstract class TutorialTrigger : MonoBehaviour {
	public string textKey;
	public bool destroy;
	public Transform highlightPosition;

	abstract protected void AddEvent();
	abstract protected void RemoveEvent();

	public bool pause = true;

	public virtual void OnTriggerEnter(Collider other)
	{
		if(highlightPosition)
		{
			TutorialInfo.Instance.Show (textKey, pause, highlightPosition.position);
		} else
		{
			TutorialInfo.Instance.Show (textKey, pause);
		}
		AddEvent ();
	}

	/// <summary>
	/// Hide runs before RemoveEvent, so subclasses that re-block HUD buttons do so after the panel
	/// starts leaving.
	/// </summary>
	protected virtual void Desactive()
	{
		TutorialInfo.Instance.Hide();
		RemoveEvent ();
		if (destroy)
			Destroy (gameObject);		
	}

}
