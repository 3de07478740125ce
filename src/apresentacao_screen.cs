/*
 * Splash scene: moves this object along z each frame while z exceeds 1.2, and loads the main menu
 * four seconds after start.
 */
using UnityEngine;
using System.Collections;

public class apresentacao_screen : MonoBehaviour {

	void Start () {
		StartCoroutine("DelayedApresentacao");
	}

	void Update () {
		if(transform.position.z > 1.2f)
			transform.Translate(0f, 0f, 0.08f);
	}

	IEnumerator DelayedApresentacao()
	{
		yield return new WaitForSeconds(4.0f);
		Application.LoadLevel("menu_principal");
	}
}
