/*
 * Sets its GameObject's name to a fixed string when Start runs; OpenBox10 and SetResponder have
 * empty bodies.
 */
using UnityEngine;

public class SendToFlashScript : MonoBehaviour {
    public object responder;

	// Use this for initialization
	void Start () {
	    gameObject.name = "SendToFlashScript";
	}

    public void OpenBox10()
    {
    }

    private void SetResponder(object o)
    {
    }
	
}
