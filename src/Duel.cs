/*
 * Runs one networked two-player card duel screen using Unity's immediate-mode GUI and legacy
 * NetworkView RPCs. Each peer keeps its own copy of both players' four colour pools, the shared
 * influence value and two countdown totals. It keeps these in step by sending the played card
 * index and the negated influence change to the other peer. OnGUI draws the board, and through
 * Principal it draws the pool and influence overlays and the clickable deck. Clicking an
 * affordable ready card or Pass ends the local turn and hands it over through RPCs, and Update
 * ends the match when either total reaches zero, after which OnGUI shows the result and the
 * restart options.
 */
using UnityEngine;

/// <summary>
/// Needs a NetworkView on the same GameObject, because every RPC here is sent through
/// GetComponent&lt;NetworkView&gt;().
/// </summary>
public class Duel : MonoBehaviour {

	//*****************************************************************************
	//*****SOM*********************************************************************
	public AudioClip somBotao;
	/// <summary>
	/// Played when a ready card is clicked but the ally pools can't cover its cost.
	/// </summary>
	public AudioClip somBotaoErrado;
	public AudioClip somPerdeuPartida;
	public AudioClip somGanhouPartida;
	/// <summary>
	/// Used as the volume for every clip this class plays, including the win and loss sounds, not
	/// only the buttons.
	/// </summary>
	public float volumeSonsBotoes = 0.3f;

	//*****************************************************************************
	//*****IMAGENS*****************************************************************
	public Texture2D[] fundoDeTela = new Texture2D[0];
	/// <summary>
	/// Board image drawn first into rectFinal on each pass; the pool and influence overlays are
	/// then drawn over the same rectangle.
	/// </summary>
	public Texture2D imagemFundo;
	/// <summary>
	/// Drawn over a deck card while its cooldown counter is above zero, beneath the counter label.
	/// </summary>
	public Texture2D imagemSombraCarta;
	/// <summary>
	/// Frame drawn over every card image, both in the deck and in the small played-card slots.
	/// </summary>
	public Texture2D imagemBordas;
	public Texture2D logo;
	
	/// <summary>
	/// Eleven textures per colour, indexed directly by that pool's value from 0 to 10; the same
	/// holds for the other seven pool arrays.
	/// </summary>
	public Texture2D[] inimigoVermelho = new Texture2D[11];
	public Texture2D[] inimigoVerde = new Texture2D[11];
	public Texture2D[] inimigoAzul = new Texture2D[11];
	public Texture2D[] inimigoAmarelo = new Texture2D[11];

	public Texture2D[] aliadoVermelho = new Texture2D[11];
	public Texture2D[] aliadoVerde = new Texture2D[11];
	public Texture2D[] aliadoAzul = new Texture2D[11];
	public Texture2D[] aliadoAmarelo = new Texture2D[11];

	/// <summary>
	/// Twenty-one textures for influence -10 to 10, where index = influence + 10; for example,
	/// influence -3 draws influencias[7].
	/// </summary>
	public Texture2D[] influencias = new Texture2D[21];

	/// <summary>
	/// Chosen once in Start, so the background stays the same for the whole match until the scene
	/// reloads.
	/// </summary>
	private int indexFundoSelecionado;

	//*****************************************************************************
	//*****SKINS*******************************************************************
	public GUISkin skinEspecial;
	/// <summary>
	/// Names of custom styles looked up in skinEspecial during Start; each one that matches
	/// replaces the corresponding estilo field below.
	/// </summary>
	public string nomeEspecialTextoTurnos = string.Empty;
	public string nomeEspecialBotaoPassarTurnos = string.Empty;
	public string nomeEspecialNomes = string.Empty;
	public string nomeEspecialSeuTurno = string.Empty;
	public string nomeEspecialTurnoInimigo = string.Empty;
	
	private GUIStyle estiloTextoNumeroTurnos;
	private GUIStyle estiloBotaoPassarTurnos;
	private GUIStyle estiloTextoNomes;
	private GUIStyle estiloSeuTurno;
	private GUIStyle estiloTurnoInimigo;

	//*****************************************************************************
	//*****SISTEMA*****************************************************************
	public int quantidadePontosPorPlayer = 40;

	/// <summary>
	/// Opponent's colour pools as seen by this peer, kept in 0 to 10 by
	/// ChecagemDeSegurancaDosPontos and the test buttons; a value outside that range would draw no
	/// overlay.
	/// </summary>
	private int pontosInimigoVermelho;
	private int pontosInimigoVerde;
	private int pontosInimigoAzul;
	private int pontosInimigoAmarelo;

	/// <summary>
	/// Local player's colour pools; card costs are checked against these and paid from them.
	/// </summary>
	private int pontosAliadoVermelho;
	private int pontosAliadoVerde;
	private int pontosAliadoAzul;
	private int pontosAliadoAmarelo;

	/// <summary>
	/// Remaining cooldown per deck slot, indexed by the position i in AllCards.currentDeck rather
	/// than by card id; zero means the slot is clickable on the local turn.
	/// </summary>
	private int[] turnosParaJogarACarta = new int[16];

	/// <summary>
	/// Kept in -10 to 10 whenever a card play changes it. Each peer holds the mirror of the other's
	/// value, since the sender adds dano and the receiver adds -dano. A positive value drains
	/// pontosTotaisAliado and a negative one drains pontosTotaisInimigo.
	/// </summary>
	private int influenciaAtual;

	/// <summary>
	/// Set at the start of every Principal call and read by the overlay helpers, the card layout
	/// and the Pass button, so those must run after it in the same GUI pass.
	/// </summary>
	private Rect rectFinal;

	/// <summary>
	/// Countdown totals that start at quantidadePontosPorPlayer. Each drops by one per turn change
	/// while influence leans its way, and Update ends the match when either reaches zero; the local
	/// player wins when pontosTotaisAliado runs out.
	/// </summary>
	private int pontosTotaisAliado;
	private int pontosTotaisInimigo;

