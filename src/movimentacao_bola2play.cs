/*
 * Runs the ball for the two-player game. Movement, scoring past x ±12.5, collisions and the serve
 * pause follow the same steps as the single-player ball. Here each side has its own special
 * counter and flag. The match never ends: each round won is counted in pont_final1 or pont_final2,
 * and play restarts after five seconds.
 */
using UnityEngine;
using System.Collections;

public class movimentacao_bola2play : MonoBehaviour {

	public AudioClip jg1_audio, jg2_audio, parede_audio;
	
	public int pontuacao_para_ganhar = 10;
	public TextMesh placarJ1, placarJ2, Informe;
	public float velocidade_bola = 0.1f;
	private float velocidade_maxima_oponente = 0.5f;
	public int toque = 1;
	public GameObject jg1, jg2;
	public static float bola_z;

	private bool pause, special1, special2;
	private int ganhador, fase, pontuacaoJ1, pontuacaoJ2, esquerda, contador_especial1, contador_especial2;
	/// <summary>
	/// Rounds won by each side; they are shown after a player 2 win as "a x b".
	/// </summary>
	private int pont_final1, pont_final2;
	private float mov_vertical;

	// Use this for initialization
	void Start () {
		fase = 1;
		esquerda = 0;
		mov_vertical = 0;
		pontuacaoJ1 = 0;
		pontuacaoJ2 = 0;
		contador_especial1 = 0;
		special1 = false;
		contador_especial2 = 0;
		special2 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(pause && ganhador == 1)
		{
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			bola_z = 0f;
			placarJ1.text = "GANHOU";
			placarJ2.text = "PERDEU";
			Vector3 auxPosicao = Informe.transform.position;
			auxPosicao.z = -0.3f;
			Informe.transform.position = auxPosicao;
			Informe.text = "ROUND "+fase;
		}
		else if(pause && ganhador == 2)
		{
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			bola_z = 0f;
			placarJ1.text = "PERDEU";
			placarJ2.text = "GANHOU";
			Vector3 auxPosicao = Informe.transform.position;
			auxPosicao.z = -0.3f;
			Informe.transform.position = auxPosicao;
			// The banner shows the round number and the tally of rounds won.
			Informe.text = "ROUND "+fase+"\n" + pont_final1 + "x" + pont_final2;
		}
		else
		{
			placarJ1.text = "" + pontuacaoJ1;
			placarJ2.text = "" + pontuacaoJ2;
			bola_z = transform.position.z;
		}

		// Five player 1 points since the last reset give player 1 special mode: speed 0.4, paddle
		// depth 5 and a touch band of ±2.2.
		if(contador_especial1 == 5)
		{
			velocidade_bola = 0.4f;
			contador_especial1 = 0;
			special1 = true;
			Vector3 tamanho_jg1 = jg1.transform.localScale;
			tamanho_jg1.z = 5f;
			jg1.transform.localScale = tamanho_jg1;
			touch_j2.intervaloj1 = 2.2f;
			
			StartCoroutine("DelayedEspecial");
		}
		// Player 2's counter does the same, setting intervaloj2 to 2.2 and assigning depth 5 to
		// jg2.
		if(contador_especial2 == 5)
		{
			velocidade_bola = 0.4f;
			contador_especial2 = 0;
			special2 = true;
			Vector3 tamanho_jg2 = jg1.transform.localScale;
			tamanho_jg2.z = 5f;
			touch_j2.intervaloj2 = 2.2f;
			jg2.transform.localScale = tamanho_jg2;
			
			StartCoroutine("DelayedEspecial");
		}

		if(esquerda == 0)
			transform.Translate(-velocidade_bola, 0f, mov_vertical);
		else if(esquerda == 1)
			transform.Translate(velocidade_bola, 0f, mov_vertical);

		// At the right edge, player 1 scores and its special counter advances; the serve goes
		// toward +x.
		if(transform.position.x > 12.5)
		{
			toque = 1;
			velocidade_bola = 0.2f;
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			esquerda = 1;
			pontuacaoJ1 = pontuacaoJ1 + 1;
			contador_especial1 = contador_especial1 + 1;
			StartCoroutine("DelayedLevelLoad");
		}

		// At the left edge, player 2 scores and its special counter advances; the serve goes
		// toward -x.
		if(transform.position.x < -12.5)
		{
			toque = 1;
			velocidade_bola = 0.2f;
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			esquerda = 0;
			pontuacaoJ2 = pontuacaoJ2 + 1;
			contador_especial2 = contador_especial2 + 1;
			StartCoroutine("DelayedLevelLoad");
		}

	}

