/*
 * Draws a sound icon and, when it is clicked, mutes or unmutes all audio through AudioListener
 * volume and pause. The static on flag hides the icon and, in MusicaDeFundo, stops the playlist
 * from advancing.
 */
using UnityEngine;

public class SomOnOff : MonoBehaviour 
{
	[HideInInspector()]
	public static bool on = true;

	public PosicaoTela qualPosicao = PosicaoTela.inferiorEsquerdo;
	
	public Texture2D somOn;
	public Texture2D somOff;
	
	public Rect position;
	public bool posicaoRelativa;
	
	private Texture2D somAtivo;
	
	private bool podeAlternar = true;

    void Awake()
    {
        somAtivo = somOn;
        // The starting icon follows the current audio state, with volume at or below 0.1 treated
        // as muted, the same test Clique uses.
        if (AudioListener.volume <= 0.1f || AudioListener.pause == true)
        {
            somAtivo = somOff;
        }
        else
        {
            somAtivo = somOn;
        }
    }

	void OnGUI()
	{
		if(on)
		{
			GUI.depth = -10;
			
			Clique();
		}
	}
	
	void Clique()
	{
		// With posicaoRelativa set, position is recomputed on every call as an 80x80 square 10 px
		// from the chosen corner; otherwise the inspector Rect is used.
		if(posicaoRelativa)
		{
			if(qualPosicao == PosicaoTela.inferiorDireito)
			{
				position = new Rect(Screen.width - 90, Screen.height - 90, 80, 80);
			}
			
			if(qualPosicao == PosicaoTela.inferiorEsquerdo)
			{
				position = new Rect(10, Screen.height - 90, 80, 80);
			}
			
			if(qualPosicao == PosicaoTela.superiorDireito)
			{
				position = new Rect(Screen.width - 90, 10, 80, 80);
			}
			
			if(qualPosicao == PosicaoTela.superiorEsquerdo)
			{
				position = new Rect(10, 10, 80, 80);
			}
		}
		
		if(somAtivo != null)
		{
			GUI.DrawTexture(position, somAtivo);
		}
		
		
		if(Input.GetButtonDown("Fire1") && podeAlternar)
		{
			// podeAlternar allows one toggle per press and is set again only when the button is
			// released.
			podeAlternar = false;

            Vector2 mousePosition = Input.mousePosition;

            // Input.mousePosition starts at the bottom left and GUI rects at the top left, so y is
            // flipped with Screen.height before the hit test.
            if (mousePosition.x > position.x && mousePosition.x < position.x + position.width && Screen.height - mousePosition.y > position.y && Screen.height - mousePosition.y < position.y + position.height)
            {
                if (AudioListener.volume <= 0.1f || AudioListener.pause == true)
                {
                    somAtivo = somOn;
                    AudioListener.volume = 1;
                    AudioListener.pause = false;
                }
                else
                {
                    somAtivo = somOff;
                    AudioListener.volume = 0;
                    AudioListener.pause = true;
                }
            }
		}
		
		if(Input.GetButtonUp("Fire1"))
		{
			podeAlternar = true;
		}
	}
}
