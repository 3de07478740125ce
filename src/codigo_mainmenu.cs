/*
 * Menu button: when a ray from the first touch hits this object's collider within 1000 units, it
 * loads the scene that matches the object's name.
 */
using UnityEngine;

public class codigo_mainmenu : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if(Input.touchCount > 0)
		{
			Ray ray;
			RaycastHit hitInfo;
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if( collider.Raycast( ray , out hitInfo , 1000f)){
				if(name.Equals("start"))
					Application.LoadLevel("fase1_pong");
				if(name.Equals("about"))
					Application.LoadLevel("about");
				if(name.Equals("play2"))
					Application.LoadLevel("fase2_pong");
			}
		}
	}
}
