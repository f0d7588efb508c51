/*
 * Starts and stops the hue cycling of the four menu buttons together. The buttons begin at
 * different Gamma steps, so they show different colors at the same moment.
 */
using UnityEngine;

public class C_AutoColorButs : MonoBehaviour 
{
	public C_AutoColorBut mh_butPlay;
	public C_AutoColorBut mh_butGamesAll;
	public C_AutoColorBut mh_butGoogle;
	public C_AutoColorBut mh_butSound;

	public void f_Start()
	{
		mh_butPlay.f_Start(Enums.Gamma.r_g1, 1, true);
		mh_butGamesAll.f_Start(Enums.Gamma.r_g1, 2, true);
		mh_butGoogle.f_Start(Enums.Gamma.g_b1, 1, true);
		mh_butSound.f_Start(Enums.Gamma.b_r1, 3, true);
	}

	public void f_Stop()
	{
		mh_butPlay.f_Stop();
		mh_butGamesAll.f_Stop();
		mh_butGoogle.f_Stop();
		mh_butSound.f_Stop();
	}
}
