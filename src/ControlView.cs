/*
 * Switches between the menu and game pages and routes taps. Start calls GAB and ManagerGoogle
 * setup, sets the "admob" flag to 1 when it is absent, and begins button color cycling. Update
 * raycasts each tap against colliders tagged "but". Their ButtonType animates and then calls
 * ClickButtons back. Escape fades to the menu from the game page, or from the menu ends tracking
 * and passes the admob flag to f_InterQuit. Page switches go through C_Fader, which invokes
 * FADE_GoGame or FADE_GoMenu by name once the screen is covered.
 */
using UnityEngine;

public class ControlView : MonoBehaviour 
{
	public C_Audio mc_audio;
	public MovingUP mc_movingUP;
	public C_Fader mc_fader;

	public C_AutoColorButs mc_AutoColorButs;
	
	public  SpriteRenderer Img_sound;
	public  Sprite img_music_on;
	public  Sprite img_music_off; 
	
	public GameObject m_objMenu;
	public GameObject m_objGame;
	
	private Enums.SelPage me_selPage;

	private Ray m_ray;
	private RaycastHit m_hit;


	// Use this for initialization
	void Start () 
	{
		GAB.f_Track_Session(true);

		if(!PlayerPrefs.HasKey("admob"))
		{
			PlayerPrefs.SetInt("admob", 1);
		}

		ManagerGoogle.f_BannerInit();
		ManagerGoogle.f_InterInit();

		me_selPage = Enums.SelPage.menu;

		mc_AutoColorButs.f_Start();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			m_ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			// The ray reaches only 20 world units, so colliders farther than that ignore taps.
			if (Physics.Raycast(m_ray, out m_hit, 20)) 
			{
				if (m_hit.collider.CompareTag("but")) 
				{
					// The callback is a string for SendMessage, so renaming ClickButtons silently
					// stops every button.
					m_hit.collider.GetComponent<ButtonType>().f_Click(this.gameObject, "ClickButtons");
				}
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(me_selPage == Enums.SelPage.game)
			{
				// While the fader runs, me_selPage is still game, so repeated Escape presses
				// restart the fade.
				mc_fader.f_Start(this.gameObject, "FADE_GoMenu");
			}else
			{
				GAB.f_Track_Session(false);
				ManagerGoogle.f_InterQuit( PlayerPrefs.GetInt("admob") );
			}
		}
	}

	void ClickButtons(Enums.ButType _butType)
	{
		if(_butType == Enums.ButType.play)
		{
			mc_audio.f_Play_Play();
			mc_fader.f_Start(this.gameObject, "FADE_GoGame");
		}else if(_butType == Enums.ButType.music)
		{
			mc_audio.f_Play_But();
			// SwitchSound returns the new state, and that state picks the on or off icon.
			f_SetStatusImageMusic( mc_audio.SwitchSound() );
		}else if(_butType == Enums.ButType.rateGoogle)
		{
			mc_audio.f_Play_But();
			ManagerGoogle.f_AssessGoogle();
		}else if(_butType == Enums.ButType.rateTalvoNor)
		{
			mc_audio.f_Play_But();
			ManagerGoogle.f_AssessMyGames();
		}
		else if(_butType == Enums.ButType.admob)
		{
			mc_audio.f_Play_But();
		}
	}

	public void f_Buy_Admob()
	{
		ManagerGoogle.f_BannerHide();
		// Setting the flag to 0 changes the value that Escape later passes to f_InterQuit.
		PlayerPrefs.SetInt("admob", 0);
	}

	public void f_SetStatusImageMusic(bool _flag)
	{
		if(_flag) Img_sound.sprite = img_music_on;
		else Img_sound.sprite = img_music_off;
	}
	
	public void FADE_GoGame()
	{
		GAB.f_Track_ScreenMain();

		m_objMenu.SetActive(false);
		m_objGame.SetActive(true);
		// Ball spawning starts only after the pages are swapped, while the fader still covers the
		// screen.
		mc_movingUP.f_StartBallUP(true);
		me_selPage = Enums.SelPage.game;

		mc_AutoColorButs.f_Stop();
		ManagerGoogle.f_InterLoad();
	}
	
	public void FADE_GoMenu()
	{
		GAB.f_Track_ScreenMain();

		// Stopping spawning leaves existing balloons and fragments under the deactivated game
		// page.
		mc_movingUP.f_StartBallUP(false);
		me_selPage = Enums.SelPage.menu;
		m_objMenu.SetActive(true);
		m_objGame.SetActive(false);

		mc_AutoColorButs.f_Start();
		ManagerGoogle.f_InterLoadAndShow();
	}
}
