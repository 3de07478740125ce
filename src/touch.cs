/*
 * Moves player 1's paddle to the first touch. The touch ray must hit this collider left of x 0 and
 * within ±intervaloj1 in z. The paddle then goes to x -6.5, y 0.5 at the hit's z, but only while
 * its own z stays inside ±3.6.
 */
using UnityEngine;

public class touch : MonoBehaviour {

	/// <summary>
	/// Static touch band; the ball script narrows it to 2.2 during special mode.
	/// </summary>
	public static float intervaloj1 = 3.6f;
	public GameObject jogador;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			Vector3 PosJogador1 = new Vector3(0f, 0f, 0f);
			Ray ray;
			RaycastHit hitInfo;
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if(jogador.transform.position.z < 3.6f)
			{
				if( jogador.transform.position.z > -3.6f && collider.Raycast( ray , out hitInfo , 1000f))
				{
					if(hitInfo.point.z < intervaloj1)
					{
						if(hitInfo.point.z > -intervaloj1)
						{
							if(hitInfo.point.x < 0)
							{
								PosJogador1.z = hitInfo.point.z;
								PosJogador1.y = 0.5f;
								PosJogador1.x = -6.5f;
								jogador.transform.position = PosJogador1;
							}
						}
					}
				}
			}
		}
	}
}
