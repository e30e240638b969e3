/*
 * Runs a lane-based runner, starting three seconds after Start. Each frame it reads swipes or keys
 * to change lane or jump, applies gravity and the crash slowdown, then writes the player's new
 * position and has the camera follow on y and z. Lanes are numbered from 1 to Lanes, and each
 * lane's x is computed so the lanes sit centred on x = 0. Hitting an obstacle trigger sets Crash,
 * which Update turns into a temporary slowdown.
 */
using UnityEngine;

public class Runner_Mobile_Swipe : MonoBehaviour {
	private GameObject		Player;
	private GameObject		MainCamera;
	private GameObject		Obstacle;
	private Vector3			CameraOffset;
	private Vector3			OldPos;
	private Vector3			NewPos;
	public bool 			MoblileControls = true;
	private bool			Left	= false;
	private bool			Right	= false;
	private bool 			Fall 	= true;
	private bool			Crash 	= false;
	private bool			Play	= false;
	private bool			GameOver= false;
	private bool 			touchDone = true;
	private Vector2			touchStart;
	private Vector2 		touchEnd;
	private Vector2 		touchMove;
	public Vector2 			touchLimit = new Vector2(120, 80);
	public float 			Gravity = 180f;
	public float 			JumpSpeed = 60f;
	public float			Speed = 17f;
	public float			LaneSpeed = 0.2f;
	public float			LaneWidth = 5f;
	public float 			CrashSlow = 0.5f;
	public float 			CrashSlowTime = 1.5f;
	private float 			Boost = 1f;
	private float			StartTime;
	private float 			FallSpeed;
	private float			CrashTime;
	public int 				Lanes = 4;
	public int 				Lane = 2;
	
	private void Start ()
	{
		Player		= GameObject.FindGameObjectWithTag("Player");
		MainCamera	= GameObject.FindGameObjectWithTag("MainCamera");
		
		// The offset is measured from this component's own transform, but the camera later adds it
		// to the player's position.
		CameraOffset= MainCamera.transform.position - transform.position;
		
		Play 		= false;
		
		// Together with the check at the top of Update, this holds the run still for three
		// seconds.
		StartTime = 	Time.time;
	}

	private void OnTriggerEnter(Collider col)
	{
		if(col.tag		== "Obstacle")
		{
			Crash		= true;
			// A new hit restarts the timer, so the slowdown always lasts CrashSlowTime seconds
			// from the latest obstacle.
			CrashTime	= Time.time;
		}

	}
	
