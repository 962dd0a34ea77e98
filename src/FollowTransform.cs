using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {
	public Transform targetTransform;
	public bool faceForward = false;
	private Transform thisTransform;
	
	// Use this for initialization
	public virtual void  Start (){
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Copies position every frame. Heading is copied only when faceForward is set.
		thisTransform.position = targetTransform.position;
		
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
	}
}
