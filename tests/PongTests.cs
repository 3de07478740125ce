/*
 * Drives the pong scenes through Cenas.Iniciar and Cenas.Rodar, then checks objects found in
 * Engine.objects and the console text caught in a StringWriter. The scripts' static speeds and
 * touch ranges outlive each test, so the constructor sets them back before every one. Frame counts
 * are seconds times 60: 180 frames are three seconds, 300 are five.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes, the engine stand-in and the scripts' statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PongTests {

	readonly StringWriter saida = new StringWriter();

	public PongTests() {
		Console.SetOut(saida);
		// A won level, for one, raises the computer's speed from 0.05 to 0.06, and the next test
		// must not start from it.
		movimento_j2IA.velocidade_movimentacao = 0.05f;
		touch.intervaloj1 = 3.6f;
		touch_j2.intervaloj1 = touch_j2.intervaloj2 = 3.6f;
	}

	void Iniciar(string cena) {
		Cenas.Iniciar(cena);
		// Drops the build's own "level" line, so Carregou sees only loads made by frames.
		saida.GetStringBuilder().Clear();
	}

	bool Carregou(string cena) {
		return saida.ToString().Contains("level " + cena);
	}

	static GameObject Objeto(string nome) {
		return Engine.objects.First(o => o.name == nome);
	}

	static Vector3 Posicao(string nome) {
		return Objeto(nome).transform.position;
	}

	static string Texto(string nome) {
		return Objeto(nome).GetComponent<TextMesh>().text;
	}

	// Carries the ball past x, one point a frame, then runs the frame that shows the score.
	static void Pontos(int quantos, float x) {
		for(int i = 0; i < quantos; i++)
		{
			Objeto("bola").transform.position = new Vector3(x, 0.5f, 0f);
			Cenas.Rodar("1");
		}
		Cenas.Rodar("1");
	}

	[Fact]
	public void IntroLoadsTheMenuAfterFourSeconds() {
		Iniciar("apresentacao");
		// With the stub's timing, a four-second wait begun on the first frame, while the count is
		// still 0, falls due at 0 + ceil(4 × 60 − 0.001) = 240: frame 240 loads the menu, 239
		// frames do not.
		Cenas.Rodar("239");
		Assert.False(Carregou("menu_principal"));
		Cenas.Rodar("1");
		Assert.True(Carregou("menu_principal"));
	}

	[Theory]
	[InlineData("0,2", "fase1_pong")]
	[InlineData("0,-2", "fase2_pong")]
	[InlineData("0,0", "about")]
	public void MenuButtonLoadsItsScene(string ponto, string cena) {
		Iniciar("menu_principal");
		// Screen (0, 1) is world z 1, between the start and about buttons, so nothing loads or
		// prints.
		Cenas.Rodar("1 0,1");
		Assert.Equal("", saida.ToString());
		Cenas.Rodar("1 " + ponto);
		Assert.True(Carregou(cena));
	}

	[Fact]
	public void AboutBackButtonLoadsTheMenu() {
		Iniciar("about");
		Cenas.Rodar("1 0,-3");
		Assert.True(Carregou("menu_principal"));
	}

	[Fact]
	public void LeftHalfTouchMovesPlayerOne() {
		Iniciar("fase1_pong");
		Cenas.Rodar("1 -3,2");
		Assert.Equal(new Vector3(-6.5f, 0.5f, 2f), Posicao("Jogador1"));
		Cenas.Rodar("1 3,-1");
		Cenas.Rodar("1 -3,4");
		Assert.Equal(2f, Posicao("Jogador1").z);
	}

	[Fact]
	public void ComputerPaddleStepsTowardTheBall() {
		Iniciar("fase1_pong");
		Cenas.Rodar("1 -3,-0.5");
		Cenas.Rodar("40");
		float z = Posicao("Jogador2").z;
		Assert.True(Posicao("bola").z > z);
		// One more frame moves the computer paddle 0.05, the speed the constructor set, toward the
		// ball's greater z.
		Cenas.Rodar("1");
		Assert.Equal(z + 0.05f, Posicao("Jogador2").z, 4);
	}

	[Fact]
	public void MissedBallScoresForTheComputerAndWaitsThreeSeconds() {
		Iniciar("fase1_pong");
		Cenas.Rodar("1 -3,3");
		Cenas.Rodar("100");
		Assert.Equal("1", Texto("placarJ2"));
		Assert.Equal(0f, Posicao("bola").x);
		Cenas.Rodar("180");
		Assert.True(Posicao("bola").x < 0f);
	}

	[Fact]
	public void TwoTouchesMoveBothPaddles() {
		Iniciar("fase2_pong");
		Cenas.Rodar("1 -3,2 3,-1");
		Assert.Equal(new Vector3(-6.5f, 0.5f, 2f), Posicao("Jogador1"));
		Assert.Equal(new Vector3(6.5f, 0.5f, -1f), Posicao("Jogador2"));
	}

	[Fact]
	public void TwoPlayerRoundsShowTheWinnerAndGoOn() {
		Iniciar("fase2_pong");
		Pontos(5, -13f);
		Cenas.Rodar("1");
		// Five points for Jogador2 double its paddle depth from 2.5 to 5 and narrow its touch
		// range from 3.6 to 2.2.
		Assert.Equal(5f, Objeto("Jogador2").transform.localScale.z);
		Assert.Equal(2.2f, touch_j2.intervaloj2);
		Pontos(5, -13f);
		Assert.Equal("GANHOU", Texto("placarJ2"));
		Assert.Equal("PERDEU", Texto("placarJ1"));
		Assert.Equal("ROUND 2\n0x1", Texto("Informe"));
		Cenas.Rodar("300");
		Assert.Equal("0", Texto("placarJ2"));
		Pontos(10, 13f);
		Assert.Equal("GANHOU", Texto("placarJ1"));
		Assert.Equal("ROUND 3", Texto("Informe"));
	}

	[Fact]
	public void BounceAngleFollowsThePaddleOffsetThenTheWall() {
		Iniciar("fase1_pong");
		Cenas.Rodar("1 -3,-0.5");
		Cenas.Rodar("31");
		Assert.Equal("sound jg1\n", saida.ToString());
		float z = Posicao("bola").z;
		// Jogador1 at z −0.5 met the ball off its centre, so the ball now gains 0.15 in z each
		// frame.
		Cenas.Rodar("1");
		Assert.Equal(z + 0.15f, Posicao("bola").z, 4);
		// 29 steps of 0.15 add 4.35, taking the ball from about 0 past z 4.25, where its box first
		// meets the top wall's.
		Cenas.Rodar("28");
		Assert.EndsWith("sound parede\n", saida.ToString());
		z = Posicao("bola").z;
		Cenas.Rodar("1");
		Assert.Equal(z - 0.15f, Posicao("bola").z, 4);
	}

	[Fact]
	public void ReturnsSpeedUpTheBallToTheCap() {
		Iniciar("fase1_pong");
		movimentacao_bola bola = Objeto("bola").GetComponent<movimentacao_bola>();
		Cenas.Rodar("31");
		Assert.Equal(0.22f, bola.velocidade_bola, 4);
		Cenas.Rodar("3000");
		Assert.Equal(0.45f, bola.velocidade_bola, 4);
		Assert.Equal(0f, Posicao("bola").z);
	}

	[Fact]
	public void PowerUpNarrowsTheTouchRangeThenIsUndoneAfterTenSeconds() {
		Iniciar("fase1_pong");
		movimentacao_bola bola = Objeto("bola").GetComponent<movimentacao_bola>();
		Pontos(5, 13f);
		Cenas.Rodar("1 -3,3");
		// The fifth point gives the ball speed 0.4 and Jogador1 the 5-deep paddle, centred at 0,
		// and the touch at z 3 left it there.
		Assert.Equal(0.4f, bola.velocidade_bola);
		Assert.Equal(5f, Objeto("Jogador1").transform.localScale.z);
		Assert.Equal(0f, Posicao("Jogador1").z);
		Cenas.Rodar("1 -3,2");
		Cenas.Rodar("1 -3,-1");
		Assert.Equal(-1f, Posicao("Jogador1").z);
		Cenas.Rodar("590");
		Assert.Equal(2.2f, touch.intervaloj1);
		Cenas.Rodar("10");
		Assert.Equal(3.6f, touch.intervaloj1);
		Assert.Equal(2.5f, Objeto("Jogador1").transform.localScale.z);
	}

	[Fact]
	public void WonLevelRaisesTargetAndOpponentThenGoesOnAfterFiveSeconds() {
		Iniciar("fase1_pong");
		movimentacao_bola bola = Objeto("bola").GetComponent<movimentacao_bola>();
		Pontos(10, 13f);
		Assert.Equal("GANHOU", Texto("placarJ1"));
		Assert.Equal("FASE 2", Texto("Informe"));
		// Winning level 1 raises the target from 10 to 12 points and the computer's speed by 0.01.
		Assert.Equal(12, bola.pontuacao_para_ganhar);
		Assert.Equal(0.06f, movimento_j2IA.velocidade_movimentacao, 4);
		Cenas.Rodar("290");
		Assert.Equal("GANHOU", Texto("placarJ1"));
		Cenas.Rodar("10");
		Assert.Equal("0", Texto("placarJ1"));
		Assert.Equal(10f, Posicao("Informe").z);
		Assert.False(Carregou("menu_principal"));
	}

	[Fact]
	public void TenthLevelWonShowsYouWinThenTheMenu() {
		Iniciar("fase1_pong");
		for(int fase = 1; fase < 10; fase++)
		{
			// Level n needs 8 + 2n points, 10 for the first and 26 for the ninth, and then five
			// seconds pass before the next.
			Pontos(8 + 2 * fase, 13f);
			Cenas.Rodar("300");
		}
		Pontos(28, 13f);
		Assert.Equal("YOU WIN!", Texto("Informe"));
		Assert.False(Carregou("menu_principal"));
		Cenas.Rodar("300");
		Assert.True(Carregou("menu_principal"));
	}

	[Fact]
	public void OpponentTopSpeedReturnsToTheMenu() {
		Iniciar("fase1_pong");
		Cenas.Rodar("1");
		// 44 steps of 0.01 lift the speed from 0.05 to about 0.49, and the won level adds 0.01
		// more.
		for(int nivel = 0; nivel < 44; nivel++)
			movimento_j2IA.velocidade_movimentacao += 0.01f;
		Pontos(10, 13f);
		Cenas.Rodar("300");
		Assert.True(Carregou("menu_principal"));
	}

	[Fact]
	public void NewGameStartsWithTheFirstLevelOpponentAndTouchRange() {
		Iniciar("fase1_pong");
		Pontos(10, 13f);
		Cenas.Rodar("300");
		Pontos(12, -13f);
		Cenas.Rodar("180");
		Assert.True(Carregou("menu_principal"));
		// The start button begins a new game, with the first level's touch range and computer
		// speed back.
		Cenas.Rodar("1 0,2");
		Cenas.Rodar("1 -3,3");
		Assert.Equal(3f, Posicao("Jogador1").z);
		Assert.Equal(0.05f, movimento_j2IA.velocidade_movimentacao);
	}

	[Fact]
	public void LostLevelShowsGameOverThenTheMenuAfterThreeSeconds() {
		Iniciar("fase1_pong");
		Pontos(10, -13f);
		Assert.Equal("GAME OVER", Texto("Informe"));
		Cenas.Rodar("170");
		Assert.False(Carregou("menu_principal"));
		// After game over the menu loads at 180 frames, three seconds, and not before.
		Cenas.Rodar("10");
		Assert.True(Carregou("menu_principal"));
	}
}