	void OnCollisionEnter(Collision collision)
	{
		float mov_aux;

		mov_aux = transform.position.z - collision.gameObject.transform.position.z;

		if(collision.gameObject.name == "Jogador1")
		{
			AudioSource.PlayClipAtPoint(jg1_audio, new Vector3(0, 0, 0));
			esquerda = 1;

			// The per-hit speed-up is suspended while either player is in special mode.
			if(toque < 25 && !special1 && !special2)
			{
				toque = toque + 1;
				velocidade_bola = 0.2f + (toque * 0.01f);
			}
		}
		else if(collision.gameObject.name == "Jogador2")
		{
			AudioSource.PlayClipAtPoint(jg2_audio, new Vector3(0, 0, 0));
			esquerda = 0;
			if(toque < 25 && !special1 && !special2)
			{
				toque = toque + 1;
				velocidade_bola = 0.2f + (toque * 0.01f);
			}
		}

		if(collision.gameObject.name == "paredeTopo")
		{
			AudioSource.PlayClipAtPoint(parede_audio, new Vector3(0, 0, 0));
			mov_vertical = -0.15f;
		}
		if(collision.gameObject.name == "paredeBaixo")
		{
			AudioSource.PlayClipAtPoint(parede_audio, new Vector3(0, 0, 0));
			mov_vertical = 0.15f;
		}

		// Sets the final drift from the ball's z offset to the hit object: 0.4 or more gives
		// +0.15, -0.4 or less gives -0.15, anything else gives 0. It runs after the wall checks,
		// so its result is the one that stays.
		if(mov_aux >= 0.4f)
			mov_vertical = 0.15f;
		else if(mov_aux <= -0.4f)
			mov_vertical = -0.15f;
		else
			mov_vertical = 0f;
	}

	/// <summary>
	/// Every point runs this. A side reaching the target wins the round, which increments fase and
	/// that side's tally and pauses for five seconds. Then scores and counters reset and the banner
	/// is hidden at z 10.
	/// </summary>
	IEnumerator DelayedLevelLoad()
	{
		if(pontuacaoJ1 == pontuacao_para_ganhar)
		{
			ganhador = 1;
			pause = true;
			fase = fase + 1;
			pont_final1 = pont_final1 + 1;
			// Only player 1 round wins raise the target, for example from 10 to 12.
			pontuacao_para_ganhar = pontuacao_para_ganhar + 2;
			yield return new WaitForSeconds(5.0f);
			pause = false;
			esquerda = 0;
			mov_vertical = 0;
			pontuacaoJ1 = 0;
			pontuacaoJ2 = 0;
			contador_especial1 = 0;
			contador_especial2 = 0;
			Vector3 pos = Informe.transform.position;
			pos.z = 10f;
			Informe.transform.position = pos;
			ganhador = 0;
		}
		else if(pontuacaoJ2 == pontuacao_para_ganhar)
		{
			ganhador = 2;
			pause = true;
			fase = fase + 1;
			pont_final2 = pont_final2 + 1;
			yield return new WaitForSeconds(5.0f);
			pause = false;
			// After a player 2 win, play resumes toward +x; after a player 1 win, it resumes
			// toward -x.
			esquerda = 1;
			mov_vertical = 0;
			pontuacaoJ1 = 0;
			pontuacaoJ2 = 0;
			contador_especial1 = 0;
			contador_especial2 = 0;
			Vector3 pos = Informe.transform.position;
			pos.z = 10f;
			Informe.transform.position = pos;
			ganhador = 0;
		}
		else
		{
			// On a plain point, the ball is held for three seconds and then resumes.
			int aux = esquerda;
			esquerda = 2;
			yield return new WaitForSeconds(3.0f);
			esquerda = aux;		
		}
	}

	/// <summary>
	/// Ten seconds after special mode begins, speed returns to 0.2. Each side whose flag is set
	/// gets its ±3.6 band and depth 2.5 back.
	/// </summary>
	IEnumerator DelayedEspecial()
	{
		yield return new WaitForSeconds(10.0f);
		velocidade_bola = 0.2f;
		if(special1)
		{
			touch_j2.intervaloj1 = 3.6f;
			Vector3 tamanho_jg1 = jg1.transform.localScale;
			tamanho_jg1.z = 2.5f;
			jg1.transform.localScale = tamanho_jg1;
			special1 = false;
		}
		if(special2)
		{
			touch_j2.intervaloj2 = 3.6f;
			Vector3 tamanho_jg2 = jg2.transform.localScale;
			tamanho_jg2.z = 2.5f;
			jg2.transform.localScale = tamanho_jg2;
			special2 = false;
		}
	}
}
