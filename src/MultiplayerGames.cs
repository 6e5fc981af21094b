/*
 * Runs a multiplayer lobby with immediate-mode GUI and Unity's legacy Network and MasterServer
 * APIs. The player enters a name, picks server or client, then local or online, and the game is
 * started or joined from there. The private menu value selects which screen EscolhaOpcao draws on
 * each OnGUI call, and each screen's button sets the next value. Network callbacks move the state
 * forward from outside the GUI. Once a peer connects, both sides show the loading screen and load
 * cenaAposConexao after one second. Names pass through two RPCs into static fields that outlive
 * this scene.
 */
using UnityEngine;

public class MultiplayerGames : MonoBehaviour
{
    public Texture2D[] imagemFundo = new Texture2D[0];
    private int indexFundoSelecionado;
    public Texture2D logo;
    public AudioClip somBotao;

    /// <summary>
    /// Game type name used both to register hosts and to request the host list, so servers and
    /// clients must share the same value to see each other.
    /// </summary>
    public string nomeDeRegistro = string.Empty;
    public string cenaAposConexao = string.Empty;
    private string nomeJogador = string.Empty;
    /// <summary>
    /// Holds the room name on the online server path, but on the local client path ClienteLocal
    /// stores the typed server IP address here.
    /// </summary>
    private string nomeSalaServidor = string.Empty;

    /// <summary>
    /// Clamped to the range 2..32 in InicializacaoDeVariaveis, so 0 becomes 2 and 40 becomes 32.
    /// </summary>
    public int numeroPlayersNoServer = 0;
    public float volumeSonsBotoes = 0.3f;
    /// <summary>
    /// ServerWaitingCreation adds 100 each time the connection test reports a blocked port, so this
    /// can move away from its start value, for example 25000 to 25100.
    /// </summary>
    public int portaASerUtilizada = 25000;

    public GUISkin skinEspecial;
    /// <summary>
    /// Both names are matched against the styles of skinEspecial; with no match, a plain empty
    /// GUIStyle is used.
    /// </summary>
    public string CustomBotaoStyleName = string.Empty;
    public string CustomLabelStyleName = string.Empty;

    /// <summary>
    /// Screen state from 0 to 12; EscolhaOpcao maps each value to the method that draws it.
    /// </summary>
    private int menu = 0;
    private bool serverLocal = true;
    /// <summary>
    /// Set by the Server or Client button and read by EscolhaLocalOnline to choose between the
    /// server and client screens.
    /// </summary>
    private bool querSerServidor = false;
    private bool tentouSeConectarAoServidor = false;
    /// <summary>
    /// Becomes true only in OnServerInitialized on the online path; until then
    /// ServerWaitingCreation only shows its label.
    /// </summary>
    private bool testandoConexao = false;
    private bool primeiraVezRodandoGUI = true;
    /// <summary>
    /// Cleared after the first room creation so the Return key cannot trigger it again; the Create
    /// button itself is not gated by it.
    /// </summary>
    private bool podeCriar = true;
    /// <summary>
    /// Last status returned by Network.TestConnection, polled again each frame while it is
    /// undetermined.
    /// </summary>
    private ConnectionTesterStatus testeConexao = new ConnectionTesterStatus();
    private GUIStyle estiloFonte;

    private Vector2 scrollSalasEncontradas = Vector2.zero;

    /// <summary>
    /// Filled on every peer by SetandoNomesServerJogador, so the names stay readable after the
    /// scene changes.
    /// </summary>
    public static string serverName = string.Empty;
    public static string playerName = string.Empty;

    private static bool _isServer;
    public static bool isServer
    {
        get { return _isServer; }
    }

    private static string _name;
    public static string name
    {
        get { return _name; }
    }

    private static MultiplayerGames instance;
    public static MultiplayerGames Instance
    {
        get { return instance; }
    }

    private GUIStyle estiloBotaoNovo;
    private GUIStyle estiloTextoNovo;

    void Awake()
    {
        // The int form of Random.Range excludes its upper bound, so the index is valid whenever
        // the array has elements; OnGUI skips drawing when it is empty.
        indexFundoSelecionado = Random.Range(0, imagemFundo.Length);
        instance = this;

        // Keeps the game updating, and so the networking, while the window has no focus.
        Application.runInBackground = true;

        InicializacaoDeVariaveis();
    }