	/// <summary>
	/// True only during the local turn. It gates the deck buttons and the Pass button, and it is
	/// cleared as soon as a card or a pass is sent.
	/// </summary>
	private bool podeJogar;
	
	private bool jogoJaAcabou;
	private bool jogadorGanhou;
	/// <summary>
	/// Makes the win or loss clip play only once, since Update keeps seeing the zero total on every
	/// frame afterwards.
	/// </summary>
	private bool tocouSomFinal;

	/// <summary>
	/// Select which small card slot shows qualCartaPequenaMostrar: the ally slot is the lower one
	/// and the enemy slot the upper one. Every play, pass and RPC sets the two together, so at most
	/// one is true.
	/// </summary>
	private bool mostrarCartaPequenaAliado;
	private bool mostrarCartaPequenaInimigo;

	//-1 Significa que nao quer mostrar a imagem pequena da carta.
	private int qualCartaPequenaMostrar;

	//*****************************************************************************
	//*****START E UPDATE==********************************************************
	private void Awake()
	{
		// Lets the game keep running Update, OnGUI and network message handling while its window
		// is not focused, so a turn sent by the other peer still arrives.
		Application.runInBackground = true;
	}

	private void Start () {
		// Colour pools and influence are not set here and start at the int default of zero, so
		// both players begin with empty pools and neutral influence.
		qualCartaPequenaMostrar = 0;
		mostrarCartaPequenaInimigo = false;
		mostrarCartaPequenaAliado = false;

		tocouSomFinal = false;

		// Escolhendo o fundo aleatorio.
		indexFundoSelecionado = Random.Range(0, this.fundoDeTela.Length);

		jogoJaAcabou = false;
		jogadorGanhou = false;

		//O servidor vai comeÃ§ar a jugar, depois a cada passar de turno
		//o host avisa o inimigo que ele nÃ£o pode mais comeÃ§ar o turno dele sendo que ele ainda nÃ£o tinha passado o turno
		//o Usuario, serve a mesma coisa.
		if(MultiplayerGames.isServer == true)
		{
			podeJogar = true;
		}
		else
		{
			podeJogar = false;
		}

		// Both totals start equal, so the first side to have influence lean its way for
		// quantidadePontosPorPlayer turn changes wins.
		pontosTotaisAliado = quantidadePontosPorPlayer;
		pontosTotaisInimigo = quantidadePontosPorPlayer;

		// Plain styles serve as fallbacks, so a name not found in skinEspecial still leaves a
		// usable style instead of null.
		estiloTextoNumeroTurnos = new GUIStyle();
		estiloBotaoPassarTurnos = new GUIStyle();
		estiloTextoNomes = new GUIStyle();
		estiloSeuTurno = new GUIStyle ();
		estiloTurnoInimigo = new GUIStyle ();

		// Walks every style in the skin, and a later style with the same name overwrites an
		// earlier match. A single style can fill several fields when the configured names repeat.
		foreach (GUIStyle g in this.skinEspecial) {
			if (g.name == this.nomeEspecialTextoTurnos) {
				estiloTextoNumeroTurnos = g;
			}

			if(g.name == this.nomeEspecialBotaoPassarTurnos)
			{
				estiloBotaoPassarTurnos = g;
			}

			if (g.name == this.nomeEspecialNomes) {
				estiloTextoNomes = g;
			}

			if (g.name == this.nomeEspecialSeuTurno) {
				estiloSeuTurno = g;
			}

			if (g.name == this.nomeEspecialTurnoInimigo) {
				estiloTurnoInimigo = g;
			}
		}

		// Clears every deck slot's cooldown so that all cards are playable on the first turn.
		for (int i = 0; i < this.turnosParaJogarACarta.Length; ++i) {
			this.turnosParaJogarACarta[i] = 0;
		}
	}
	
	/// <summary>
	/// Checks both totals every frame. The flags latch once set and nothing here resets them, so
	/// the result screen stays until the scene is reloaded.
	/// </summary>
	private void Update () {
		if (pontosTotaisAliado <= 0) {
			jogoJaAcabou = true;
			jogadorGanhou = true;
			
			if(tocouSomFinal == false)
			{
				tocouSomFinal = true;
				
				if(somGanhouPartida != null)
				{
					AudioSource.PlayClipAtPoint(somGanhouPartida, Camera.main.transform.position, volumeSonsBotoes);
				}
			}
		}

		// Checked after the ally test, so if both totals are at or below zero, this block's false
		// result is what remains in jogadorGanhou.
		if (pontosTotaisInimigo <= 0) {
			jogoJaAcabou = true;
			jogadorGanhou = false;
			
			if(tocouSomFinal == false)
			{
				tocouSomFinal = true;
				
				if(somPerdeuPartida != null)
				{
					AudioSource.PlayClipAtPoint(somPerdeuPartida, Camera.main.transform.position, volumeSonsBotoes);
				}
			}
		}
	}

	/// <summary>
	/// Sent with RPCMode.Others from the Back to Start Screen button, so the other peer also leaves
	/// the duel.
	/// </summary>
	[RPC]
	private void ReiniciarJogo()
	{
		Application.LoadLevel("Cena Inicial");
	}

