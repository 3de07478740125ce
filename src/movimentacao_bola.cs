/*
 * Runs the ball for the single-player game against the AI paddle. Update moves the ball along x by
 * esquerda and velocidade_bola, adds z drift, scores when the ball passes x ±12.5, and stores its
 * z in the static bola_z for the AI to follow. OnCollisionEnter sets direction, drift and speed
 * from what was hit. Every point starts DelayedLevelLoad, which decides a stage win, a loss or a
 * three-second serve pause.
 */
using UnityEngine;
using System.Collections;

public class movimentacao_bola : MonoBehaviour {

	public AudioClip jg1_audio, jg2_audio, parede_audio;
	
	/// <summary>
	/// Target score for the current stage; each stage the player wins adds 2, so the targets run
	/// 10, 12, 14.
	/// </summary>
	public int pontuacao_para_ganhar = 10;
	public TextMesh placarJ1, placarJ2, Informe;
	public float velocidade_bola = 0.2f;
	private float velocidade_maxima_oponente = 0.5f;
	/// <summary>
	/// Counts paddle hits since the last point; each hit sets speed to 0.2 + toque*0.01, and
	/// increases stop once toque reaches 25, so speed peaks at 0.45.
	/// </summary>
	public int toque = 1;
	public GameObject jg1;
	public static float bola_z;

	private bool pause, special;
	/// <summary>
	/// esquerda 0 moves the ball toward -x, 1 toward +x, and 2 holds it still; ganhador 1 marks a
	/// player win and 2 an opponent win.
	/// </summary>
	private int ganhador, fase, pontuacaoJ1, pontuacaoJ2, esquerda, contador_especial;
	private float mov_vertical;

	// Use this for initialization
	void Start () {
		fase = 1;
		esquerda = 0;
		mov_vertical = 0;
		pontuacaoJ1 = 0;
		pontuacaoJ2 = 0;
		contador_especial = 0;
		special = false;
		// Static fields keep their values across scene loads, so they are reset here.
		movimento_j2IA.velocidade_movimentacao = 0.05f;
		touch.intervaloj1 = 3.6f;
	}
	
	// Update is called once per frame
	void Update () {
		// While paused after a result, the ball is pinned at the centre each frame and the banner
		// is moved to z -0.3 so it shows.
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
			Informe.text = "FASE "+fase;
			if(fase > 10)
			{
				Informe.text = "YOU WIN!";
			}
		}
		else if(pause && ganhador == 2)
		{
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			bola_z = 0f;
			placarJ1.text = "PERDEU";
			placarJ2.text = "GANHADOR";
			Vector3 auxPosicao = Informe.transform.position;
			auxPosicao.z = -0.3f;
			Informe.transform.position = auxPosicao;
			Informe.text = "GAME OVER";
		}
		else
		{
			placarJ1.text = "" + pontuacaoJ1;
			placarJ2.text = "" + pontuacaoJ2;
			bola_z = transform.position.z;
		}

		// Every fifth player point starts special mode: speed 0.4, paddle depth 5 and a touch band
		// of ±2.2. DelayedEspecial undoes it ten seconds later.
		if(contador_especial == 5)
		{
			velocidade_bola = 0.4f;
			contador_especial = 0;
			special = true;
			Vector3 tamanho_jg1 = jg1.transform.localScale;
			tamanho_jg1.z = 5f;
			jg1.transform.localScale = tamanho_jg1;
			touch.intervaloj1 = 2.2f;
			
			StartCoroutine("DelayedEspecial");
		}

		if(esquerda == 0)
			transform.Translate(-velocidade_bola, 0f, mov_vertical);
		else if(esquerda == 1)
			transform.Translate(velocidade_bola, 0f, mov_vertical);

		// When the ball passes the right edge, player 1 scores and the ball is served from the
		// centre toward +x; only this side feeds the special counter.
		if(transform.position.x > 12.5)
		{
			toque = 1;
			velocidade_bola = 0.2f;
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			esquerda = 1;
			pontuacaoJ1 = pontuacaoJ1 + 1;
			contador_especial = contador_especial + 1;
			StartCoroutine("DelayedLevelLoad");
		}

		if(transform.position.x < -12.5)
		{
			toque = 1;
			velocidade_bola = 0.2f;
			transform.position = new Vector3(0f, 0.5f, 0f);
			mov_vertical = 0;
			esquerda = 0;
			pontuacaoJ2 = pontuacaoJ2 + 1;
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

			if(toque < 25 && !special)
			{
				toque = toque + 1;
				velocidade_bola = 0.2f + (toque * 0.01f);
			}
		}
		else if(collision.gameObject.name == "Jogador2")
		{
			AudioSource.PlayClipAtPoint(jg2_audio, new Vector3(0, 0, 0));
			esquerda = 0;

			if(toque < 25 && !special)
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

		// Runs for every collision and sets the final drift: a ball at least 0.4 above the hit
		// object's centre in z gets +0.15 per frame, at least 0.4 below gets -0.15, otherwise
		// none.
		if(mov_aux >= 0.4f)
			mov_vertical = 0.15f;
		else if(mov_aux <= -0.4f)
			mov_vertical = -0.15f;
		else
			mov_vertical = 0f;
	}

	/// <summary>
	/// After a player stage win, the target rises by 2 and AI speed by 0.01; after five seconds the
	/// scores reset and the banner is hidden at z 10.
	/// </summary>
	IEnumerator DelayedLevelLoad()
	{
		if(pontuacaoJ1 == pontuacao_para_ganhar)
		{
			ganhador = 1;
			pause = true;
			fase = fase + 1;
			pontuacao_para_ganhar = pontuacao_para_ganhar + 2;
			movimento_j2IA.velocidade_movimentacao = movimento_j2IA.velocidade_movimentacao + 0.01f;
			yield return new WaitForSeconds(5.0f);
			if(fase > 10)
			{
				Application.LoadLevel("menu_principal");
			}
			pause = false;
			esquerda = 0;
			mov_vertical = 0;
			pontuacaoJ1 = 0;
			pontuacaoJ2 = 0;
			contador_especial = 0;
			Vector3 pos = Informe.transform.position;
			pos.z = 10f;
			Informe.transform.position = pos;
			if(Mathf.Approximately(movimento_j2IA.velocidade_movimentacao, velocidade_maxima_oponente))
			{
				Application.LoadLevel("menu_principal");
			}
			ganhador = 0;
		}
		else if(pontuacaoJ2 == pontuacao_para_ganhar)
		{
			ganhador = 2;
			pause = true;
			yield return new WaitForSeconds(3.0f);
			Application.LoadLevel("menu_principal");
			ganhador = 0;
		}
		else
		{
			// On a plain point, the ball stops for three seconds and then resumes the direction
			// set by the scoring branch.
			int aux = esquerda;
			esquerda = 2;
			yield return new WaitForSeconds(3.0f);
			esquerda = aux;		
		}
	}

	IEnumerator DelayedEspecial()
	{
		yield return new WaitForSeconds(10.0f);
		touch.intervaloj1 = 3.6f;
		special = false;
		velocidade_bola = 0.2f;
		Vector3 tamanho_jg1 = jg1.transform.localScale;
		tamanho_jg1.z = 2.5f;
		jg1.transform.localScale = tamanho_jg1;
	}
}