    /// <summary>
    /// Ends any earlier connection, resolves the custom styles and resets the menu state. Restart
    /// reloads the scene, which runs this again.
    /// </summary>
    void InicializacaoDeVariaveis()
    {
        Network.Disconnect();

        estiloBotaoNovo = new GUIStyle();
        estiloTextoNovo = new GUIStyle();

        if (skinEspecial != null)
        {
            // Enumerating a GUISkin yields its styles; a later match overwrites an earlier one.
            foreach (GUIStyle estilo in skinEspecial)
            {
                if (estilo.name == CustomBotaoStyleName)
                {
                    estiloBotaoNovo = estilo;
                }

                if (estilo.name == CustomLabelStyleName)
                {
                    estiloTextoNovo = estilo;
                }
            }
        }

        menu = 0;
        primeiraVezRodandoGUI = true;
        serverLocal = true;
        podeCriar = true;

        querSerServidor = false;
        tentouSeConectarAoServidor = false;
        testandoConexao = false;

        if (numeroPlayersNoServer <= 1)
        {
            numeroPlayersNoServer = 2;
        }

        if (numeroPlayersNoServer >= 32)
        {
            numeroPlayersNoServer = 32;
        }
    }

    /// <summary>
    /// OnGUI runs once per GUI event, so each screen draws itself and reacts to input on every
    /// call. The background and logo come first, and the buttons drawn after the current screen sit
    /// on top of it.
    /// </summary>
    void OnGUI()
    {
        if (imagemFundo != null && imagemFundo.Length > 0)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), imagemFundo[indexFundoSelecionado]);
        }
        if (logo != null)
        {
            // Drawn at two thirds of its size, so a 300x150 logo takes 200x100.
            GUI.DrawTexture(new Rect(20, 20, logo.width / 1.5f, logo.height / 1.5f), logo);
        }

        EscolhaOpcao();
        Restart();

        // Shown on every screen; it disconnects before leaving for the start scene.
        if (GUI.Button(new Rect(Screen.width / 2 - 150, 20, 300, 60), "Back to Start Screen", estiloBotaoNovo))
        {
            Network.Disconnect();
            Application.LoadLevel("Cena Inicial");
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }

        }
    }

    void EscolhaOpcao()
    {
        // Values 3, 5, 8 and 11 (local server and local client) follow the Local choice in
        // EscolhaLocalOnline.
        switch (menu)
        {
            case 0: CapturaNome(); break;
            case 1: EscolhaServidorCliente(); break;
            case 2: EscolhaLocalOnline(); break;
            case 3: CriandoServidorLocal(); break;
            case 4: CriandoServidorOnline(); break;
            case 5: ClienteLocal(); break;
            case 6: ClienteOnline(); break;
            case 7: ClienteConectandoAoServidorOnline(); break;
            case 8: ClienteConectandoAoServidorLocal(); break;
            case 9: ServerWaitingCreation(); break;
            case 10: ServerOnlineOn(); break;
            case 11: ServerLocalWaitingPlayers(); break;
            case 12: LoadingScene(); break;
        }
    }

    void Restart()
    {
        // Shown from menu 2 onward. The reload re-runs Awake, and the audio is forced on,
        // replacing any mute set by SomOnOff.
        if (menu > 1)
        {
            if (GUI.Button(new Rect(Screen.width / 2 - 80, Screen.height - 60, 150, 52), "Restart", estiloBotaoNovo))
            {
                Network.Disconnect();
                AudioListener.pause = false;
                AudioListener.volume = 1f;

                if (somBotao != null)
                {
                    AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
                }

                Application.LoadLevel(Application.loadedLevel);
            }
        }
    }

    void CapturaNome()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 120, 400, 80), "Enter your Name:", estiloTextoNovo);

        GUI.SetNextControlName("PegandoNome");
        nomeJogador = GUI.TextField(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 15, 150, 30), nomeJogador);
        // Focus is forced on every call so typing goes into the field without a click. Done or
        // Return accepts the name even when it is empty.
        GUI.FocusControl("PegandoNome");

        if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 35, 140, 50), "Done!", estiloBotaoNovo) || (Input.GetKeyDown(KeyCode.Return)))
        {
            _name = nomeJogador;
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }
            menu = 1;
        }
    }

    void EscolhaServidorCliente()
    {
        if (GUI.Button(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 30, 150, 52), "Server", estiloBotaoNovo))
        {
            querSerServidor = true;
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }
            // The static flag is set together with querSerServidor so later scenes can read the
            // choice through isServer.
            _isServer = true;
            menu = 2;
        }

        if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 - 30, 150, 52), "Client", estiloBotaoNovo))
        {
            querSerServidor = false;
            _isServer = false;
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }
            menu = 2;
        }
    }

    void EscolhaLocalOnline()
    {
        if (GUI.Button(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 30, 150, 52), "Local", estiloBotaoNovo))
        {
            serverLocal = true;
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }

            if (querSerServidor)
            {
                menu = 3;
            }
            else
            {
                menu = 5;
            }
        }

        // Only the online path makes the later OnServerInitialized register with the master
        // server.
        if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 - 30, 150, 52), "Online", estiloBotaoNovo))
        {
            serverLocal = false;
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }

            if (querSerServidor)
            {
                menu = 4;
            }
            else
            {
                menu = 6;
            }
        }
    }

    void CriandoServidorLocal()
    {
        // Runs on a single call, since the menu moves on right away. OnServerInitialized then sees
        // serverLocal set and skips master server registration.
        Network.InitializeServer(numeroPlayersNoServer, portaASerUtilizada);
        menu = 11;
    }

    void ServerLocalWaitingPlayers()
    {
        GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 80, 300, 50), "Waiting players...", estiloTextoNovo);
        // Clients on the local path type this address into ClienteLocal.
        GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 10, 500, 50), "Server IP: " + Network.player.ipAddress, estiloTextoNovo);
    }

    void CriandoServidorOnline()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Room Name:", estiloTextoNovo);

        GUI.SetNextControlName("PegandoNomeSala");
        nomeSalaServidor = GUI.TextField(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 15, 150, 30), nomeSalaServidor);
        GUI.FocusControl("PegandoNomeSala");

        if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 35, 100, 50), "Create!", estiloBotaoNovo) || (Input.GetKeyDown(KeyCode.Return) && podeCriar))
        {
            podeCriar = false;
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }

            // An empty room name is registered as "Default".
            if (nomeSalaServidor == string.Empty)
            {
                nomeSalaServidor = "Default";
            }

            // NAT punchthrough is requested when the machine has no public address.
            Network.InitializeServer(numeroPlayersNoServer, portaASerUtilizada, !Network.HavePublicAddress());

            // Screen 9 waits until OnServerInitialized registers the host and starts the
            // connection test.
            menu = 9;
        }
    }

    void ServerWaitingCreation()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Creating Server...", estiloTextoNovo);

        if (testandoConexao)
        {
            switch (testeConexao)
            {
                // When the test reports a blocked port, the server restarts on the port plus 100,
                // registers again and retests. For example, 25000 becomes 25100.
                case ConnectionTesterStatus.PublicIPPortBlocked: portaASerUtilizada += 100;
                    Network.Disconnect();
                    Network.InitializeServer(numeroPlayersNoServer, portaASerUtilizada, !Network.HavePublicAddress());
                    MasterServer.RegisterHost(nomeDeRegistro, nomeSalaServidor, string.Empty);
                    testeConexao = Network.TestConnection();
                    break;

                // The test takes several frames, so an undetermined result is polled again on the
                // next one.
                case ConnectionTesterStatus.Undetermined: testeConexao = Network.TestConnection();
                    break;

                // Any other status counts as ready.
                default:
                    menu = 10;
                    break;
            }
        }

    }

    void ServerOnlineOn()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Waiting players...", estiloTextoNovo);
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 10, 400, 50), "Server Name: " + nomeSalaServidor, estiloTextoNovo);
    }

    void ClienteLocal()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Enter the Server IP:", estiloTextoNovo);
        nomeSalaServidor = GUI.TextField(new Rect(Screen.width / 2 - 75, Screen.height / 2 - 15, 150, 30), nomeSalaServidor);

        if (GUI.Button(new Rect(Screen.width / 2 - 70, Screen.height / 2 + 35, 140, 50), "Connect!", estiloBotaoNovo))
        {
            if (somBotao != null)
            {
                AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
            }
            // Uses this instance's own port value, which has to match the port the server listens
            // on.
            Network.Connect(nomeSalaServidor, portaASerUtilizada);
            menu = 8;
        }
    }

    void ClienteConectandoAoServidorLocal()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Connecting...", estiloTextoNovo);
    }

    /// <summary>
    /// Runs on a single call: it clears the cached list, asks for fresh hosts and moves to screen
    /// 7, which polls the reply.
    /// </summary>
    void ClienteOnline()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Searching Online Games...", estiloTextoNovo);
        MasterServer.ClearHostList();
        MasterServer.RequestHostList(nomeDeRegistro);
        menu = 7;
    }

    void ClienteConectandoAoServidorOnline()
    {
        // PollHostList returns the cached results, so rooms appear as the master server reply
        // arrives over later frames.
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 400, 50), "Rooms Found: " + MasterServer.PollHostList().Length, estiloTextoNovo);

        int tamanho = MasterServer.PollHostList().Length;
        // Content height allows 90 px per room, more than the 50 px rows use, leaving room to
        // scroll.
        float tamanhoScroll = tamanho * 90;

        scrollSalasEncontradas = GUI.BeginScrollView(new Rect(Screen.width / 2 - 100 - 20, Screen.height / 2 - 50 - 50, 200 + 30, 250), scrollSalasEncontradas, new Rect(0, 10, 120, tamanhoScroll));


        if (MasterServer.PollHostList().Length != 0)
        {
            HostData[] data = MasterServer.PollHostList();

            for (int i = 0; i < tamanho; i++)
            {
                GUI.Label(new Rect(8, 10 + i * 50, 120, 50), data[i].gameName, estiloTextoNovo);

                // A room counts as full when exactly 2 players are connected, whatever
                // numeroPlayersNoServer holds.
                if (data[i].connectedPlayers == 2)
                {
                    // estiloTextoNovo is shared with every other label, so its color is changed
                    // only for this label and restored at once.
                    Color cor = estiloTextoNovo.normal.textColor;
                    estiloTextoNovo.normal.textColor = Color.red;
                    GUI.Label(new Rect(160, 8 + i * 50, 75, 50), "Full", estiloTextoNovo);
                    estiloTextoNovo.normal.textColor = cor;
                }
                else
                {
                    if (GUI.Button(new Rect(130, 10 + i * 50, 75, 50), "Join!", estiloBotaoNovo))
                    {
                        if (somBotao != null)
                        {
                            AudioSource.PlayClipAtPoint(somBotao, Camera.main.transform.position, volumeSonsBotoes);
                        }
                        // After the list is cleared, the loop stops because data no longer matches
                        // it. The menu stays at 7 until OnConnectedToServer sets 12.
                        Network.Connect(data[i]);
                        MasterServer.ClearHostList();
                        break;
                    }
                }
            }
        }

        GUI.EndScrollView();

    }

    void LoadingScene()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 80, 400, 50), "Loading...", estiloTextoNovo);
    }

    /// <summary>
    /// Runs on the server, called by the client with RPCMode.Server. An empty client name becomes
    /// "Player 2" and an empty server name "Player 1". Both names then go to every peer, the server
    /// included, through RPCMode.All.
    /// </summary>
    [RPC]
    void RecebendoNomeJogador(string quem)
    {
        if (quem == string.Empty)
        {
            quem = "Player 2";
        }

        if (nomeJogador == string.Empty)
        {
            nomeJogador = "Player 1";
        }
        GetComponent<NetworkView>().RPC("SetandoNomesServerJogador", RPCMode.All, nomeJogador, quem);
    }

    [RPC]
    void SetandoNomesServerJogador(string server, string jogador)
    {
        playerName = jogador;
        serverName = server;
    }

    /// <summary>
    /// Unity calls this after InitializeServer succeeds. Registration and the connection test
    /// happen only on the online path.
    /// </summary>
    void OnServerInitialized()
    {
        if (serverLocal == false)
        {
            MasterServer.RegisterHost(nomeDeRegistro, nomeSalaServidor, string.Empty);

            testeConexao = Network.TestConnection();
            testandoConexao = true;
        }
    }

    void OnPlayerConnected(NetworkPlayer player)
    {
        // Invoke looks the method up by name, so the string must match CarregandoCenaAposConexao
        // exactly.
        Invoke("CarregandoCenaAposConexao", 1);
        menu = 12;
    }

    void OnConnectedToServer()
    {
        // The client sends its name to the server, which answers with both names to everyone
        // before the scene loads one second later.
        GetComponent<NetworkView>().RPC("RecebendoNomeJogador", RPCMode.Server, nomeJogador);
        Invoke("CarregandoCenaAposConexao", 1);
        menu = 12;
    }

    void CarregandoCenaAposConexao()
    {
        Application.LoadLevel(cenaAposConexao);
    }
}
