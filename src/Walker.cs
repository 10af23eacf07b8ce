using UnityEngine;

/// <summary>
/// Moves one foot at a time by velocity while scroll speed follows at half its speed. Steps swap
/// which foot moves.
/// </summary>
public class Walker : MonoBehaviour {

	public GameVars gameVars;
	public GameObject leftFoot;
	public GameObject rightFoot;
	public GameObject leftPrint;
	public GameObject rightPrint;
	public GameObject stepTarget;
	public GameObject autoWalkTreshold;

	/// <summary>
	/// With both off, Update takes the tap-to-step branch.
	/// </summary>
	private bool AUTO_WALK_MODE = false;
	private bool TARGET_WALK_MODE = false;

	public float splitsDistance = 5; //amount of y that will mean we've hit a split and should stop
	public float tripDistance = 1; //if they step into a gap they haven't stepped into before and
	//get down too close to the other foot, given how small this gap should be, it likely means they've tripped
	public float stepAccel = 0.2f; //acceleration towards stepping on the downed foot

	public float smallStepDistance = 1;
	public float largeStepDistance = 3;
	public float largeStepSpeedMult = 2;
	public AudioClip splitsSound;
	
	private GameObject upFoot; //foot on top of walker when they're down
	private GameObject downFoot; //other foot
	private bool bWalking; //is the alien walking on the ground or fallen down
	private Vector2 footVector; //velocity to set x and y onto feet objects with
	private bool inLongStep;
	private bool inCatchUp;
	private float oldYPos;
	private float origScrollSpeed;
	private bool hasStarted;
	
	// Use this for initialization
	void Start () {
		// The lower foot is the first to move.
		if (leftFoot.transform.position.y < rightFoot.transform.position.y)
		{ //left foot is up foot, start with that foot
			upFoot = leftFoot;
			downFoot = rightFoot;
		}
		else
		{
			upFoot = rightFoot;
			downFoot = leftFoot;
		}

		bWalking = true;
		inLongStep = false;
		inCatchUp = false;
		hasStarted = false;

		// Kept because gameVars.scrollSpeed is rewritten every frame, and taps reset to this
		// value.
		origScrollSpeed = gameVars.scrollSpeed;

		SetAnimVars();

		// Feet move at twice scroll speed. Example: scroll 1.5 gives a foot speed of 3.
		footVector = new Vector2( 0, 2 * gameVars.scrollSpeed);
		if( TARGET_WALK_MODE)
		{
			footVector.y = 0;
		}

		Messenger.AddListener<Touch>(TouchListener.SCREEN_TOUCHED, OnScreenTouch);
		Messenger.AddListener<Vector3>(TouchListener.SCREEN_PRESSED_MOUSE, OnScreenPressMouse);
		Messenger.AddListener<GameObject>("Walk events crack step", OnCrackStep);
		Messenger.AddListener<GameObject>("Walk events gap step", OnCrackStep);
		Messenger.AddListener("Walk events win", OnWin);
	}
	
	// Update is called once per frame
	void Update () {

		if( !bWalking)
			return;

		if( AUTO_WALK_MODE)
		{
			AutoWalk();
		}
		else if( TARGET_WALK_MODE)
		{
			TargetWalk();
		}
		else 
		{
			// Per frame, the moving foot speeds up by stepAccel while behind and slows at half
			// that rate once ahead. It never drops below 0.01, so it keeps creeping.
			if (upFoot.transform.position.y < downFoot.transform.position.y)
			{
				footVector.y = upFoot.rigidbody2D.velocity.y + stepAccel;
				upFoot.rigidbody2D.velocity = footVector;
				
				// Example: foot at 4 gives scroll 2.
				gameVars.scrollSpeed = upFoot.rigidbody2D.velocity.y / 2;
			}
			else
			{
				footVector.y = Mathf.Max(upFoot.rigidbody2D.velocity.y - stepAccel*0.5f, 0.01f);
				upFoot.rigidbody2D.velocity = footVector;
				
				gameVars.scrollSpeed = upFoot.rigidbody2D.velocity.y / 2;
			}
		}
		// This may stop walking, so bWalking is checked again below.
		CheckForSplits();

		if( !bWalking)
		{ //after all the checks for splits, etc, if walkingis off, set both feet to nothingness here
			upFoot.rigidbody2D.velocity = Vector2.zero;
			downFoot.rigidbody2D.velocity = Vector2.zero;
		}
	}

	void AutoWalk()
	{
		float stepDist = smallStepDistance;
		// Read before any swap, so the new foot takes this frame's speed.
		float newSpeed = gameVars.scrollSpeed * 2;

		if( inLongStep)
		{
			stepDist = largeStepDistance;
		}

		if( upFoot.transform.position.y > downFoot.transform.position.y + stepDist)
		{
			SwapFeet();
			SetAnimVars();
			if( inCatchUp)
			{
				inCatchUp = false;
				if( !inLongStep) //if we're in a longStep, we haven't increased scroll speed since it's still their first
					//normal walk after starting a longStep, so we don't need to decrease back to normal, else we do
				{
					gameVars.scrollSpeed = gameVars.scrollSpeed / largeStepSpeedMult;
				}
			}
			// After a long step, one normal step runs in catch-up and its swap undoes the speed
			// multiplier, so the boost lasts the long step plus one step.
			if( inLongStep)
			{
				inLongStep = false;
				inCatchUp = true;
			}
		}

		footVector.y = newSpeed;
		upFoot.rigidbody2D.velocity = footVector;
		downFoot.rigidbody2D.velocity = Vector2.zero;
		
		if( !bWalking)
		{
			upFoot.rigidbody2D.velocity = Vector2.zero;
		}
		
	}

