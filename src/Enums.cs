/*
 * Shared enumerations. Gamma lists the six hue-cycle steps in forward order, ButType identifies
 * the button passed to ClickButtons, and SelPage records the current page.
 */
using UnityEngine;

public class Enums 
{
	public enum LangType
	{
		ru = 0,
		en = 1,
		ua = 2,
	}

	public enum Gamma
	{
		r_g1 = 0,
		g_r0 = 1,
		g_b1 = 2,
		b_g0 = 3,
		b_r1 = 4,
		r_b0 = 5,
	}

	public enum ButType
	{
		none = 0,
		play = 1,
		music = 2,
		rateTalvoNor = 3,
		rateGoogle = 4,
		admob = 5,
	}

	public enum SelPage
	{
		menu = 0,
		game = 1,
	}
}
