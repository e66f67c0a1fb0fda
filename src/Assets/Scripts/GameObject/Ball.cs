/*
 * Moves the player ball along +Z with lateral steering from keys or mouse drag, using
 * Rigidbody.MovePosition on a position tracked in code. Height is taken from physics, except
 * during a sine-shaped flight launched by pushers. Collisions and triggers drive the tiles, the
 * pickups, the finish, and death. Death either offers MainController's one-time continue or ends
 * the run. ExtendGame respawns the ball at the fail point with a blinking, non-colliding grace
 * period.
 */
using UnityEngine;
using DG.Tweening;

public class Ball : MonoBehaviour
{
    enum Status
    {
        Stop,
        Moving
    }
    Status status;

	public bool goingtoPortal;
	/// <summary>
	/// The mouse position from the previous physics step while the button is held, used to turn
	/// drag distance into sideways movement; it is null when no drag is in progress.
	/// </summary>
	private Vector3? currentPos;

	[HideInInspector]
	public bool isFlying;

	[HideInInspector]
	public float originalY;

	[HideInInspector]
	public float failX, failZ;
	private Rigidbody rb;

	[HideInInspector]
	public Vector3 transformPosition;
	[HideInInspector]
	public Quaternion transformRotation;

	public float speed;
	private float beginFlyPositionY;
	private float beginFlyTime;
	private float flySpeed;

	private MeshRenderer ballRenderer;
	private Collider ballCollider;

    /// <summary>
    /// While set, FixedUpdate does nothing; it is set while the continue offer is open and cleared
    /// when the respawn blink starts.
    /// </summary>
    bool isStop;
	/// <summary>
	/// When false, collision and trigger handling and the y &lt; -5 death check are skipped;
	/// ExtendGame turns it off during the grace period.
	/// </summary>
	bool isTrigger = true;
    bool isRecorded;
    bool isMove;

	public System.Action onBeginFlying;
	public System.Action onEndFlying;

	public static Ball instance;

	void Awake()
	{
        instance = this;
        ballRenderer = GetComponent<MeshRenderer>();
        ballCollider = GetComponent<SphereCollider>();
        originalY = transform.position.y;
    }
	void Start ()
	{
        speed = MainController.instance.myLevel.ballSpeed;
		rb = GetComponent<Rigidbody> ();

		transformPosition = transform.position;
		transformRotation = transform.rotation;
	}
	
	void Move()
	{
        MainCamera.instance.FollowBall();

        status = Status.Moving;
        Music.instance.Play(Music.Type.Main);
	}

