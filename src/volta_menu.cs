using UnityEngine;

public class volta_menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0){
			Ray ray;
			RaycastHit hitInfo;
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			// Only this object's collider is tested, and only the first touch counts.
			if( collider.Raycast( ray , out hitInfo , 1000f)){
				// The action depends on the object name, so the button must be named "voltar".
				if(name.Equals("voltar")){
					Application.LoadLevel("menu_principal");
				}
			}
		}
	}
}
