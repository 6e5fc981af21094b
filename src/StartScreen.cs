/*
 * Runs a start menu drawn with Unity's immediate-mode GUI. Each OnGUI call paints a random
 * background and the logo, then uses posicaoMaquina to pick the options menu, the deck builder or
 * the credits page. The deck is an int array of indexes into AllCards.carta, where -1 marks an
 * empty slot. CarregandoDeck fills it from the PlayerPrefs key "deck4" at Start, the builder edits
 * it in place, and SalvandoDeck writes it back as comma-separated text. Once 16 or more slots are
 * filled, the array is copied into AllCards.currentDeck and Start Game may load cenaACarregar.
 */
using System;
using System.Text;
using UnityEngine;

public class StartScreen : MonoBehaviour {

	public AudioClip somBotao;
	public AudioClip somBotaoErrado;

	//os skins
	public GUISkin skinEspecial;
	/// <summary>
	/// Both styles are looked up by name in skinEspecial during Start and stay as plain default
	/// styles when no name matches.
	/// </summary>
	GUIStyle estiloBotao;
	GUIStyle estiloTexto;

	public string cenaACarregar = string.Empty;

	/// <summary>
	/// Screen state: 0 is the options menu, 1 the deck builder, 2 the credits; 3 draws only the
	/// background and logo.
	/// </summary>
	int posicaoMaquina;

	public Texture2D[] imagemFundo = new Texture2D[0];
	int indexFundoSelecionado;

	/// <summary>
	/// Signature cards in deckAtual; it rises on each add and falls on each removal, and it gates
	/// further signature additions.
	/// </summary>
	int numeroDeCartasSignatureQuePossui;
	
	public string nomeBotao = string.Empty;
	public string nomeLabel = string.Empty;

	/// <summary>
	/// Index of the first card on the current page of ten available cards.
	/// </summary>
	int posicaoCartasPossiveisDezena;
	/// <summary>
	/// Card indexes into AllCards.carta; -1 is an empty slot.
	/// </summary>
	int[] deckAtual;

	public Texture2D remedio, remedioKi;

	public Texture2D logo;
	public Texture2D molduraCartas, molduraCartasBloqueadas;

	bool deckProntoPraJogar;

	void Awake(){
		// Keeps the player updating while the window is out of focus.
		Application.runInBackground = true;
	}

	void Start () {
		estiloBotao = new GUIStyle();
		estiloTexto = new GUIStyle();
		// Iterating a GUISkin yields its styles; if several share a name, the last match wins.
		foreach (GUIStyle estilo in skinEspecial){
			if (estilo.name == nomeBotao){
				estiloBotao = estilo;
			}
			if (estilo.name == nomeLabel){
				estiloTexto = estilo;
			}
		}

		// The upper bound is exclusive, so with an empty array this yields 0 and OnGUI's length
		// check skips the draw.
		indexFundoSelecionado = UnityEngine.Random.Range(0, imagemFundo.Length);
		CarregandoDeck();
	}
	