	/// <summary>
	/// Any mouse or axis input starts the run. After that, each step adds sideways movement from
	/// either the keys or the mouse drag, forward speed, and the flight arc, then applies the move
	/// and a roll of 500 degrees per second.
	/// </summary>
	void FixedUpdate()
	{
        if (isStop) return;
        if (status == Status.Stop)
        {
            if (Input.GetMouseButton(0) || Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0)
            {
                Move();
            }
        }
        else if (status == Status.Moving)
        {
            Vector3 delta = Vector3.zero;

            // Once the end tile has been reached, steering is ignored and the ball only moves
            // forward.
            if (goingtoPortal) {
            }
            else if (Input.GetAxisRaw("Horizontal") != 0)
            {
                // Keys move the ball 11 units per second sideways, or 13.2 while flying.
                delta += Input.GetAxisRaw("Horizontal") * Vector3.right * Time.deltaTime * 11 * (isFlying ? 1.2f : 1);
            }
            else if (Input.GetMouseButton(0))
            {
                if (currentPos != null)
                {
                    // A mouse drag moves the ball by its pixel change multiplied by deltaTime,
                    // scaled by 1.2 while flying.
                    delta += Vector3.right * (Input.mousePosition.x - currentPos.Value.x) *
                                Time.deltaTime * 1 * (isFlying ? 1.2f : 1);
                }
                currentPos = Input.mousePosition;
            }
            else
            {
                currentPos = null;
            }

            delta += Vector3.forward * Time.deltaTime * speed;

            // updatePos
            transformPosition += delta;
            // When not flying, the height comes from the Rigidbody, so gravity still makes the
            // ball drop off edges.
            float yPos = transform.position.y;

            if (isFlying)
            {
                // With flySpeed 4.5, the sine goes up and then down, and first falls below -0.8 at
                // about 4.07 rad, roughly 0.9 s in. The ball then ends 4 units below its launch
                // height, and physics takes over.
                float flyDelta = Mathf.Sin(flySpeed * (Time.time - beginFlyTime));
                if (flyDelta > -0.8f)
                {
                    yPos = beginFlyPositionY + 5f * flyDelta;
                }
                else
                {
                    isFlying = false;
                }
            }

            transformPosition.Set(transformPosition.x, yPos, transformPosition.z);
            rb.MovePosition(transformPosition);

            //update rotation
            Quaternion deltaRotation = Quaternion.Euler(Vector3.right * Time.deltaTime * 500);
            transformRotation = transformRotation * deltaRotation;
            rb.MoveRotation(transformRotation);

            // The first drop below -1 records where the fall began, so a continue can respawn
            // there.
            if (transform.position.y < -1 && !isRecorded) {
                isRecorded = true;
                failX = transform.position.x;
                failZ = transform.position.z;
            }
            if (transform.position.y < -5) {
                status = Status.Stop;
                // During the grace period, falling only stops the ball and does not end the run.
                if (!isTrigger) return;
                bool isReward = IsWatchRewardVideo();
                if (isReward)
                {
                    isStop = true;
                    MainController.instance.IsContinue();
                }
                else
                    OnFail();
            }
        }
	}
		
	void OnCollisionEnter(Collision coll)
    {
		Debug.Log ("ball OnCollisionEnter");
        if (!isTrigger) return;
		// Contacts within 0.2 s of a launch do not end the flight, so the launching pusher cannot
		// cancel it at once.
		if (isFlying && Time.time - beginFlyTime > 0.2f) {
			isFlying = false;
			if (onEndFlying != null) {
				onEndFlying ();
			}
		}

        if (coll.gameObject.tag == "TileDrop")
        {
            coll.gameObject.transform.parent.GetComponent<DropTiles>().Drop();
        }
        else if (coll.gameObject.tag == "TileFall")
        {
            var tileFall = coll.gameObject.GetComponent<TileFall>();
            // The TileFall component may sit on the hit object or on its parent.
            if (tileFall == null) tileFall = coll.gameObject.transform.parent.GetComponent<TileFall>();
            tileFall.Fall();


        }
		else if(coll.gameObject.tag == "EndTile"
			&& !goingtoPortal)
		{
			goingtoPortal = true;
			// The camera, the music and the win sound are delayed one second, while the ball keeps
			// rolling toward the portal.
			Timer.Schedule(this, 1, ()=> {
				MainCamera.instance.Stop();
				Music.instance.Stop();
				Sound.instance.Play(Sound.Others.Win);
			});
		}
		else if(coll.gameObject.tag == "Pusher"
		&& !(isFlying && Time.time - beginFlyTime < 0.2f))
		{
			var pusher = coll.gameObject.GetComponent<Pusher>();
			// The pusher's collider is disabled so it launches the ball only once.
			pusher.GetComponent<Collider>().enabled = false;
			pusher.Push();
			isFlying = true;
			beginFlyPositionY = transform.position.y;
			beginFlyTime = Time.time;
			// A closer pusher gives a faster arc. A pusher 2 units ahead gives 45/(2+8) = 4.5
			// radians per second.
			flySpeed = 45f / (coll.gameObject.transform.position.z - transform.position.z + 8);
			if (onBeginFlying != null) {
				onBeginFlying ();
			}


		}
    }

