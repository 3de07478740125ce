/*
 * Two-player touch control. Each touch is cast onto this collider: hits left of x 0 place paddle
 * one at x -6.5, and hits right of x 0 place paddle two at x 6.5, each at the hit's z. Each paddle
 * is bounded by its own static band, intervaloj1 or intervaloj2. Both checks require paddle one's
 * z to stay inside ±3.6.
 */
using UnityEngine;

public class touch_j2 : MonoBehaviour {

	public static float intervaloj1 = 3.6f;
	public static float intervaloj2 = 3.6f;
	public GameObject jogador;
	public GameObject jogador2;

	private bool toqueum, toquedois;

	// Use this for initialization
	void Start () {
		toqueum = false;
		toquedois = false;
	}
	
	// Update is called once per frame
	void Update () {
		foreach(Touch t in Input.touches)
		{
			Vector3 PosJogador1 = new Vector3(0f, 0f, 0f);
			Ray ray;
			RaycastHit hitInfo;
			ray = Camera.main.ScreenPointToRay(t.position);
			if(jogador.transform.position.z < 3.6f)
			{
				if(jogador.transform.position.z > -3.6f && collider.Raycast( ray , out hitInfo , 1000f))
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
								// Once a touch has moved paddle one, this skips the paddle-two
								// check for that touch.
								continue;
							}
						}
					}if(hitInfo.point.z < intervaloj2)
					{
						if(hitInfo.point.z > -intervaloj2)
						{
							if(hitInfo.point.x > 0)
							{
								PosJogador1.z = hitInfo.point.z;
								PosJogador1.y = 0.5f;
								PosJogador1.x = 6.5f;
								jogador2.transform.position = PosJogador1;
							}
						}
					}
				}
			}
		}
	}
}
