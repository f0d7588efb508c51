/*
 * Runs the game loop while f_StartBallUP(true) is in effect. It spawns random balloon prefabs
 * below the screen at random intervals. A tap on a balloon pops it, with a sound and a fragment
 * burst. The color_Raduga sprite fades in and out on a timer. Start caches the spawn half-width
 * and hides color_Raduga. Balloons move and remove themselves in BallData; this class creates them
 * and destroys only the tapped one.
 */
using UnityEngine;
using System.Collections.Generic;

public class MovingUP : MonoBehaviour 
{
	private const float m_minSpeed = 0.034f;
	private const float m_maxSpeed = 0.055f;

	private const float m_minTimeRespaunt = 0.08f;
	private const float m_maxTimeRespaunt = 0.8f;

	public List<BallData> ml_balls = new List<BallData>();
	public MiniBall mc_miniBall;
	public ControlView mc_controlView;
	public SpriteRenderer color_den;
	public SpriteRenderer color_Raduga;

	private Dictionary<int, BallData> md_ball = new Dictionary<int, BallData>();

	private bool m_startBallUP;

	private int m_idBallCur = 1;
	private List<int> ml_destroys = new List<int>();
	private float m_timeRespaunt;
	private float m_X;

	private Ray m_ray;
	private RaycastHit m_hit;

	private float m_TimeSky = 15;
	private float m_TimeSky_Curr;

	public void f_StartBallUP(bool _flag)
	{
		m_startBallUP = _flag;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Uses 89% of the right screen edge in world units. If that edge is at x = 5, balloons
		// spawn between -4.45 and 4.45.
		m_X = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 1)).x * 0.89f;
		color_Raduga.color = new Color(color_Raduga.color.r, color_Raduga.color.g, color_Raduga.color.b, 0);
	}
	
	void FixedUpdate()
	{
		
	}

	private float m_vremya_dna	= 2;
	private float m_vremya_curr;
	private bool m_isDay = true;
	// Update is called once per frame
	void Update () 
	{
		if(m_startBallUP)
		{
			m_timeRespaunt -= Time.deltaTime;
			if(m_timeRespaunt < 0)
			{
				// Spawns at y = -8, below the view, with a speed drawn from 0.034 to 0.055 units
				// per frame.
				BallData _obj = Instantiate(ml_balls[Random.Range(0, ml_balls.Count)], new Vector3(Random.Range(-m_X, m_X), -8, -2), Quaternion.identity) as BallData;
				_obj.f_CreateBall(m_idBallCur, Random.Range(m_minSpeed, m_maxSpeed));
				// The next spawn comes after 0.08 to 0.8 s. The countdown starts at 0, so the
				// first balloon appears on the first active frame.
				m_timeRespaunt = Random.Range(m_minTimeRespaunt, m_maxTimeRespaunt);
			}
		
			if(Input.GetMouseButtonDown(0))
			{
				m_ray = Camera.main.ScreenPointToRay( Input.mousePosition );
				if (Physics.Raycast(m_ray, out m_hit, 20)) 
				{
					if (m_hit.collider.CompareTag("ball")) 
					{
						DestroyBall(m_hit.collider.GetComponent<BallData>().f_GetBall(), true);
					}
				}
			}
			
			// The timer advances only during play. After 15 s, alpha ramps over about 2.25 s (2 /
			// 0.89) up to 1, and the wait restarts. After the next 15 s, alpha ramps back down to
			// 0.
			m_TimeSky_Curr += Time.deltaTime;
			if(m_TimeSky_Curr > m_TimeSky)
			{
				if(m_isDay)
				{ 
					m_vremya_curr += Time.deltaTime * 0.89f;
					color_Raduga.color = new Color(color_Raduga.color.r, color_Raduga.color.g, color_Raduga.color.b,  m_vremya_curr / m_vremya_dna);
					if(m_vremya_curr > m_vremya_dna)
					{
						m_vremya_curr = 0;
						m_TimeSky_Curr = 0;
						m_isDay = !m_isDay;
					}
				}
				// This is not an else. On the frame the day branch flips m_isDay, this block also
				// runs once, so alpha dips by one frame's step and m_vremya_curr carries that
				// small amount into the next ramp.
				if(!m_isDay)
				{ 
					m_vremya_curr += Time.deltaTime * 0.89f;
					color_Raduga.color = new Color(color_Raduga.color.r, color_Raduga.color.g, color_Raduga.color.b, 1.0f - (m_vremya_curr / m_vremya_dna));
					if(m_vremya_curr > m_vremya_dna)
					{
						m_vremya_curr = 0;
						m_TimeSky_Curr = 0;
						m_isDay = !m_isDay;
					}
				}
			}
		}
	}

	void DestroyBall(BallData _ballData, bool _flagMiniBall)
	{
		if(_flagMiniBall)
		{
			mc_controlView.mc_audio.f_Play_BalloonsBax();
			// Position and color are read before Destroy, which takes effect at the end of the
			// frame.
			mc_miniBall.f_CreateMiniBall(_ballData.f_Position(), _ballData.f_Color());
		}
		Destroy(_ballData.gameObject);
	}
}