	void OnGUI(){
		if (imagemFundo != null && imagemFundo.Length > 0){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), imagemFundo[indexFundoSelecionado]);
		}
		if (logo != null){
			GUI.DrawTexture(new Rect(20, 20, logo.width / 1.5f, logo.height / 1.5f), logo);
		}

		switch (posicaoMaquina){
			case 0:
				EscolhaDasOpcoes ();
			break;
			case 1:
				MontandoDeck ();
			break;
			case 2:
				TelaDeCreditos();
			break;
			case 3:

			break;
		}


	}

	void CarregandoDeck(){

		deckProntoPraJogar = false;
		// Sixteen empty slots are the default when nothing has been saved yet.
		deckAtual = new int[16];
		for (int i = 0; i < deckAtual.Length; i++){
			deckAtual[i] = -1;
		}

		string temp = PlayerPrefs.GetString("deck4");
		if (temp != null && temp != string.Empty){
			string[] parteHash = temp.Split (',');
			// The saved length replaces the default 16; for example "3,-1,7" gives three slots
			// holding 3, -1 and 7.
			deckAtual = new int[parteHash.Length];
			for (int i = 0; i < parteHash.Length; i++){
				deckAtual[i] = Convert.ToInt32 (parteHash[i]);
			}
		}

		//Conta quantas cartas de signature o deck atual possui
		for (int i = 0; i < deckAtual.Length; i++){
			// A slot counts only when its value is a valid index into carta and that card is a
			// signature card; -1 never matches.
			for (int j = 0; j < AllCards.carta.Length; j++){
				if(deckAtual[i] == j && AllCards.carta[j].signature){
					numeroDeCartasSignatureQuePossui++;
				}
			}
		}
		
		//Verifica se o deck está pronto para jogar
		int temp2 = 0;
		for (int i = 0; i < deckAtual.Length; i++){
			if (deckAtual[i] != -1){
				temp2++;
			}
		}

		// Filled slots are counted, not the array length, so 16 slots holding some -1 values do
		// not make the deck ready.
		if (temp2 >= 16){
			deckProntoPraJogar = true;
			AllCards.currentDeck = new int[deckAtual.Length];
			for (int i = 0; i < deckAtual.Length; i++){
				AllCards.currentDeck[i] = deckAtual[i];
			}
		}
	}

	void EscolhaDasOpcoes(){

		if (deckProntoPraJogar){
			GUI.Label(new Rect(Screen.width / 2 + 120, Screen.height / 2 - 30, 200, 60), "Deck OK!", estiloTexto);
		} else {
			GUI.Label(new Rect(Screen.width / 2 + 120, Screen.height / 2 - 30, 400, 60), "Please Set Up a Deck!", estiloTexto);
		}
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 110, 200, 60), "Start Game", estiloBotao)){
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}
		
			// The click sound plays either way, but the scene loads only when the deck is ready.
			if (deckProntoPraJogar){
				Application.LoadLevel(cenaACarregar);
			}
			
		}
		
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 30, 200, 60), "Set Up Your Deck", estiloBotao)){
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}

			posicaoMaquina = 1;
		}
		
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 50, 200, 60), "Credits", estiloBotao)){
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}
			posicaoMaquina = 2;
		}
	}

	void MontandoDeck(){
		MostrandoSignatureERaca ();
		
		GUI.Label(new Rect(Screen.width / 2 - 100, 10, 200, 50), "Avaiable Cards:", estiloTexto);
		MostrandoCartasPossiveis ();
		
		//Escolher as 16 cartas para o deck
		GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 20, 200, 50), "Your Deck:", estiloTexto);
		MostrandoAtualDeck ();
		SalvandoDeck ();
	}

	void MostrandoSignatureERaca (){
	}


	void MostrandoCartasPossiveis (){
		if (GUI.Button (new Rect (Screen.width / 2 - 297.5f + 575, Screen.height / 2 - 320, 100, 50), "Previous", estiloBotao)) {
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}
			// Steps back one page and stops at zero: from 15 it goes to 5, and from 5 it goes to
			// 0.
			if (posicaoCartasPossiveisDezena - 10 >= 0) {
				posicaoCartasPossiveisDezena = posicaoCartasPossiveisDezena - 10;
			} else {
				posicaoCartasPossiveisDezena = 0;
			}
		}
		
		
		if (GUI.Button (new Rect (Screen.width / 2 - 297.5f + 575, Screen.height / 2 - 320 + 180, 100, 50), "Next", estiloBotao)) {
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}
			// Page starts are clamped to at most carta.Length - 10, so the ten cards drawn (start
			// to start + 9) stay inside the array. For example, with 41 cards the start stops at
			// 31 and shows cards 31 to 40.
			if (posicaoCartasPossiveisDezena + 10 <= AllCards.carta.Length - 10) {
				posicaoCartasPossiveisDezena = posicaoCartasPossiveisDezena + 10;
			} else {
				posicaoCartasPossiveisDezena = AllCards.carta.Length - 10;
			}
		}
		
		int i = 0;
		int j = 0;
		// Draws ten cards as a grid of five columns and two rows; for example k = page start + 7
		// lands at column 2, row 1.
		for (int k = posicaoCartasPossiveisDezena; k < (posicaoCartasPossiveisDezena + 10); k++) {
					Rect temp = new Rect(Screen.width / 2 - 297.5f + (i * 115), Screen.height / 2 - 380 + (j * 180), 105, 170);
					// A click first rejects a card already in the deck, then places it in the
					// first empty slot.
					if (GUI.Button (temp, string.Empty)) {
						//Tentando adicionar uma carta ao deck
						for (int n = 0; n < deckAtual.Length; n++) {
							//Caso a carta já esteja no deck, não adiciona
							if (deckAtual [n] == k) {
								if (somBotaoErrado != null){
									AudioSource.PlayClipAtPoint(somBotaoErrado, Camera.main.transform.position, 0.6f);
								}
								return;
								
							}
						}
						
						// A signature card is accepted only while the count is 2 or less, so a
						// deck holds at most three of them.
						for (int n = 0; n < deckAtual.Length; n++) {
							
							if (deckAtual [n] == -1) {
								if (AllCards.carta[k].signature){
									if (numeroDeCartasSignatureQuePossui <= 2){
										if (somBotao != null){
											AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
										}
										deckAtual [n] = k;
										numeroDeCartasSignatureQuePossui++;
										return;

									} else {
										if (somBotaoErrado != null){
											AudioSource.PlayClipAtPoint(somBotaoErrado, Camera.main.transform.position, 0.6f);
										}
										return;
									}
									
								} else {
									if (somBotao != null){
										AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
									}
									deckAtual [n] = k;
									return;
								}
							}
						}

						// Reached only when no slot is -1, meaning the deck is full.
						if (somBotaoErrado != null){
							AudioSource.PlayClipAtPoint(somBotaoErrado, Camera.main.transform.position, 0.6f);
						}
					}
				
					if(AllCards.carta[k].image != null){
						GUI.DrawTexture (temp, AllCards.carta[k].image);
					}
					
					//Cartas bloqueadas
					bool cartabloqueada = false;
					// With three signature cards in the deck, every other signature card gets the
					// locked frame.
					if (numeroDeCartasSignatureQuePossui >= 3 && AllCards.carta[k].signature){
						if (molduraCartasBloqueadas != null){
							GUI.DrawTexture (temp, molduraCartasBloqueadas);
							cartabloqueada = true;
						}
					}
					for (int n = 0; n < deckAtual.Length; n++) {
						// Cards already in the deck get the same frame, unless the signature check
						// above has already drawn it.
						if (deckAtual [n] == k && !cartabloqueada) {
							if (molduraCartasBloqueadas != null){
								GUI.DrawTexture (temp, molduraCartasBloqueadas);
							}
						}
					}

					// The normal frame is drawn last, over the card image and any locked overlay.
					if (molduraCartas != null){
						GUI.DrawTexture (temp, molduraCartas);
					}
					
					i = i + 1;
					if (i >= 5) {
						j = j + 1;
						i = 0;
					}
		}
	}

	void MostrandoAtualDeck(){
		int i = 0;
		int j = 0;
		for (int k = 0; k < deckAtual.Length; k++) {

			// Eight slots per row, so the default 16 slots fill two rows of 90 by 150.
			Rect temp = new Rect(Screen.width / 2 - 400 + (i * 100), Screen.height / 2 + 30 + (j * 160), 90, 150);
			if (deckAtual[k] != -1){

				// The inner loop finds the matching card; a value outside carta's range draws
				// neither a button nor a box.
				for (int l = 0; l < AllCards.carta.Length; l++) {
					if (deckAtual[k] == l) {
					
						if (GUI.Button (temp, string.Empty)){
							if (somBotao != null){
								AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
							}
							// Clicking a deck card frees its slot and, for a signature card,
							// lowers the counter so another can be added.
							deckAtual[k] = -1;
							if (AllCards.carta[l].signature){
								numeroDeCartasSignatureQuePossui--;
							}
						}
						if (AllCards.carta[l].image != null){
							GUI.DrawTexture (temp,  AllCards.carta[l].image);
						}

						if (molduraCartas != null){
							GUI.DrawTexture (temp, molduraCartas);
						}
					}
				}

			}  else {
				GUI.Box (temp, string.Empty);
			}
			
			i = i + 1;
			if (i >= 8) {
				i = 0;
				j = j + 1;
			}
		}
	}

	void SalvandoDeck(){
		if (GUI.Button (new Rect (Screen.width / 2 - 400 + 800, Screen.height / 2 + 160, 200, 50), "Save Deck", estiloBotao)) {
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}
			
			string temp = string.Empty;
			// Joins the slots with commas and no trailing comma, for example {3, -1, 7} becomes
			// "3,-1,7", the format CarregandoDeck splits.
			for (int i = 0; i < deckAtual.Length; i++) {
				if (i == (deckAtual.Length - 1)) {
					temp = temp + deckAtual [i];
				} else {
					temp = temp + deckAtual [i] + ",";
				}
			}
			PlayerPrefs.SetString("deck4", temp);
			
			
			int temp2 = 0;
			for (int i = 0; i < deckAtual.Length; i++) {	
				if (deckAtual[i] != -1) {
					temp2++;
				}
			}
			
			// The deck is always saved, but only a deck with 16 or more filled slots becomes
			// current and sends the screen back to the menu.
			if (temp2 >= 16) {
				deckProntoPraJogar = true;
				AllCards.currentDeck = new int[deckAtual.Length];
				for (int i = 0; i < deckAtual.Length; i++){
					AllCards.currentDeck[i] = deckAtual[i];
				}
				
				posicaoMaquina = 0;

			}
		}
	}

	void TelaDeCreditos(){
		// Two images are centred vertically against the left and right edges, each 30 pixels in.
		GUI.DrawTexture(new Rect(30, Screen.height / 2 - remedio.height / 2, remedio.width, remedio.height), remedio);
		GUI.DrawTexture(new Rect(Screen.width - 30 - remedioKi.width, Screen.height / 2 - remedioKi.height / 2, remedioKi.width, remedioKi.height), remedioKi);

		GUI.Label (new Rect(Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 600), "Game made by  Tovan Brisk\n\n\nSpecial thanks to Mellor Quay\n\n\nThank you the Creator and the Collaborators of  VGTact\n\n\nAnd thank you Sigil and SoE for keeping Vanguard online  :)", estiloTexto);

		//Botao para voltar
		if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - 100, 200, 60), "Back", estiloBotao)){
			if (somBotao != null){
				AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, 0.6f);
			}
			
			posicaoMaquina = 0;

		}
	}
}