	void TargetWalk()
	{
		if( inLongStep)
		{ //if we're in a longstep, it means that in order to get back normal the upfoot needs to get to the target location
			float targetY = stepTarget.transform.position.y;
			if( upFoot.transform.position.y > targetY)
			{
				upFoot.rigidbody2D.velocity = Vector2.zero;
				SwapFeet();
				SetAnimVars();
				inLongStep = false;
				//if we took a long step while walk was still coming down, need to take it back after the target step
				if( upFoot.transform.position.y < downFoot.transform.position.y - smallStepDistance)
				{
					TakeTargetStep();
				}
			}
		}
		else //in normal target walking mode
		{
			if( upFoot.transform.position.y < autoWalkTreshold.transform.position.y)
			{ //if walker is too close to bottom of screen, then give him an auto walk to get up
				footVector.y = gameVars.scrollSpeed * 2.2f;
				upFoot.rigidbody2D.velocity = footVector;
			}
			//just walk on forever at normal pace
			if( upFoot.transform.position.y > downFoot.transform.position.y + smallStepDistance)
			{
				upFoot.rigidbody2D.velocity = Vector2.zero;
				SwapFeet();
				SetAnimVars();
			}
		}
	}


	void CheckForSplits()
	{
		if (upFoot.transform.position.y > downFoot.transform.position.y + splitsDistance )
		{ //if the height between up foot and down foot is too big, means they have split and should stop
			// Broadcast before StopWalking, so listeners still see the current speeds.
			Messenger.Broadcast("Walk events splits");
			if( this != null)
				audio.PlayOneShot(splitsSound);
			StopWalking();
		}
	}

	void SetFootDown() //they tapped to take a step, manage velocities and location of feet
	{
		if( upFoot == null || downFoot == null)
			return;

		if (upFoot.transform.position.y <= downFoot.transform.position.y + tripDistance)
		{ //if the target down is taking them into a crack or gap they've seen before, the height between up foot 
			//and down foot is likely to be very small, which means they probably tripped and fell
			Messenger.Broadcast("Walk events tripped");
		}
		
		//set new step target, swap roles of "up foot" and "down foot"
		
		footVector.y = origScrollSpeed*2;
		
		// The moving foot stops and the planted one starts at the original pace, so each tap
		// resets the speed.
		upFoot.rigidbody2D.velocity = Vector2.zero;
		downFoot.rigidbody2D.velocity = footVector;
		
		gameVars.scrollSpeed = downFoot.rigidbody2D.velocity.y / 2;
		
		SwapFeet();
		SetAnimVars();

	}

	void TakeLongStep()
	{

		// The multiplier is applied once, so repeat taps during a long step or catch-up don't
		// compound it. Example: 2 times 2 gives 4.
		if( !inLongStep && !inCatchUp)
		{
			gameVars.scrollSpeed = gameVars.scrollSpeed * largeStepSpeedMult;
		}
		inLongStep = true;
	}

	void TakeTargetStep()
	{
		if( !inLongStep)
		{
			//the target y - where the up foot is, plus 2 times the current scrollSpeed.  Right now that means
			//if the target is by the up foot the speed applied is 2*speed
			float extraDist = stepTarget.transform.position.y - upFoot.transform.position.y;
			// Example: origScrollSpeed 1 with the target 0.5 above gives 4. A target below the
			// foot lowers the speed.
			footVector.y = origScrollSpeed*2 + extraDist*4;
			
			upFoot.rigidbody2D.velocity = footVector;
			downFoot.rigidbody2D.velocity = Vector2.zero;

			gameVars.scrollSpeed = origScrollSpeed;
			// Blocks further taps until TargetWalk reaches the target.
			inLongStep = true;
		}
		//DON'T swap feet
	}

	void SetAnimVars()
	{
		// Both feet must carry CrackDetect.
		upFoot.GetComponent<CrackDetect>().FootDown(false); //set the up foot back to normal, it could have been ahead last time
		downFoot.GetComponent<CrackDetect>().FootDown(true);
	}

	void SwapFeet()
	{
		GameObject temp = upFoot;
		upFoot = downFoot;
		downFoot = temp;
	}

	void StopWalking()
	{
		// Update returns early from now on, and only Start sets this true.
		bWalking = false;
		upFoot.rigidbody2D.velocity = Vector2.zero;
		downFoot.rigidbody2D.velocity = Vector2.zero;
		gameVars.scrollSpeed = 0;
	}
	
	void OnCrackStep(GameObject foot)
	{
		StopWalking();
	}

	void OnWin()
	{
		StopWalking();
	}

	void DoTapAction() //also used for SpaceBar
	{
		// The first tap also launches the moving foot.
		if( !hasStarted)
		{
			upFoot.rigidbody2D.velocity = footVector;
			hasStarted = true;
		}

		if( bWalking)
		{
			if( AUTO_WALK_MODE)
			{
				TakeLongStep();
			}
			else if( TARGET_WALK_MODE)
			{
				TakeTargetStep();
			}
			else
			{
				SetFootDown();
			}

		}
	}

	private void OnScreenTouch (Touch touch)
	{
		DoTapAction();
		
	}
	
	private void OnScreenPressMouse (Vector3 mousePos)
	{
		DoTapAction();
	}


	void OnDisable ()
	{
		Messenger.RemoveListener<Touch>(TouchListener.SCREEN_TOUCHED, OnScreenTouch);
		Messenger.RemoveListener<Vector3>(TouchListener.SCREEN_PRESSED_MOUSE, OnScreenPressMouse);

		Messenger.RemoveListener<GameObject>("Walk events crack step", OnCrackStep);
		Messenger.RemoveListener<GameObject>("Walk events gap step", OnCrackStep);
		Messenger.RemoveListener("Walk events win", OnWin);
	}


}
