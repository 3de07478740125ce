using UnityEngine;

public class movimento_j2IA : MonoBehaviour {

	public static float velocidade_movimentacao = 0.05f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Steps toward the ball's z each frame, kept within z -3.6 to 3.6; speed rises with levels
		// through the static field.
		if(transform.position.z < 3.6f)
		{
			if(transform.position.z < movimentacao_bola.bola_z)
				transform.Translate(0f, 0f, velocidade_movimentacao);
		}
		if(transform.position.z > -3.6f)
		{
			if(transform.position.z > movimentacao_bola.bola_z)
				transform.Translate(0f, 0f, -velocidade_movimentacao);
		}
	}
}
