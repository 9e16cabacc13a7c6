/*
 * Bobs the object forever on start: iTween moves it 0.4 units up in local space over two seconds,
 * then ping-pongs back at constant speed.
 */
using UnityEngine;

public class PlayerParent : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		AnimateCharacterMoveUpDown();
	}
	
	void AnimateCharacterMoveUpDown()
	{
			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.localPosition.x, transform.localPosition.y+0.4f, transform.localPosition.z), "time", 2.0f,"islocal", true, "looptype", iTween.LoopType.pingPong,"easetype", iTween.EaseType.linear));
	}
}
