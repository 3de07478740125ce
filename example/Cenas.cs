// The host's part, as the engine's scene loading and inspector would do it: builds each scene by
// name, fills the scripts' public fields, and runs frames from typed lines `N [x,y ...]`.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Cenas {

	public static void Main(string[] args) {
		Iniciar(args.Length > 0 ? args[0] : "apresentacao");
		string linha;
		// Each line's frames run, then every object is printed, giving the state after the line's
		// last frame.
		while((linha = Console.ReadLine()) != null)
		{
			Rodar(linha);
			foreach(GameObject objeto in Engine.objects)
			{
				Vector3 p = objeto.transform.position;
				TextMesh texto = objeto.GetComponent<TextMesh>();
				// Printed as "bola (0, 0.5, 0) 0.5": name, position, z scale, then any text quoted
				// with its newlines written as \n.
				Console.WriteLine(objeto.name + " (" + Numero(p.x) + ", " + Numero(p.y) + ", " + Numero(p.z) + ") " + Numero(objeto.transform.localScale.z)
					+ (texto == null ? "" : " \"" + (texto.text ?? "").Replace("\n", "\\n") + "\""));
			}
		}
	}

	public static void Iniciar(string nome) {
		// The builder must be set before Load calls it, and it stays set for the levels the
		// scripts load later.
		Engine.buildScene = Construir;
		Engine.Load(nome);
	}

	// Runs N frames with the line's screen points touched.
	public static void Rodar(string linha) {
		string[] partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The touches last through all N frames and after, until the next line: "3 -3,2" runs
		// three frames touching (-3, 2, 0).
		Input.touches = partes.Skip(1).Select(p => p.Split(','))
			.Select(xy => new Touch { position = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f) }).ToArray();
		for(int quadro = int.Parse(partes[0]); quadro > 0; quadro--)
			Engine.Frame();
	}

	static string Numero(float valor) {
		// Up to three decimals with trailing zeros dropped: 2.2f prints 2.2 and 2f prints 2.
		return valor.ToString("0.###", CultureInfo.InvariantCulture);
	}

	static void Construir(string nome) {
		// Tests look for this line to see that a scene loaded; an unknown name still prints it and
		// leaves the scene empty.
		Console.WriteLine("level " + nome);
		switch(nome)
		{
			case "apresentacao":
				new GameObject("apresentacao").AddComponent<apresentacao_screen>();
				break;
			case "menu_principal":
				// Buttons are 1 deep in z: start covers 1.5 to 2.5 and about −0.5 to 0.5, so a
				// touch at z 1 lands on no button.
				Criar("start", 0f, 0f, 2f, 4f, 0.1f, 1f).AddComponent<codigo_mainmenu>();
				Criar("about", 0f, 0f, 0f, 4f, 0.1f, 1f).AddComponent<codigo_mainmenu>();
				Criar("play2", 0f, 0f, -2f, 4f, 0.1f, 1f).AddComponent<codigo_mainmenu>();
				break;
			case "about":
				Criar("voltar", 0f, 0f, -3f, 4f, 0.1f, 1f).AddComponent<volta_menu>();
				break;
			case "fase1_pong":
			case "fase2_pong":
				Fase(nome == "fase2_pong");
				break;
		}
	}

	static void Fase(bool doisJogadores) {
		// The table spans y −0.05 to 0.05 and the ball y 0.25 to 0.75, so the ball's box never
		// overlaps the table's.
		GameObject mesa = Criar("mesa", 0f, 0f, 0f, 26f, 0.1f, 10f);
		GameObject jogador1 = Criar("Jogador1", -6.5f, 0.5f, 0f, 0.5f, 1f, 2.5f);
		GameObject jogador2 = Criar("Jogador2", 6.5f, 0.5f, 0f, 0.5f, 1f, 2.5f);
		// The top wall's box starts at z 4.5, so the ball, 0.25 from centre to edge, first
		// overlaps it when its z passes 4.25.
		Criar("paredeTopo", 0f, 0.5f, 5f, 26f, 1f, 1f);
		Criar("paredeBaixo", 0f, 0.5f, -5f, 26f, 1f, 1f);
		GameObject bola = Criar("bola", 0f, 0.5f, 0f, 0.5f, 0.5f, 0.5f);
		// dynamic lets the shared assignments below reach whichever ball script was added, found
		// by field name at run time.
		dynamic jogo;
		if(doisJogadores)
		{
			touch_j2 toque = mesa.AddComponent<touch_j2>();
			toque.jogador = jogador1;
			toque.jogador2 = jogador2;
			jogo = bola.AddComponent<movimentacao_bola2play>();
			jogo.jg2 = jogador2;
		}
		else
		{
			mesa.AddComponent<touch>().jogador = jogador1;
			jogador2.AddComponent<movimento_j2IA>();
			jogo = bola.AddComponent<movimentacao_bola>();
		}
		jogo.jg1 = jogador1;
		// The audio stub prints these names, as "sound jg1".
		jogo.jg1_audio = new AudioClip { name = "jg1" };
		jogo.jg2_audio = new AudioClip { name = "jg2" };
		jogo.parede_audio = new AudioClip { name = "parede" };
		jogo.placarJ1 = Texto("placarJ1", -3f, 4f);
		jogo.placarJ2 = Texto("placarJ2", 3f, 4f);
		jogo.Informe = Texto("Informe", 0f, 10f);
	}

	// An object with a box collider at that place and scale.
	static GameObject Criar(string nome, float x, float y, float z, float largura, float altura, float profundidade) {
		GameObject objeto = new GameObject(nome);
		objeto.transform.position = new Vector3(x, y, z);
		objeto.transform.localScale = new Vector3(largura, altura, profundidade);
		objeto.AddComponent<Collider>();
		return objeto;
	}

	static TextMesh Texto(string nome, float x, float z) {
		GameObject objeto = new GameObject(nome);
		objeto.transform.position = new Vector3(x, 1f, z);
		return objeto.AddComponent<TextMesh>();
	}
}