    void OnTriggerEnter(Collider collider)
	{
		Debug.Log ("ball OnTriggerEnter");
		if (!isTrigger) return;
		// Unlike a collision, any trigger ends a flight straight away.
		if (isFlying) {
			isFlying = false;
			if (onEndFlying != null) {
				onEndFlying ();
			}
		}
        if (collider.gameObject.tag == "Diamond")
        {
            Instantiate(MonoUtils.instance.diamondEffect, collider.gameObject.transform.position, Quaternion.identity);
            Destroy(collider.gameObject);
            MainController.instance.numDiamond++;
            Sound.instance.Play(Sound.Others.HitDiamond);
        }

        if (collider.gameObject.tag == "Portal")
        {
            status = Status.Stop;
            gameObject.SetActive(false);
            MonoUtils.instance.ShakeCamera(0.5f, 0.05f);
			// The ball is deactivated before OnComplete, so it stops moving while the win screen
			// shows.
			MainController.instance.OnComplete();
        }
		else if (collider.gameObject.layer == LayerMask.NameToLayer("Item"))
        {
            // A death from an item records its position unless a fall has already recorded one.
            if (!isRecorded)
            {
                isRecorded = true;
                failX = transform.position.x;
                failZ = transform.position.z;
            }

            bool isReward = IsWatchRewardVideo();

			if (isReward)
            {
                status = Status.Stop;
                isStop = true;
                MainController.instance.IsContinue();
            }
            else
            {
				Time.timeScale = 1;
				Instantiate(MonoUtils.instance.itemEffect, transform.position - Vector3.up * 0.6f, Quaternion.identity);
    	        Sound.instance.Play(Sound.Others.HitItems);
    	        MonoUtils.instance.ShakeCamera(0.5f, 0.05f);
	            OnFail();
	        }
        }
        else if (collider.gameObject.tag == "Narrow")
        {
            // The Platform sits two levels above the trigger object; auto platforms move on their
            // own and are not moved here.
            var platform = collider.gameObject.transform.parent.parent.GetComponent<Platform>();
            if (!platform.isAuto)
                platform.Move();
        }
    }

	/// <summary>
	/// Destroy takes effect at the end of the frame, so transform.position is still readable for
	/// currentProgress below.
	/// </summary>
	public void OnFail()
	{
		Destroy (gameObject);
		Music.instance.Stop ();
		MainCamera.instance.Stop();
        MainController.instance.StartCoroutine(MainController.instance.PlayFailSound());
        MainController.instance.currentProgress = transform.position.z;
        MainController.instance.OnFail();
	}

    bool IsWatchRewardVideo()
    {
        UnityCallAndroid.instance.UnityRewardVideoIsLoad();

        // A continue is offered only if the one life is unused and the reward video is loaded.
        if (MainController.instance.hasOneLife && UnityCallAndroid.instance.rewardIsLoad)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The ball respawns at x 0 and originalY at failZ, with gravity and contact handling off. Six
    /// 0.5 s yoyo fades blink it for 3 s while its height is held at originalY. Normal physics
    /// returns when the blinking ends.
    /// </summary>
    public void ExtendGame()
    {
        MainController.instance.ContinueGame();

        rb.useGravity = false;
		isTrigger = false;

		currentPos = null;
		ballCollider.isTrigger = true;
		rb.MovePosition(new Vector3 (0f, originalY, failZ));
		transformPosition = new Vector3 (0f, originalY, failZ);

		ballRenderer.material.DOFade (0, 0.5f).
			SetLoops (6, LoopType.Yoyo).
			SetEase (Ease.Linear).
			OnComplete (() => {
				ballRenderer.material.color = new Color (ballRenderer.material.color.r,
					ballRenderer.material.color.g, ballRenderer.material.color.b, 1);
				rb.useGravity = true;
				ballCollider.isTrigger = false;
				isTrigger = true;
			}).OnUpdate(() => {
				transform.position = new Vector3 (transform.position.x, originalY, transform.position.z);
			}).OnStart(() => {
				// Movement resumes as soon as the blink starts, so the player can steer while
				// invulnerable.
				isStop = false;
			});
		
    }
}