	/// <summary>
	/// Sent by the server with RPCMode.All, so both peers, the server included, reload the current
	/// scene and run Start again, and the server moves first again.
	/// </summary>
	[RPC]
	private void IniciarNovaPartida()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	//*****************************************************************************
	//*****INTERFACE**************************************************************
	void OnGUI()
	{
		// Background is drawn first on every GUI pass so that everything else layers on top;
		// fundoDeTela must hold at least one texture for this index to exist.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fundoDeTela[indexFundoSelecionado]);

		// Give Up only reloads the start scene locally; no RPC is sent from here.
		if(GUI.Button(new Rect(Screen.width - 100, Screen.height - 100, 80, 60), "Give Up", this.estiloBotaoPassarTurnos))
		{
			Application.LoadLevel("Cena Inicial");	
		}

		if(logo != null)
		{
			GUI.DrawTexture(new Rect(20, 20, logo.width / 1.5f, logo.height / 1.5f), logo);
		}

		// While the match runs, Principal draws the board; once Update sets jogoJaAcabou, only the
		// result and the buttons below are drawn.
		if (jogoJaAcabou == false) {
			Principal ();
		} else {

			if(jogadorGanhou == true)
			{
				GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 80, 200, 60), "You Win!", this.estiloSeuTurno);
			}
			else
			{
				// On a loss, the winner shown is the opponent: the server shows playerName and the
				// client shows serverName, matching the name labels in Principal.
				if(MultiplayerGames.isServer == true)
				{
					GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 60), MultiplayerGames.playerName + " Won :(", this.estiloTurnoInimigo);
				}
				else
				{
					GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 60), MultiplayerGames.serverName + " Won :(", this.estiloTurnoInimigo);
				}
			}

			// Only the server gets Restart Match, so one side decides restarts for both.
			if(MultiplayerGames.isServer)
			{
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 30, 200, 60), "Restart Match", this.estiloBotaoPassarTurnos)) {
					GetComponent<NetworkView>().RPC("IniciarNovaPartida", RPCMode.All);
				}
			}

			if (GUI.Button (new Rect(Screen.width / 2 - 200, Screen.height - 80, 400, 60), "Back to Start Screen", this.estiloBotaoPassarTurnos)) {
				// The RPC goes out before the local load, so the message is sent while this
				// scene's NetworkView still exists.
				GetComponent<NetworkView>().RPC("ReiniciarJogo", RPCMode.Others);
				Application.LoadLevel("Cena Inicial");
			}
		}
	}
	
	private void Principal() {
		// The board is 338 by 428, with its left edge 644 px left of screen centre, and it is
		// centred vertically; on a 1920x1080 screen it lands at x 316, y 326.
		this.rectFinal = new Rect (Screen.width / 2 - 644, Screen.height / 2 - 428 / 2, 338, 428);
		GUI.DrawTexture (this.rectFinal, this.imagemFundo);

		if (this.mostrarCartaPequenaInimigo == true || this.mostrarCartaPequenaAliado == true) {
			// -1 is the pass marker, so after a pass neither slot draws a card even though one of
			// the flags is set.
			if (this.qualCartaPequenaMostrar != -1) {

				if (this.mostrarCartaPequenaAliado == true) {
					// The lower slot at y+218 holds the card the local player just played; the
					// upper slot at y+33 holds the opponent's card.
					GUI.DrawTexture (new Rect (this.rectFinal.x + 20, this.rectFinal.y + 218, 96, 159), AllCards.carta [this.qualCartaPequenaMostrar].image);
					GUI.DrawTexture(new Rect(this.rectFinal.x + 20, this.rectFinal.y + 218, 96, 159), this.imagemBordas);
				}

				if (this.mostrarCartaPequenaInimigo == true) {
					GUI.DrawTexture (new Rect (this.rectFinal.x + 20, this.rectFinal.y + 33, 96, 159), AllCards.carta [this.qualCartaPequenaMostrar].image);
					GUI.DrawTexture(new Rect(this.rectFinal.x + 20, this.rectFinal.y + 33, 96, 159), this.imagemBordas);
				}
			}
		}

		if (this.podeJogar) {
			// Turn banner centred at the top; while waiting, it shows the opponent's name, chosen
			// the same way as in the loss message.
			GUI.Label(new Rect(Screen.width / 2 - 100, 20, 200, 60), "It's your turn!", this.estiloSeuTurno);
		} else {
			if(MultiplayerGames.isServer == true)
			{
				GUI.Label(new Rect(Screen.width / 2 - 100, 20, 200, 60), MultiplayerGames.playerName + "'s Turn", this.estiloTurnoInimigo);
			}
			else
			{
				GUI.Label(new Rect(Screen.width / 2 - 100, 20, 200, 60), MultiplayerGames.serverName + "'s Turn", this.estiloTurnoInimigo);
			}
		}

		// The opponent's countdown total sits at the top right of the board and the local one at
		// the bottom right.
		GUI.Label(
			new Rect(rectFinal.x + rectFinal.width - 50, (rectFinal.y + 12), 20, 50), 
			this.pontosTotaisInimigo.ToString(),
			this.estiloTextoNumeroTurnos);

		GUI.Label(
			new Rect(rectFinal.x + rectFinal.width - 50, (rectFinal.y + rectFinal.height - 85), 20, 50), 
			this.pontosTotaisAliado.ToString(),
			this.estiloTextoNumeroTurnos);

		// The upper name is always the opponent's and the lower name the local player's, so the
		// server and the client swap which stored name goes where.
		if(MultiplayerGames.isServer == true)
		{
			GUI.Label(
				new Rect(rectFinal.x + 75, rectFinal.y + 20, 200, 50),
				MultiplayerGames.playerName,
				this.estiloTextoNomes);
			
			GUI.Label(
				new Rect(rectFinal.x + 75, rectFinal.y + rectFinal.height - 87.5f, 200, 50),
				MultiplayerGames.serverName,
				this.estiloTextoNomes);
		}
		else
		{
			GUI.Label(
				new Rect(rectFinal.x + 75, rectFinal.y + 20, 200, 50),
				MultiplayerGames.serverName,
				this.estiloTextoNomes);
			
			GUI.Label(
				new Rect(rectFinal.x + 75, rectFinal.y + rectFinal.height - 87.5f, 200, 50),
				MultiplayerGames.playerName,
				this.estiloTextoNomes);
		}

		// Overlays are drawn after the board and the labels, pools first and then influence, all
		// into rectFinal, so later textures cover earlier ones where they overlap.
		SwitchImagensDosPontos();
		SwitchInfluencias();

		MostrandoAsCartasDoDeck();
		
		if (podeJogar) {
			PassandoOTurno();
		}
	}

	/// <summary>
	/// Draws both rows of manual pool adjusters at fixed screen coordinates starting at x 1000,
	/// independent of rectFinal and screen size.
	/// </summary>
	private void BotoesDeTeste() {
		BotoesInimigos();
		BotoesAliados();
	}

	/// <summary>
	/// Each plus or minus button moves one enemy pool by one and clamps it to 0..10, the range that
	/// the overlay textures cover.
	/// </summary>
	private void BotoesInimigos() {
		if (GUI.Button(new Rect(1000, 10, 100, 50), "Enemy Red +")) {
			pontosInimigoVermelho++;
			if (pontosInimigoVermelho >= 10) {
				pontosInimigoVermelho = 10;
			}
			
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}
		}

		if (GUI.Button(new Rect(1000, 70, 100, 50), "Enemy Red -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoVermelho--;
			if (pontosInimigoVermelho <= 0) {
				pontosInimigoVermelho = 0;
			}
		}

		if (GUI.Button(new Rect(1110, 10, 100, 50), "Enemy Green +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoVerde++;
			if (pontosInimigoVerde >= 10) {
				pontosInimigoVerde = 10;
			}
		}

		if (GUI.Button(new Rect(1110, 70, 100, 50), "Enemy Green -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoVerde--;
			if (pontosInimigoVerde <= 0) {
				pontosInimigoVerde = 0;
			}
		}

		if (GUI.Button(new Rect(1220, 10, 100, 50), "Enemy Blue +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoAzul++;
			if (pontosInimigoAzul >= 10) {
				pontosInimigoAzul = 10;
			}
		}

		if (GUI.Button(new Rect(1220, 70, 100, 50), "Enemy Blue -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoAzul--;
			if (pontosInimigoAzul <= 0) {
				pontosInimigoAzul = 0;
			}
		}

		if (GUI.Button(new Rect(1330, 10, 100, 50), "Enemy Yellow +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoAmarelo++;
			if (pontosInimigoAmarelo >= 10) {
				pontosInimigoAmarelo = 10;
			}
		}

		if (GUI.Button(new Rect(1330, 70, 100, 50), "Enemy Yellow -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosInimigoAmarelo--;
			if (pontosInimigoAmarelo <= 0) {
				pontosInimigoAmarelo = 0;
			}
		}
	}

	/// <summary>
	/// Same layout as BotoesInimigos, shifted down to y 150 and 210, but it changes the local
	/// player's pools.
	/// </summary>
	private void BotoesAliados() {
		if (GUI.Button(new Rect(1000, 150, 100, 50), "Enemy Red +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoVermelho++;
			if (pontosAliadoVermelho >= 10) {
				pontosAliadoVermelho = 10;
			}
		}

		if (GUI.Button(new Rect(1000, 210, 100, 50), "Enemy Red -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoVermelho--;
			if (pontosAliadoVermelho <= 0) {
				pontosAliadoVermelho = 0;
			}
		}

		if (GUI.Button(new Rect(1110, 150, 100, 50), "Enemy Green +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoVerde++;
			if (pontosAliadoVerde >= 10) {
				pontosAliadoVerde = 10;
			}
		}

		if (GUI.Button(new Rect(1110, 210, 100, 50), "Enemy Green -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoVerde--;
			if (pontosAliadoVerde <= 0) {
				pontosAliadoVerde = 0;
			}
		}

		if (GUI.Button(new Rect(1220, 150, 100, 50), "Enemy Blue +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoAzul++;
			if (pontosAliadoAzul >= 10) {
				pontosAliadoAzul = 10;
			}
		}

		if (GUI.Button(new Rect(1220, 210, 100, 50), "Enemy Blue -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoAzul--;
			if (pontosAliadoAzul <= 0) {
				pontosAliadoAzul = 0;
			}
		}

		if (GUI.Button(new Rect(1330, 150, 100, 50), "Enemy Yellow +")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoAmarelo++;
			if (pontosAliadoAmarelo >= 10) {
				pontosAliadoAmarelo = 10;
			}
		}

		if (GUI.Button(new Rect(1330, 210, 100, 50), "Enemy Yellow -")) {
			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			pontosAliadoAmarelo--;
			if (pontosAliadoAmarelo <= 0) {
				pontosAliadoAmarelo = 0;
			}
		}
	}

	/// <summary>
	/// Draws one overlay per pool for both players; each helper picks the texture whose index
	/// equals the pool value.
	/// </summary>
	private void SwitchImagensDosPontos() {
		SwitchInimigoVermelho();
		SwitchInimigoVerde();
		SwitchInimigoAzul();
		SwitchInimigoAmarelo();

		SwitchAliadoVermelho();
		SwitchAliadoVerde();
		SwitchAliadoAzul();
		SwitchAliadoAmarelo();
	}
	
	private void SwitchInimigoVermelho ()
	{
		// Each value from 0 to 10 draws the texture at that index; anything else falls to default
		// and draws nothing, which ChecagemDeSegurancaDosPontos prevents after card effects.
		switch (pontosInimigoVermelho) {
			case 0:
				GUI.DrawTexture (rectFinal, inimigoVermelho [0]);
				break;
			case 1:
				GUI.DrawTexture (rectFinal, inimigoVermelho [1]);
				break;
			case 2:
				GUI.DrawTexture (rectFinal, inimigoVermelho [2]);
				break;
			case 3:
				GUI.DrawTexture (rectFinal, inimigoVermelho [3]);
				break;
			case 4:
				GUI.DrawTexture (rectFinal, inimigoVermelho [4]);
				break;
			case 5:
				GUI.DrawTexture (rectFinal, inimigoVermelho [5]);
				break;
			case 6:
				GUI.DrawTexture (rectFinal, inimigoVermelho [6]);
				break;
			case 7:
				GUI.DrawTexture (rectFinal, inimigoVermelho [7]);
				break;
			case 8:
				GUI.DrawTexture (rectFinal, inimigoVermelho [8]);
				break;
			case 9:
				GUI.DrawTexture (rectFinal, inimigoVermelho [9]);
				break;
			case 10:
				GUI.DrawTexture (rectFinal, inimigoVermelho [10]);
				break;
			default:
				break;
		}
	}

	private void SwitchInimigoVerde ()
	{
		switch (pontosInimigoVerde) {
			case 0:
				GUI.DrawTexture (rectFinal, inimigoVerde [0]);
				break;
			case 1:
				GUI.DrawTexture (rectFinal, inimigoVerde [1]);
				break;
			case 2:
				GUI.DrawTexture (rectFinal, inimigoVerde [2]);
				break;
			case 3:
				GUI.DrawTexture (rectFinal, inimigoVerde [3]);
				break;
			case 4:
				GUI.DrawTexture (rectFinal, inimigoVerde [4]);
				break;
			case 5:
				GUI.DrawTexture (rectFinal, inimigoVerde [5]);
				break;
			case 6:
				GUI.DrawTexture (rectFinal, inimigoVerde [6]);
				break;
			case 7:
				GUI.DrawTexture (rectFinal, inimigoVerde [7]);
				break;
			case 8:
				GUI.DrawTexture (rectFinal, inimigoVerde [8]);
				break;
			case 9:
				GUI.DrawTexture (rectFinal, inimigoVerde [9]);
				break;
			case 10:
				GUI.DrawTexture (rectFinal, inimigoVerde [10]);
				break;
			default:
				break;
		}
	}

	private void SwitchInimigoAzul ()
	{
		switch (pontosInimigoAzul) {
			case 0:
				GUI.DrawTexture (rectFinal, inimigoAzul [0]);
				break;
			case 1:
				GUI.DrawTexture (rectFinal, inimigoAzul [1]);
				break;
			case 2:
				GUI.DrawTexture (rectFinal, inimigoAzul [2]);
				break;
			case 3:
				GUI.DrawTexture (rectFinal, inimigoAzul [3]);
				break;
			case 4:
				GUI.DrawTexture (rectFinal, inimigoAzul [4]);
				break;
			case 5:
				GUI.DrawTexture (rectFinal, inimigoAzul [5]);
				break;
			case 6:
				GUI.DrawTexture (rectFinal, inimigoAzul [6]);
				break;
			case 7:
				GUI.DrawTexture (rectFinal, inimigoAzul [7]);
				break;
			case 8:
				GUI.DrawTexture (rectFinal, inimigoAzul [8]);
				break;
			case 9:
				GUI.DrawTexture (rectFinal, inimigoAzul [9]);
				break;
			case 10:
				GUI.DrawTexture (rectFinal, inimigoAzul [10]);
				break;
			default:
				break;
		}
	}

	private void SwitchInimigoAmarelo ()
	{
		switch (pontosInimigoAmarelo) {
			case 0:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [0]);
				break;
			case 1:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [1]);
				break;
			case 2:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [2]);
				break;
			case 3:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [3]);
				break;
			case 4:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [4]);
				break;
			case 5:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [5]);
				break;
			case 6:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [6]);
				break;
			case 7:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [7]);
				break;
			case 8:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [8]);
				break;
			case 9:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [9]);
				break;
			case 10:
				GUI.DrawTexture (rectFinal, inimigoAmarelo [10]);
				break;
			default:
				break;
		}
	}

	private void SwitchAliadoVermelho ()
	{
		switch (pontosAliadoVermelho) {
			case 0:
				GUI.DrawTexture (rectFinal, aliadoVermelho [0]);
				break;
			case 1:
				GUI.DrawTexture (rectFinal, aliadoVermelho [1]);
				break;
			case 2:
				GUI.DrawTexture (rectFinal, aliadoVermelho [2]);
				break;
			case 3:
				GUI.DrawTexture (rectFinal, aliadoVermelho [3]);
				break;
			case 4:
				GUI.DrawTexture (rectFinal, aliadoVermelho [4]);
				break;
			case 5:
				GUI.DrawTexture (rectFinal, aliadoVermelho [5]);
				break;
			case 6:
				GUI.DrawTexture (rectFinal, aliadoVermelho [6]);
				break;
			case 7:
				GUI.DrawTexture (rectFinal, aliadoVermelho [7]);
				break;
			case 8:
				GUI.DrawTexture (rectFinal, aliadoVermelho [8]);
				break;
			case 9:
				GUI.DrawTexture (rectFinal, aliadoVermelho [9]);
				break;
			case 10:
				GUI.DrawTexture (rectFinal, aliadoVermelho [10]);
				break;
			default:
				break;
		}
	}

	private void SwitchAliadoVerde ()
	{
		switch (pontosAliadoVerde) {
		case 0:
			GUI.DrawTexture (rectFinal, aliadoVerde [0]);
			break;
		case 1:
			GUI.DrawTexture (rectFinal, aliadoVerde [1]);
			break;
		case 2:
			GUI.DrawTexture (rectFinal, aliadoVerde [2]);
			break;
		case 3:
			GUI.DrawTexture (rectFinal, aliadoVerde [3]);
			break;
		case 4:
			GUI.DrawTexture (rectFinal, aliadoVerde [4]);
			break;
		case 5:
			GUI.DrawTexture (rectFinal, aliadoVerde [5]);
			break;
		case 6:
			GUI.DrawTexture (rectFinal, aliadoVerde [6]);
			break;
		case 7:
			GUI.DrawTexture (rectFinal, aliadoVerde [7]);
			break;
		case 8:
			GUI.DrawTexture (rectFinal, aliadoVerde [8]);
			break;
		case 9:
			GUI.DrawTexture (rectFinal, aliadoVerde [9]);
			break;
		case 10:
			GUI.DrawTexture (rectFinal, aliadoVerde [10]);
			break;
		default:
			break;
		}
	}

	private void SwitchAliadoAzul ()
	{
		switch (pontosAliadoAzul) {
		case 0:
			GUI.DrawTexture (rectFinal, aliadoAzul [0]);
			break;
		case 1:
			GUI.DrawTexture (rectFinal, aliadoAzul [1]);
			break;
		case 2:
			GUI.DrawTexture (rectFinal, aliadoAzul [2]);
			break;
		case 3:
			GUI.DrawTexture (rectFinal, aliadoAzul [3]);
			break;
		case 4:
			GUI.DrawTexture (rectFinal, aliadoAzul [4]);
			break;
		case 5:
			GUI.DrawTexture (rectFinal, aliadoAzul [5]);
			break;
		case 6:
			GUI.DrawTexture (rectFinal, aliadoAzul [6]);
			break;
		case 7:
			GUI.DrawTexture (rectFinal, aliadoAzul [7]);
			break;
		case 8:
			GUI.DrawTexture (rectFinal, aliadoAzul [8]);
			break;
		case 9:
			GUI.DrawTexture (rectFinal, aliadoAzul [9]);
			break;
		case 10:
			GUI.DrawTexture (rectFinal, aliadoAzul [10]);
			break;
		default:
			break;
		}
	}

	private void SwitchAliadoAmarelo ()
	{
		switch (pontosAliadoAmarelo) {
		case 0:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [0]);
			break;
		case 1:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [1]);
			break;
		case 2:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [2]);
			break;
		case 3:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [3]);
			break;
		case 4:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [4]);
			break;
		case 5:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [5]);
			break;
		case 6:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [6]);
			break;
		case 7:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [7]);
			break;
		case 8:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [8]);
			break;
		case 9:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [9]);
			break;
		case 10:
			GUI.DrawTexture (rectFinal, aliadoAmarelo [10]);
			break;
		default:
			break;
		}
	}

	private void SwitchInfluencias() {
		// Maps influence -10..10 to indices 0..20 by adding ten, and values outside that range
		// draw nothing; for example, influence 4 draws influencias[14].
		switch (influenciaAtual) {
			case -10:
				GUI.DrawTexture (rectFinal, influencias[0]);
				break;
			case -9:
				GUI.DrawTexture (rectFinal, influencias[1]);
				break;
			case -8:
				GUI.DrawTexture (rectFinal, influencias[2]);
				break;
			case -7:
				GUI.DrawTexture (rectFinal, influencias[3]);
				break;
			case -6:
				GUI.DrawTexture (rectFinal, influencias[4]);
				break;
			case -5:
				GUI.DrawTexture (rectFinal, influencias[5]);
				break;
			case -4:
				GUI.DrawTexture (rectFinal, influencias[6]);
				break;
			case -3:
				GUI.DrawTexture (rectFinal, influencias[7]);
				break;
			case -2:
				GUI.DrawTexture (rectFinal, influencias[8]);
				break;
			case -1:
				GUI.DrawTexture (rectFinal, influencias[9]);
				break;
			case 0:
				GUI.DrawTexture (rectFinal, influencias[10]);
				break;
			case 1:
				GUI.DrawTexture (rectFinal, influencias[11]);
				break;
			case 2:
				GUI.DrawTexture (rectFinal, influencias[12]);
				break;
			case 3:
				GUI.DrawTexture (rectFinal, influencias[13]);
				break;
			case 4:
				GUI.DrawTexture (rectFinal, influencias[14]);
				break;
			case 5:
				GUI.DrawTexture (rectFinal, influencias[15]);
				break;
			case 6:
				GUI.DrawTexture (rectFinal, influencias[16]);
				break;
			case 7:
				GUI.DrawTexture (rectFinal, influencias[17]);
				break;
			case 8:
				GUI.DrawTexture (rectFinal, influencias[18]);
				break;
			case 9:
				GUI.DrawTexture (rectFinal, influencias[19]);
				break;
			case 10:
				GUI.DrawTexture (rectFinal, influencias[20]);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Lays out the current deck at eight cards per row and makes each ready card a button during
	/// the local turn. The inner loop finds the card whose index equals the deck entry, so a deck
	/// entry with no such card leaves an empty position but still advances the layout.
	/// </summary>
	private void MostrandoAsCartasDoDeck() {
		int x = 0;
		int y = 0;

		for (int i = 0; i < AllCards.currentDeck.Length; i++) {
			for(int a = 0; a < AllCards.carta.Length; a++) {
				if(a == AllCards.currentDeck[i]) {
					// For deck slot 9, x is 1 and y is 1, so the card sits 145 px right of the
					// board's right edge (30 + 115) and 20 px below screen centre, from -(180 -
					// 200); row 0 sits 180 px above centre.
					Rect posicaoFinal = new Rect(this.rectFinal.x + this.rectFinal.width + 30 + (x * 115), Screen.height / 2 - (180 - y * 200), 105, 170);

					if(this.podeJogar) {
						if(this.turnosParaJogarACarta[i] == 0) {
							// The button is drawn before the card art, so the art and the border
							// cover it; it exists only while the slot's cooldown is zero.
							if(GUI.Button(posicaoFinal, string.Empty)) {
								// All four ally pools must cover the card's cost. For example,
								// pools of red 3, green 0, blue 5 and yellow 1 against a cost of
								// red 2 and blue 4 pass this check and leave red 1 and blue 1.
								if(pontosAliadoVermelho >= AllCards.carta[a].custaVermelho 
									&& pontosAliadoVerde >= AllCards.carta[a].custaVerde
									&& pontosAliadoAzul >= AllCards.carta[a].custaAzul
									&& pontosAliadoAmarelo >= AllCards.carta[a].custaAmarelo) {

									if (this.somBotao != null) {
										AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
									}

									pontosAliadoAmarelo -= AllCards.carta[a].custaAmarelo;
									pontosAliadoAzul -= AllCards.carta[a].custaAzul;
									pontosAliadoVerde -= AllCards.carta[a].custaVerde;
									pontosAliadoVermelho -= AllCards.carta[a].custaVermelho;
									
									this.mostrarCartaPequenaAliado = true;
									this.mostrarCartaPequenaInimigo = false;

									this.qualCartaPequenaMostrar = a;

									// Cooldowns tick down before the new one is added, so the card
									// just played keeps its full rolled count. Random.Range on
									// ints excludes the maximum, hence the +1: a range of 1 to 3
									// rolls 1, 2 or 3.
									ResetandoTurnosDasCartas();
									this.turnosParaJogarACarta[i] += Random.Range(AllCards.carta[a].turnosRefreshMinimo, AllCards.carta[a].turnosRefreshMaximo + 1);

									// Influence uses the same inclusive roll, and the clamp keeps
									// it in the range that influencias covers; for example,
									// influence 8 plus a roll of 4 gives 12, which is clamped to
									// 10.
									int dano = Random.Range(AllCards.carta[a].influenciaMinima, AllCards.carta[a].influenciaMaxima + 1);
									this.influenciaAtual += dano;

									if(this.influenciaAtual >= 10) {
										this.influenciaAtual = 10;
									}

									if(this.influenciaAtual <= -10) {
										this.influenciaAtual = -10;
									}

									// This is this side's turn-change tick; the receiving peer
									// does its own tick in QualDanoTomou against its mirrored
									// influence, so both copies move together.
									if(this.influenciaAtual < 0) {
										this.pontosTotaisInimigo -= 1;
									}

									if(this.influenciaAtual > 0) {
										this.pontosTotaisAliado -= 1;
									}

									// Negated before sending because each peer stores influence
									// from its own side.
									dano *= -1;
									// Both RPCs hand the turn over. The card index lets the
									// receiver replay the costs and effects on its copy of the
									// pools, and the damage updates its influence.
									GetComponent<NetworkView>().RPC("RecebendoAtaqueDoInimigo", RPCMode.Others, a);
									GetComponent<NetworkView>().RPC("QualDanoTomou", RPCMode.Others, dano);

									this.podeJogar = false;
									// Costs were already paid above, so EfeitoClique only adds the
									// card's self and enemy gains and then clamps.
									EfeitoClique(a);
								} else {
									if (this.somBotaoErrado != null) {
										AudioSource.PlayClipAtPoint(this.somBotaoErrado, Camera.main.transform.position, volumeSonsBotoes);
									}
								}
							}
						}
					}
					
					// Card art and border are drawn for every slot whose card was found, whether
					// or not it is playable now.
					GUI.DrawTexture (posicaoFinal, AllCards.carta[a].image);
					GUI.DrawTexture(posicaoFinal, this.imagemBordas);
					
					//Print na imagem do numero deturnos
					if(this.turnosParaJogarACarta[i] > 0) {
						GUI.DrawTexture(posicaoFinal, this.imagemSombraCarta);
						
						GUI.Label(
							new Rect(posicaoFinal.x + posicaoFinal.width / 2.0f - 10, posicaoFinal.y + posicaoFinal.height / 2.0f - 60, 20, 50), 
							this.turnosParaJogarACarta[i].ToString(), 
							this.estiloTextoNumeroTurnos);
					}
				}
			}
			
			// Advances once per deck slot and wraps after eight columns to the next row, 200 px
			// lower.
			x++;
			if(x >= 8) {
				x = 0;
				y++;
			}
		}
	}

	/// <summary>
	/// Pass button placed just below the board's lower right corner, drawn only during the local
	/// turn.
	/// </summary>
	private void PassandoOTurno() {
		if (GUI.Button(new Rect(this.rectFinal.x + this.rectFinal.width + 30, this.rectFinal.y + rectFinal.height, 130, 60), "Pass", this.estiloBotaoPassarTurnos)) {

			this.mostrarCartaPequenaAliado = true;
			this.mostrarCartaPequenaInimigo = false;

			// -1 empties the small card slot, so a pass shows no card.
			this.qualCartaPequenaMostrar = -1;

			if (this.somBotao != null) {
				AudioSource.PlayClipAtPoint(this.somBotao, Camera.main.transform.position, volumeSonsBotoes);
			}

			// The turn is handed over first, then the same one-point tick runs that the receiver's
			// InimigoPassouTurno applies from its own influence.
			this.podeJogar = false;
			GetComponent<NetworkView>().RPC("InimigoPassouTurno", RPCMode.Others);

			if(this.influenciaAtual < 0) {
				this.pontosTotaisInimigo -= 1;
			}
			
			if(this.influenciaAtual > 0) {
				this.pontosTotaisAliado -= 1;
			}

			// A pass also counts as a turn for cooldowns, so cards that are nearly ready still
			// tick down.
			ResetandoTurnosDasCartas();
		}
	}

	/// <summary>
	/// Receiving side of a pass: it gives the turn to this peer and applies the same one-point tick
	/// that the sender applied, read from this side's influence. Cooldowns are not touched, so they
	/// count only this player's own turns.
	/// </summary>
	[RPC]
	private void InimigoPassouTurno() {
		this.mostrarCartaPequenaAliado = false;
		this.mostrarCartaPequenaInimigo = true;

		this.qualCartaPequenaMostrar = -1;

		this.podeJogar = true;

		if(this.influenciaAtual < 0) {
			this.pontosTotaisInimigo -= 1;
		}
		
		if(this.influenciaAtual > 0) {
			this.pontosTotaisAliado -= 1;
		}
	}

	[RPC]
	private void RecebendoAtaqueDoInimigo(int qualCarta) {
		// The index from the network is checked before any AllCards.carta access; an out-of-range
		// value is dropped without changing the turn or the pools.
		if (qualCarta < 0 || qualCarta >= AllCards.carta.Length) {
			return;
		}

		this.mostrarCartaPequenaAliado = false;
		this.mostrarCartaPequenaInimigo = true;

		this.qualCartaPequenaMostrar = qualCarta;

		this.podeJogar = true;
		
		// Replays the opponent's play on this side's copy: costs come off the enemy pools first,
		// then the gains are added.
		EfeitoCliqueInimigo(qualCarta);
	}

	[RPC]
	private void QualDanoTomou(int dano) {
		this.podeJogar = true;
		
		this.influenciaAtual += dano;
		
		if(this.influenciaAtual >= 10) {
			this.influenciaAtual = 10;
		}
		
		if(this.influenciaAtual <= -10) {
			this.influenciaAtual = -10;
		}
		
		if(this.influenciaAtual < 0) {
			this.pontosTotaisInimigo -= 1;
		}
		
		if(this.influenciaAtual > 0) {
			this.pontosTotaisAliado -= 1;
		}
	}

	/// <summary>
	/// Unlike EfeitoClique, this also subtracts the card's cost, because the sender paid the cost
	/// only on its own copy of the pools. Self gains go to the enemy pools and enemy gains to the
	/// local ones, mirroring the sender.
	/// </summary>
	private void EfeitoCliqueInimigo(int indexCarta) {
		pontosInimigoAmarelo -= AllCards.carta[indexCarta].custaAmarelo;
		pontosInimigoAzul -= AllCards.carta[indexCarta].custaAzul;
		pontosInimigoVerde -= AllCards.carta[indexCarta].custaVerde;
		pontosInimigoVermelho -= AllCards.carta[indexCarta].custaVermelho;

		pontosInimigoAmarelo += AllCards.carta[indexCarta].selfAmarelo;
		pontosInimigoAzul += AllCards.carta[indexCarta].selfAzul;
		pontosInimigoVerde += AllCards.carta[indexCarta].selfVerde;
		pontosInimigoVermelho += AllCards.carta[indexCarta].selfVermelho;
		
		pontosAliadoAmarelo += AllCards.carta[indexCarta].enemyAmarelo;
		pontosAliadoAzul += AllCards.carta[indexCarta].enemyAzul;
		pontosAliadoVerde += AllCards.carta[indexCarta].enemyVerde;
		pontosAliadoVermelho += AllCards.carta[indexCarta].enemyVermelho;

		// The clamp runs only after all twelve adjustments, so intermediate values can leave
		// 0..10; for example, enemy red 2 with cost 3 and self gain 4 ends at 3, not 4.
		ChecagemDeSegurancaDosPontos();
	}

	private void EfeitoClique(int indexCarta) {
		pontosAliadoAmarelo += AllCards.carta[indexCarta].selfAmarelo;
		pontosAliadoAzul += AllCards.carta[indexCarta].selfAzul;
		pontosAliadoVerde += AllCards.carta[indexCarta].selfVerde;
		pontosAliadoVermelho += AllCards.carta[indexCarta].selfVermelho;

		pontosInimigoAmarelo += AllCards.carta[indexCarta].enemyAmarelo;
		pontosInimigoAzul += AllCards.carta[indexCarta].enemyAzul;
		pontosInimigoVerde += AllCards.carta[indexCarta].enemyVerde;
		pontosInimigoVermelho += AllCards.carta[indexCarta].enemyVermelho;

		ChecagemDeSegurancaDosPontos();
	}

	/// <summary>
	/// Lowers every slot by one with a floor of zero; it is called only on the local player's own
	/// play or pass.
	/// </summary>
	private void ResetandoTurnosDasCartas() {
		for(int i = 0; i < this.turnosParaJogarACarta.Length; i++) {
			this.turnosParaJogarACarta[i] -= 1;
			if(this.turnosParaJogarACarta[i] <= 0) {
				this.turnosParaJogarACarta[i] = 0;
			}
		}
	}

	/// <summary>
	/// Clamps all eight pools to 0..10, the index range of the overlay texture arrays.
	/// </summary>
	private void ChecagemDeSegurancaDosPontos() {
		if (this.pontosAliadoVermelho >= 10) {
			this.pontosAliadoVermelho = 10;
		}
		
		if (this.pontosAliadoVermelho <= 0) {
			this.pontosAliadoVermelho = 0;
		}
		
		if (this.pontosAliadoAmarelo >= 10) {
			this.pontosAliadoAmarelo = 10;
		}
		
		if (this.pontosAliadoAmarelo <= 0) {
			this.pontosAliadoAmarelo = 0;
		}
		
		if (this.pontosAliadoVerde >= 10) {
			this.pontosAliadoVerde = 10;
		}
		
		if (this.pontosAliadoVerde <= 0) {
			this.pontosAliadoVerde = 0;
		}
		
		if (this.pontosAliadoAzul >= 10) {
			this.pontosAliadoAzul = 10;
		}
		
		if (this.pontosAliadoAzul <= 0) {
			this.pontosAliadoAzul = 0;
		}

		if (this.pontosInimigoAmarelo >= 10) {
			this.pontosInimigoAmarelo = 10;
		}
		
		if (this.pontosInimigoAmarelo <= 0) {
			this.pontosInimigoAmarelo = 0;
		}
		
		if (this.pontosInimigoAzul >= 10) {
			this.pontosInimigoAzul = 10;
		}
		
		if (this.pontosInimigoAzul <= 0) {
			this.pontosInimigoAzul = 0;
		}
		
		if (this.pontosInimigoVerde >= 10) {
			this.pontosInimigoVerde = 10;
		}
		
		if (this.pontosInimigoVerde <= 0) {
			this.pontosInimigoVerde = 0;
		}
		
		if (this.pontosInimigoVermelho >= 10) {
			this.pontosInimigoVermelho = 10;
		}
		
		if (this.pontosInimigoVermelho <= 0) {
			this.pontosInimigoVermelho = 0;
		}
	}
	
	/// <summary>
	/// Legacy networking calls this on the server when a client leaves.
	/// </summary>
	private void OnPlayerDisconnected(NetworkPlayer player) 
	{
		//Volta pro level de começo
		Application.LoadLevel("Cena Inicial");
	}
	
	/// <summary>
	/// Legacy networking calls this on a client when its connection to the server ends.
	/// </summary>
	private void OnDisconnectedFromServer(NetworkDisconnection info) 
	{
		//Volta pro level de começo
		Application.LoadLevel("Cena Inicial");
	}
}
