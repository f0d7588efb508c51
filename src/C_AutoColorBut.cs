/*
 * Cycles a sprite's tint through hues by ramping one RGB channel at a time. The coroutine raises
 * or lowers the channel named by the current Gamma step at 0.89 per second. When that channel
 * reaches its bound, f_GetNextColorGamma moves to the next step and the ramp restarts from 0.
 * f_Start chooses the first step and the direction. f_Stop halts the coroutine by name and leaves
 * the last color showing.
 */
using UnityEngine;
using System.Collections;

public class C_AutoColorBut : MonoBehaviour 
{
	public SpriteRenderer mh_spRen;

	Color m_color;
	bool m_forward;
	Enums.Gamma me_gamma;

	public void f_Start(Enums.Gamma _gamma, int _colorGamma, bool _forward)
	{
		me_gamma = _gamma;
		m_forward = _forward;
		StartCoroutine("StartColor");
	}
	public void f_Stop()
	{
		StopCoroutine("StartColor");
	}

	IEnumerator  StartColor()
	{
		float _gamma = 0;
		while(true)
		{
			_gamma += Time.deltaTime * 0.89f;
			if(me_gamma == Enums.Gamma.r_g1)
			{
				// The ramp sets the channel outright and does not build on its current value. The
				// three-argument Color also forces alpha to 1. Green reaches 1 after about 1.12 s
				// (1 / 0.89), and then the step advances.
				mh_spRen.color = new Color(mh_spRen.color.r, _gamma, mh_spRen.color.b);
				if(mh_spRen.color.g >= 1.0f)
				{
					_gamma = f_GetNextColorGamma();
				}
			}else if(me_gamma == Enums.Gamma.g_r0)
			{
				mh_spRen.color = new Color(1.0f - _gamma, mh_spRen.color.g, mh_spRen.color.b);
				if(mh_spRen.color.r <= 0.0f)
				{
					_gamma = f_GetNextColorGamma();
				}
			}else if(me_gamma == Enums.Gamma.g_b1)
			{
				mh_spRen.color = new Color(mh_spRen.color.r, mh_spRen.color.g,  _gamma);
				if(mh_spRen.color.b >= 1.0f)
				{
					_gamma = f_GetNextColorGamma();
				}
			}else if(me_gamma == Enums.Gamma.b_g0)
			{
				mh_spRen.color = new Color(mh_spRen.color.r, 1.0f -_gamma,  mh_spRen.color.b);
				if(mh_spRen.color.g <= 0.0f)
				{
					_gamma = f_GetNextColorGamma();
				}
			}else if(me_gamma == Enums.Gamma.b_r1)
			{
				mh_spRen.color = new Color(_gamma, mh_spRen.color.g, mh_spRen.color.b);
				if(mh_spRen.color.r >= 1.0f)
				{
					_gamma = f_GetNextColorGamma();
				}
			}else if(me_gamma == Enums.Gamma.r_b0)
			{
				mh_spRen.color = new Color(mh_spRen.color.r, mh_spRen.color.g,  1.0f - _gamma );
				if(mh_spRen.color.b <= 0.0f)
				{
					_gamma = f_GetNextColorGamma();
				}
			}
			yield return null;
		}
	}

	float f_GetNextColorGamma( )
	{
		// When m_forward is false, the step never changes, so the same channel restarts its ramp
		// from 0.
		if(m_forward)
		{
			// Forward order is r_g1, g_r0, g_b1, b_g0, b_r1, r_b0, then back to r_g1. Each step
			// raises one channel or lowers another, so starting from red the tint walks round the
			// hue wheel.
			if(me_gamma == Enums.Gamma.r_g1){ me_gamma = Enums.Gamma.g_r0;}else
			if(me_gamma == Enums.Gamma.g_r0){ me_gamma = Enums.Gamma.g_b1;}else
			if(me_gamma == Enums.Gamma.g_b1){ me_gamma = Enums.Gamma.b_g0;}else
			if(me_gamma == Enums.Gamma.b_g0){ me_gamma = Enums.Gamma.b_r1;}else
			if(me_gamma == Enums.Gamma.b_r1){ me_gamma = Enums.Gamma.r_b0;}else
			if(me_gamma == Enums.Gamma.r_b0){ me_gamma = Enums.Gamma.r_g1;}
		}
		return 0;
	}
}
