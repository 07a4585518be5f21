/*
 * Runs one creature's behaviour each frame while the game state is PLAY. The creature wanders
 * using randomly rerolled walk, run or idle states. Depending on its aggressiveness, it either
 * chases and bites the player or turns away from them. It removes itself when it is too far away,
 * held at a border, out of its medium or dead. ChangeState sets the state, the animation and a
 * random turn rate that Update then applies. GetHit only lowers health; the next Update sees zero
 * health and calls Death, which clears _isAlive so later frames count down in DelayedDestroy.
 * Every removal first takes the object out of BotSpawnPoint.Bots.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class BotController : MonoBehaviour
{
	[Header ("Тип бота")]
	public BotType botType;
	public GameObject bonusGameObject;

	[Header ("Тип анимации")]
	public bool withoutAnimations;
	public bool isAnimation;
	public GameObject animationObject;
	/// <summary>
	/// Each entry is passed to GameController.Instance.LootTheItem once, when the bot dies.
	/// </summary>
	public ItemType[] bonusItems = new ItemType[]{ItemType.FriedMeat};

	public BotState state = BotState.Walk;
    public BotAggressiveness isAggressive = BotAggressiveness.Aggressive;

	[Header ("Настройка бота")]
    public int scores = 10;
	public int healthMax = 10;
	public int healthCurrent;
	public float moveSpeed = 1.0f;
	public float farDistance = 120.0f;
	public float distToFollow = 60.0f;
	public float distToAttack = 2.2f;
	public int damage = 2;
	public float attackTime = 1.5f;
	public float waterHeight;
	public GameObject attackingPlace;
	public float currentDistance;
	/// <summary>
	/// Base forward speed, multiplied by 4.5 when running and 2.5 when walking. It is assigned only
	/// in the follow branch of Update, so until the player first comes within distToFollow it keeps
	/// its default of 0.
	/// </summary>
	float _runSpeed;
	/// <summary>
	/// Yaw change in degrees per second; ChangeState rerolls it for Walk and Run, and border and
	/// collision turns zero it.
	/// </summary>
	float _turnSpeed;
	float _attackTimer = 0;

	[Header ("Звуки Атаки/Урона/Смерти")]
	public AudioClip soundAttack;
	public AudioClip soundGetHit;
	public AudioClip soundDeath;

	float _waitTimer = 0f;
	float _stateTimer = 0f;
	/// <summary>
	/// Stays 0 until a botBorder trigger nudges it above 0. From then on it grows with time until
	/// OnTriggerExit resets it, and past 3 the bot is destroyed.
	/// </summary>
	float _borderTimer = 0f;
	bool _isAlive = true;
	bool _hasSound = false;
	bool _canAttack = true;
	/// <summary>
	/// Seconds the body stays after death before DelayedDestroy removes it.
	/// </summary>
	float _deadTimer = 1.5f;

	Transform _player;
	Quaternion _rotation;
	AudioSource _sound;
	Animator _animator;
	Animation _animation;
	Rigidbody _rb;
    Vector3 _startPosition;


  void Awake ()
	{
		healthCurrent = healthMax;
		// GameController.Instance must exist before this Awake; the cached player transform is
		// used for the fish height checks.
		_player = GameController.Instance.pltr;
		_rotation = transform.rotation;
		_sound = GetComponent<AudioSource> ();
        
		// Set sound if all sounds are present
		if (soundAttack != null && soundDeath != null && soundGetHit != null)
			_hasSound = true;

		// isAnimation selects the legacy Animation component on animationObject, otherwise its
		// Animator; ChangeState drives whichever one was fetched.
		if (isAnimation)
			_animation = animationObject.GetComponent<Animation> ();
		else
			_animator = animationObject.GetComponent<Animator> ();

		_rb = GetComponent<Rigidbody> ();
        _startPosition = transform.position;

    }

    void OnEnable()
    {
        // Sets the field directly, so neither the animation nor _turnSpeed is refreshed here.
        state = BotState.Walk;
    }

	/// <summary>
	/// The Animator gets the state as an integer, plus a Speed of 0 for Idle and 0.5 for Walk and
	/// Run; Attack and Death leave Speed as it was. Without animations, only the turn rate is
	/// rerolled.
	/// </summary>
	void ChangeState (BotState newState)
	{
		state = newState;
		    
		if (!withoutAnimations)
      {
			if (state == BotState.Idle)
          {
				// stop
				if (isAnimation)
					_animation.CrossFade ("Idle");
				else {
					_animator.SetInteger ("State", (int)state);
					_animator.SetFloat ("Speed", 0.0f);
				}
			} else if (state == BotState.Walk)
          {
				// move
				if (isAnimation)
					_animation.CrossFade ("Walk");
				else {
					_animator.SetInteger ("State", (int)state);
					_animator.SetFloat ("Speed", 0.5f);
				}
				_turnSpeed = Random.Range (-45f, 45f);
			} else if (state == BotState.Run)
          {
				// RUN
				if (isAnimation)
					_animation.CrossFade ("Run");
				else {
					_animator.SetInteger ("State", (int)state);
					_animator.SetFloat ("Speed", 0.5f);
				}
				_turnSpeed = Random.Range (-65f, 65f);
			} else if (state == BotState.Attack)
          {
				// attack
				if (isAnimation)
					_animation.CrossFade ("Attack");
				else 
            {
					_animator.SetInteger ("State", (int)state);
				}
			} else
          {
				if (isAnimation)
					_animation.CrossFade ("Death");
				else
					_animator.SetInteger ("State", (int)state);
			}
		} else 
    {
			if (state == BotState.Walk)
            {
				// move
				_turnSpeed = Random.Range (-45f, 45f);
			} else if (state == BotState.Run)
            {
				// RUN
				_turnSpeed = Random.Range (-65f, 65f);
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (GameController.Instance.playerData.gameState == GameState.PLAY)
	    {
			if (_isAlive)
	        {
				if (healthCurrent > 0)
	            {
					// Counts up only once OnTriggerEnter has raised it above 0; otherwise it is
					// held at 0.
					_borderTimer = _borderTimer > 0 ? _borderTimer + Time.deltaTime : 0;
					if (_borderTimer > 3)
	                {
						if (BotSpawnPoint.Bots.Contains(gameObject))
							BotSpawnPoint.Bots.Remove(gameObject);
						Destroy (gameObject);
					}

                    // Distance is measured from attackingPlace rather than the bot's own origin,
                    // and every range check below uses it.
                    currentDistance = Vector3.Distance(GameController.Instance.pltr.position, attackingPlace.transform.position);

    				if (currentDistance > farDistance)
	                {
						if (BotSpawnPoint.Bots.Contains(gameObject))
							BotSpawnPoint.Bots.Remove(gameObject);
						Destroy (gameObject);
					}

					if (state == BotState.Run)
	                {
						transform.rotation = Quaternion.Euler (new Vector3 (0f, transform.rotation.eulerAngles.y + _turnSpeed * Time.deltaTime, 0f));
						transform.position += transform.forward * _runSpeed * 4.5f * Time.deltaTime;
					} else if (state == BotState.Walk)
	                {
						transform.rotation = Quaternion.Euler (new Vector3 (0f, transform.rotation.eulerAngles.y + _turnSpeed * Time.deltaTime, 0f));
						transform.position += transform.forward * _runSpeed * 2.5f * Time.deltaTime;
					}

					// While _waitTimer counts down after a turn-around, random state changes and
					// chasing are suspended.
					_waitTimer = _waitTimer > 0 ? _waitTimer - Time.deltaTime : 0;
					if (_waitTimer == 0f)
	                {
						_stateTimer += Time.deltaTime;
						// Every 2 seconds a roll from 0 to 9 picks the next state. A 1 gives Walk
						// (Idle for fish), a 2 gives Run, 3 and 5 to 9 give Walk, and 0 or 4 keep
						// the current state.
						if (_stateTimer > 2.0f)
	                    {
							_stateTimer = 0;
							int roll = Random.Range (0, 10);

							if (roll == 1)
	                        {
								if (botType != BotType.Fish) {
									ChangeState (BotState.Walk);
								} else {
									ChangeState (BotState.Idle);
								}
							} else if (roll == 2) {
								ChangeState (BotState.Run);
							} else if (roll == 3) {
								ChangeState (BotState.Walk);
							} else if (roll > 4) {
								ChangeState (BotState.Walk);
							}
						}
						
						// Chasing and fleeing apply only within distToFollow; outside it the bot
						// keeps wandering.
						if (currentDistance < distToFollow) {
							if (isAggressive == BotAggressiveness.Aggressive) {
								_runSpeed = moveSpeed;
								if (botType == BotType.Fish) {
									// A fish more than 1 unit above or below the player is pushed
									// vertically toward it while still beyond twice distToAttack.
									// It turns toward the player only once level with it.
									if (Mathf.Abs (transform.position.y - _player.position.y) > 1) {
										if (currentDistance > distToAttack * 2f) {
                                            if (transform.position.y > _player.position.y-0.5f)
											    _rb.AddForce (new Vector3 (0, -100 * Time.deltaTime, 0));
                                            else
                                                _rb.AddForce(new Vector3(0, 100 * Time.deltaTime, 0));
                                        }
									} else if (currentDistance > distToAttack * 2f) {
										transform.rotation = Quaternion.LookRotation (GameController.Instance.pltr.position - transform.position, Vector3.up);
									}
								} else {
									transform.rotation = Quaternion.LookRotation (GameController.Instance.pltr.position - transform.position, Vector3.up);
								}
								// Only the yaw of the look direction is kept, so the bot stays
								// upright when the player is higher or lower.
								_rotation = transform.rotation;
								transform.rotation = Quaternion.Euler (new Vector3 (0f, _rotation.eulerAngles.y, 0f));

								// The cooldown counts down only while an aggressive bot is in
								// follow range.
								_attackTimer = _attackTimer > 0 ? _attackTimer - Time.deltaTime : 0;
								if (_attackTimer == 0)
									_canAttack = true;
								else
									_canAttack = false;

								if (_canAttack) {
									// Example: with attackTime 1.5 and damage 2, a player standing
									// in range loses 2 health every 1.5 seconds.
									if (currentDistance < distToAttack) {
										PlaySound (soundAttack);
										ChangeState (BotState.Attack);
										_canAttack = false;
										_attackTimer = attackTime;
										GameController.Instance.playerData.ChangeHealth (-damage);
									} else {
										// Once out of reach, an attacking or idle bot goes back to
										// walking so the chase continues.
										if (state == BotState.Attack || state == BotState.Idle) {
											ChangeState (BotState.Walk);
										}
									}
								}
								// Example: with distToAttack 2.2 the bot stops moving inside 1.1
								// units.
								if (currentDistance < distToAttack * 0.5f) {
									_runSpeed = 0;
								} else {
									_runSpeed = moveSpeed;
								}
							} else {
								// Peaceful bots face the player and then turn 180 degrees, so
								// their walk or run movement carries them away.
								if (currentDistance < distToFollow && isAggressive == BotAggressiveness.Peacefull) {
									transform.rotation = Quaternion.Euler (new Vector3 (0f, _rotation.eulerAngles.y, 0f));
									transform.rotation = Quaternion.LookRotation (GameController.Instance.pltr.position - transform.position, Vector3.up);
									_rotation = transform.rotation;
									transform.rotation = Quaternion.Euler (new Vector3 (0f, _rotation.eulerAngles.y + 180f, 0f));
									_runSpeed = moveSpeed;
								} else {
									_runSpeed = moveSpeed;
								}
							} 
						}

						// Land bots that sink more than 2.5 below waterHeight are destroyed; fish
						// are held at or below that height.
						if (botType != BotType.Fish) {
							if (transform.position.y < waterHeight - 2.5f) {
								if (BotSpawnPoint.Bots.Contains(gameObject))
									BotSpawnPoint.Bots.Remove(gameObject);
								Destroy (gameObject);
							}
						} else if (transform.position.y > waterHeight) {
							transform.position = new Vector3 (transform.position.x, waterHeight, transform.position.z);
						}
					}
				} else {
                    Death();
				}
	        } else {
				DelayedDestroy ();
			}
	    }
	}

	/// <summary>
	/// Plays nothing unless Awake found all three clips. The source's clip is replaced only when
	/// its name differs, then played.
	/// </summary>
	void PlaySound (AudioClip clip)
	{
		if (_hasSound)
	    {
			if (_sound.clip == null || _sound.clip.name != clip.name)
				_sound.clip = clip;
			_sound.Play ();
		}
	}

	/// <summary>
	/// Reached from Update on the first frame health reads zero; clearing _isAlive sends later
	/// frames to DelayedDestroy. It credits the kill counter, score and XP with this bot's scores
	/// value, hands out bonusItems and the optional bonusGameObject, and makes the rigidbody
	/// kinematic.
	/// </summary>
	void Death ()
	{
		_isAlive = false;
		GameController.Instance.AddBotCounter ();
		GameController.Instance.scores += scores;
		GameController.Instance.PlayerXPAdd (scores);
		// Needs an object named "LANRIDORFlurry" in the scene.
		GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventKeyVal ("KillAnimal", gameObject.name);
		foreach (var bonusItem in bonusItems)
			GameController.Instance.LootTheItem (bonusItem);
		if (bonusGameObject != null)
			Instantiate (bonusGameObject, transform.position, Quaternion.identity);
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Rigidbody> ().useGravity = true;
		state = BotState.Death;
		ChangeState (BotState.Death);
		PlaySound (soundDeath);
	}

	/// <summary>
	/// Health is floored at 0; Death follows on the next Update, not here.
	/// </summary>
	public void GetHit (int dmg)
	{
		healthCurrent -= dmg;
		if (healthCurrent < 0)
			healthCurrent = 0;
		PlaySound (soundGetHit);
	}

	/// <summary>
	/// Called every frame after death; with the default 1.5 the object is destroyed about 1.5
	/// seconds later.
	/// </summary>
	void DelayedDestroy ()
	{
		_deadTimer -= Time.deltaTime;
		if (_deadTimer < 0)
	    {
			if (BotSpawnPoint.Bots.Contains(gameObject))
				BotSpawnPoint.Bots.Remove(gameObject);
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider col)
	{
		// Player triggers are ignored, as are all triggers once health is 0.
		if (col.tag != "Player" && healthCurrent > 0)
	    {
			if (col.tag == "botBorder" && botType != BotType.Fish)
	        {
				// A border turns the bot around and pauses random state changes and chasing for 3
				// seconds. The small increment starts _borderTimer counting in Update.
				_waitTimer = 3;
				_turnSpeed = 0;
				_rotation = transform.rotation;
				transform.rotation = Quaternion.Euler (new Vector3 (0f, _rotation.eulerAngles.y + 180f, 0f));
				_borderTimer += 0.01f;
			} else if (withoutAnimations && botType != BotType.Fish)
	            {
				_waitTimer = 3;
				_turnSpeed = 0;
				_rotation = transform.rotation;
				transform.rotation = Quaternion.Euler (new Vector3 (0f, _rotation.eulerAngles.y + 180f + (Random.Range (-50, 50)), 0f));
			}
		}
	}

	void OnTriggerExit (Collider col)
	{
		// Leaving the border stops the countdown that destroys a bot staying there.
		if (col.tag != "Player" && healthCurrent > 0 && col.tag == "botBorder" && botType != BotType.Fish)
	    {
			_borderTimer = 0f;
		}
	}

	void OnCollisionEnter (Collision col)
	{
		if (withoutAnimations && botType != BotType.Fish)
	    {
			// The _waitTimer check keeps a second contact within 3 seconds from turning the bot
			// again.
			if (_waitTimer == 0f) {
				_waitTimer = 3;
				_turnSpeed = 0;
				_rotation = transform.rotation;
				transform.rotation = Quaternion.Euler (new Vector3 (0f, _rotation.eulerAngles.y + 180f + (Random.Range (-50, 50)), 0f));
			}
		}
	}

	/// <summary>
	/// Passing false sends the bot to DelayedDestroy without Death's rewards or sound.
	/// </summary>
	public void SetActive (bool on)
	{
		_isAlive = on;
	}
}