	private void Update ()
	{
		// START
		if(Play 	== false && Time.time >= StartTime + 3)
		{
			Play 		= true;
		}
		
		if(GameOver == false) {
			if(Play 	== true)
			{
				// RUNNER CONTROLS
				OldPos 		= Player.transform.position;
				NewPos		= OldPos;
			
				// GROUNDING
				if(Player.transform.position.y == 0)
				{
					Fall 		= false;
				}
			
				// GROUNDING PLAYER
				if(Player.transform.position.y < 0)
				{
					// A fall that sinks below the ground in one frame is snapped back to y = 0.
					Fall			= false;
					NewPos.y		= 0;
				}
			
				// FALLING PLAYER
				if(Player.transform.position.y > 0)
				{
					Fall			= true;
				}
				
				// CRASH
				if(Crash == true)
				{
					// Boost scales forward speed and lane-change speed; with CrashSlow 0.5,
					// forward speed drops from 17 to 8.5 units per second.
					Boost		= CrashSlow;
					
					// CRASH ENDED
					if(Time.time - CrashTime >= CrashSlowTime)
					{
						Boost		= 1;
						Crash		= false;
					}
				}
			
				// MOBILE CONTROLS
				if(MoblileControls == true)
				{
					foreach(Touch touch in Input.touches)
					{
						if(touch.phase == TouchPhase.Began){
							touchStart = touch.position;
						}
						if(touch.phase == TouchPhase.Moved){
							touchEnd	= touch.position;
							touchMove	= touchEnd - touchStart;
							
							// A right swipe must pass touchLimit.x and be more horizontal than
							// vertical; for example, a move of (150, 40) pixels counts.
							if(touchMove.x > touchLimit.x && touchMove.x > touchMove.y && touchDone == true)
							{
								if(Lane < Lanes)
								{
									Lane++;
									Right 	= true;
									Left 	= false;
								}
							}
							else if(touchMove.x < -touchLimit.x && touchMove.x < -touchMove.y && touchDone == true && Lane > 1)
							{
								// Left swipes mirror the test above; here the lane bound is part
								// of the condition itself.
								Lane--;
								Left 	= true;
								Right 	= false;
							}
						
							// JUMP
							if(touchMove.y >= touchLimit.y && Fall == false && touchDone == true)
							{
								// A jump needs an upward drag of at least touchLimit.y while
								// grounded, and it sets an upward speed instead of moving the
								// player directly.
								Fall 	= true;
								FallSpeed = JumpSpeed;
								touchDone = false;
							}
						
							// TIME TO BE AVAILABLE
							if(Right == true || Left == true) {
							// Further swipes are ignored until the finger lifts, so one long drag
							// changes lane only once.
							touchDone = false;
							}
						}
						
						if(touch.phase == TouchPhase.Ended)
						{
							touchDone = true;
						}
					}
				}
				// DEKSTOP CONTROLS
				else if(MoblileControls == false)
				{
					if(Input.GetKeyDown("a") || Input.GetKeyDown("left"))
					{
						if(Lane > 1)
						{
							Lane--;
							Left = true;
							Right = false;
						}
					}
					else if(Input.GetKeyDown("d") || Input.GetKeyDown("right") )
					{
						if(Lane < Lanes)
						{
							Lane++;
							Right = true;
							Left = false;
						}
					}
			
					// DEKSTOP JUMP
					if ( Input.GetKeyDown("w") || Input.GetKeyDown("space") || Input.GetKeyDown("up")  )
					{
						if(false == Fall)
						{
							Fall = true;
							FallSpeed = JumpSpeed;
						}
					}
				}
			
				// MOVE LEFT
				if(Left == true)
				{
					if(Lane >= 1)
					{
						// The target x is (Lane - 1) * LaneWidth - LaneWidth * (Lanes - 1) / 2;
						// with 4 lanes of width 5 this gives -7.5, -2.5, 2.5 and 7.5. The player
						// moves LaneWidth / (LaneSpeed / Boost) units per second, or 25 by
						// default, overshoot is snapped to the target, and reaching it clears the
						// flag.
						if(NewPos.x > ((Lane - 1) *  LaneWidth) - (LaneWidth * (Lanes - 1) / 2) && Boost != 0)
						{
							NewPos.x 	-= Time.deltaTime * (LaneWidth / (LaneSpeed / Boost));
							Player.transform.eulerAngles = new Vector3(0,-45,0);
						}
						else if(NewPos.x < ((Lane - 1) *  LaneWidth) - (LaneWidth * (Lanes - 1) / 2) && Boost != 0)
						{
							NewPos.x 	= ((Lane - 1) *  LaneWidth) - (LaneWidth * (Lanes - 1) / 2);
						}
						else
						{
							Left		= false;
							Player.transform.eulerAngles = new Vector3(0,0,0);
						}
					}
					else
					{
						Left		= false;
					}
				}
		
				// MOVE RIGHT
				if(Right == true)
				{
					// Mirrors the left move, stepping x upward toward the same target formula.
					if(Lane <= Lanes)
					{
						if(NewPos.x < ((Lane - 1) *  LaneWidth) - (LaneWidth * (Lanes - 1) / 2) && Boost != 0)
						{
							NewPos.x 	+= Time.deltaTime * (LaneWidth / (LaneSpeed / Boost));
							Player.transform.eulerAngles = new Vector3(0,45,0);
						}
						else if(NewPos.x > ((Lane - 1) *  LaneWidth) - (LaneWidth * (Lanes - 1) / 2) && Boost != 0)
						{
							NewPos.x 	= ((Lane - 1) *  LaneWidth) - (LaneWidth * (Lanes - 1) / 2);
						}
						else
						{
							Right		= false;
							Player.transform.eulerAngles = new Vector3(0,0,0);
						}
					}
					else
					{
						Right		= false;
					}
				}
			
				// JUMPING
				if(Fall == true)
				{
					// FallSpeed is in units per second, so a jump is as high at any frame rate.
					FallSpeed		-= Time.deltaTime * Gravity;
					// With the defaults of JumpSpeed 60 and Gravity 180, the jump peaks after one
					// third of a second at about 10 units.
					NewPos.y		+= Time.deltaTime * FallSpeed;
				}

				// MOVING FORWARDS
				NewPos.z		+= Time.deltaTime * Speed * Boost;
			
				// UPDATE RUNNERS POSITION
				Player.transform.position 			= NewPos;
			
				// UPDATE CAMERAS POSITION
				MainCamera.transform.position		= new Vector3(MainCamera.transform.position.x, CameraOffset.y + NewPos.y , CameraOffset.z + NewPos.z);
			}
		}
	}
}
