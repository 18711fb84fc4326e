/*
 * Moves a rigidbody player from axis input and a jump button. It keeps health between 0 and 6,
 * shown as one of seven bar objects, and marks five instrument pickups; collecting all five starts
 * a celebration and then loads the Win_screen scene. The physics callbacks only set flags,
 * counters and health, and Update reads those values each frame to run timers, swap materials,
 * toggle messages and load game_over three seconds after health reaches zero. Sound clips are
 * taken by position from this object's AudioSource components, so their order on the object
 * matters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player_control_script : MonoBehaviour {

	public Rigidbody rb;
	/// <summary>
	/// Update overwrites this every frame: 20 in the air, 35 on the ground and 50 on a slide floor.
	/// Any inspector value lasts only until the first frame.
	/// </summary>
	public float maxSpeed;
	/// <summary>
	/// Horizontal input times this value gives both the sideways force and the degrees the object
	/// turns about the up axis each frame.
	/// </summary>
	public float cameraRotation;
	public float jumpPower ;
	/// <summary>
	/// Changes only in whole steps, so the equality tests that pick a health bar can match.
	/// </summary>
	public float health;
	public int jewels;
	/// <summary>
	/// A jump clears this flag, and only OnCollisionEnter with one of its listed tags sets it
	/// again. Update also uses it to choose gravity and maxSpeed.
	/// </summary>
	private bool playercanjump;
	/// <summary>
	/// Update sets this to 4 on the ground and 0 in the air. The movement vector takes it as y and
	/// z, but z is then replaced, so only y keeps it.
	/// </summary>
	public float gravity;
	public TextMesh Text_health;
	public TextMesh Text_collectibles;
	public TextMesh Text_life;
	private Vector3 starting_position;
	public bool player_touch_end_floor;
	public bool player_touched_the_floor;
	private Renderer myRenderer;
	public Material player_damage_color;
	public Material default_player_color;
	/// <summary>
	/// Seconds since the current rolling-rock hit began. The damage material stays on until this
	/// reaches time_damage_disappears.
	/// </summary>
	public float timer_damage;
	public float time_damage_disappears;
	public bool player_takes_damage;
	public bool health_reduction;
	public bool player_is_jumping;
	public bool player_colliding_with_slide_floor;
	public collider_to_defeat_enemy access_collider_to_defeat_enemy_script;
	public GameObject enemy_gets_destroyed_particles;
	/// <summary>
	/// Seconds the enemy-destroyed particles have been shown after a kill. Past 0.2 the effect
	/// ends.
	/// </summary>
	public float timer_for_enemy_gets_destroyed_particles;
	/// <summary>
	/// Seconds spent inside an enemy trigger. It is reset to zero on every frame the player is
	/// outside one.
	/// </summary>
	public float timer_enemy_damages_player;
	public bool player_is_taking_damage_from_enemy_robot;
	/// <summary>
	/// Seconds since health reached zero. At 3 the game_over scene loads.
	/// </summary>
	private float timer_to_show_Game_Over_screen;
	public GameObject particles_when_player_dies;
	/// <summary>
	/// Seconds since the celebration began. Past 2 the Win_screen scene loads.
	/// </summary>
	private float timer_to_show_Win_Screen;
	public GameObject particles_1_when_player_completes_level;
	public GameObject particles_2_when_player_completes_level;
	public GameObject particles_3_when_player_completes_level;
	public GameObject particles_4_when_player_completes_level;
	/// <summary>
	/// Start fills these six fields, in order, from the first six AudioSource components on this
	/// object.
	/// </summary>
	private AudioSource player_jumping_sound;
	private AudioSource collect_instrument_sound;
	private AudioSource collect_musical_note_sound;
	private AudioSource player_defeats_enemy_sound_effect;
	private AudioSource player_is_walking_in_the_water_sound_effect;
	private AudioSource player_jumps_in_water_splash_sound_effect;
	/// <summary>
	/// One bar per health value from 0 to 6; only the bar whose index equals health is meant to be
	/// active.
	/// </summary>
	public GameObject health_bar_0;
	public GameObject health_bar_1;
	public GameObject health_bar_2;
	public GameObject health_bar_3;
	public GameObject health_bar_4;
	public GameObject health_bar_5;
	public GameObject health_bar_6;
	public GameObject not_rescued_drums;
	public GameObject rescued_drums;
	public GameObject not_rescued_sax;
	public GameObject rescued_sax;
	public GameObject not_rescued_guitar;
	public GameObject rescued_guitar;
	public GameObject not_rescued_flute;
	public GameObject rescued_flute;
	public GameObject not_rescued_harp;
	public GameObject rescued_harp;
	public bool collected_drums;
	public bool collected_sax;
	public bool collected_guitar;
	public bool collected_flute;
	public bool collected_harp;
	public bool do_celebration;
	public GameObject you_cant_go_beyond_this_point;
	/// <summary>
	/// Counts up while the player is off the border and wraps to zero past 4 seconds, hiding the
	/// message each time. The message therefore stays up for at most 4 seconds after the player
	/// leaves.
	/// </summary>
	public float timer_for_you_cant_go_beyond_this_point;
	public bool player_collided_with_level_border_collider;
	public GameObject game_introductory_message;
	/// <summary>
	/// Seconds since the scene began. The intro message shows for the first 10.
	/// </summary>
	public float timer_for_game_introductory_message;
	public GameObject player_inside_cannon_zone_message;
	/// <summary>
	/// Counts while the player is outside the cannon zone and is never reset. Once 5 seconds
	/// outside have added up, the message hides on the first frame after each exit.
	/// </summary>
	public float timer_for_player_inside_cannon_zone_message;
	public bool player_collided_with_cannon_trigger;
			
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
		myRenderer = GetComponent<Renderer> ();
		playercanjump = true;
		// Starts at the top of the range, which matches health_bar_6 being the only bar shown
		// below.
		health = 6f;
		jewels = PlayerPrefs.GetInt("Text_jewels");

		jewels = 0;
		// The player is sent back to this position on touching a boss or a game_over_floor.
		starting_position = transform.position;

		AudioSource [] sounds;

		sounds = GetComponents<AudioSource>();

		// Indexes up to 5, so the object needs at least six AudioSource components, or this throws
		// IndexOutOfRangeException.
		player_jumping_sound = sounds[0];
		collect_instrument_sound = sounds[1];
		collect_musical_note_sound = sounds[2];
		player_defeats_enemy_sound_effect = sounds[3];
		player_is_walking_in_the_water_sound_effect = sounds[4];
		player_jumps_in_water_splash_sound_effect = sounds[5];

		health_bar_0.SetActive (false);
		health_bar_1.SetActive (false);
		health_bar_2.SetActive (false);
		health_bar_3.SetActive (false);
		health_bar_4.SetActive (false);
		health_bar_5.SetActive (false);
		health_bar_6.SetActive (true);

		not_rescued_drums.SetActive (true);
		rescued_drums.SetActive (false);

		not_rescued_sax.SetActive(true);
		rescued_sax.SetActive (false);

		not_rescued_guitar.SetActive(true);
		rescued_guitar.SetActive (false);

		not_rescued_flute.SetActive(true);
		rescued_flute.SetActive (false);

		not_rescued_harp.SetActive(true);
		rescued_harp.SetActive (false);


		player_is_taking_damage_from_enemy_robot = false;

		particles_when_player_dies.SetActive (false);

		particles_1_when_player_completes_level.SetActive (false);
		particles_2_when_player_completes_level.SetActive (false);
		particles_3_when_player_completes_level.SetActive (false);
		particles_4_when_player_completes_level.SetActive (false);

		do_celebration = false;

		you_cant_go_beyond_this_point.SetActive (false);

		player_inside_cannon_zone_message.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		


		float moveHorizontal = Input.GetAxis ("Horizontal");
		float moveVertical = Input.GetAxis ("Vertical");

		// x carries turn input and z carries forward input; both are replaced on the next two
		// lines.
		Vector3 movement = new Vector3 (0.0f,gravity,gravity);
		movement.x = moveHorizontal * cameraRotation;
		// Negated, so positive vertical input pushes along the object's local negative z.
		movement.z = moveVertical * -maxSpeed;
		// Scaled to this frame's share of a physics step, as the forces of all frames since the
		// last step act together, so the push per second is the same at any frame rate.
		rb.AddForce (transform.TransformDirection (movement) * (Time.deltaTime / Time.fixedDeltaTime));
		transform.Rotate (Vector3.up * movement.x);


		// Allows one jump per landing, because only a qualifying collision re-enables the jump.
		if (Input.GetButtonDown ("Jump") && playercanjump) {
			Vector3 movement_up = new Vector3 (0.0f, gravity, 0.0f);
			// The jump is a single upward force of jumpPower, applied once.
			movement_up.y = jumpPower;
			rb.AddForce (movement_up);
			playercanjump = false;
			Debug.Log ("Jumping");

			player_is_jumping = true;
			player_touched_the_floor = false;
			player_colliding_with_slide_floor = false;

			player_jumping_sound.Play ();

		}



		// Air control is weaker than ground control. In the air there is no downward push and
		// speed is 20; on the ground the push is 4 and speed is 35.
		if (playercanjump == false) {
			gravity = 0.0f;
			maxSpeed = 20f;
		} else {
			gravity = 4.0f;
			maxSpeed = 35f;
		}

		// Comes after the grounded choice so a slide floor wins and sets 50, replacing the 35 or
		// 20 chosen above.
		if (player_colliding_with_slide_floor) {

			maxSpeed = 50f;

		}



		// Caps pickups that would push health past 6.
		if (health >= 6f) {
			
			health = 6f;

		}

		// Health stays pinned at zero while the death particles show. The timer keeps adding frame
		// time until 3 seconds, then game_over loads.
		if (health <= 0f) {

			particles_when_player_dies.SetActive (true);

			health = 0f;
			timer_to_show_Game_Over_screen += Time.deltaTime;
			if (timer_to_show_Game_Over_screen >= 3f) {
				SceneManager.LoadScene ("game_over");
			}
				

		}

		// Contacts and the damage below both change health, so the bar follows it every frame.
		health_bar_0.SetActive (health == 0f);
		health_bar_1.SetActive (health == 1f);
		health_bar_2.SetActive (health == 2f);
		health_bar_3.SetActive (health == 3f);
		health_bar_4.SetActive (health == 4f);
		health_bar_5.SetActive (health == 5f);
		health_bar_6.SetActive (health == 6f);

		// health_reduction is set true each frame and cleared from the second frame of the hit on,
		// so each hit takes one point at any frame rate.
		if(player_takes_damage == true){
			myRenderer.material = player_damage_color;
			timer_damage += Time.deltaTime;
			health_reduction = true;

			// For example, at steady 0.02-second frames: on frame one the timer is 0.02, which is
			// not greater than 0.02, so the point is taken; on frame two the timer is 0.04 and the
			// flag clears.
			if (timer_damage > Time.deltaTime && timer_damage < time_damage_disappears) {
				health_reduction = false;
	
			}

			// Ends the hit by restoring the material and clearing the flag, so another rolling
			// rock can start a new hit.
			if (timer_damage >= time_damage_disappears) {
				
				myRenderer.material = default_player_color;
				player_takes_damage = false;
				timer_damage = 0;
				health_reduction = false;


			}
		}

		if (player_takes_damage == false) {

			timer_damage = 0;
		
		}

		// Runs after the bars above are set, so this point's loss shows on the bar on the next
		// frame.
		if (health_reduction == true) {
	
				health --;

		} 

		// Hidden at the start of every frame and shown again below while the kill timer runs, so
		// the particles appear for about 0.2 seconds.
		enemy_gets_destroyed_particles.SetActive (false);

		// player_killed_enemy lives on the linked collider_to_defeat_enemy script. Clearing it
		// below, after 0.2 seconds, ends the effect.
		if (access_collider_to_defeat_enemy_script.player_killed_enemy == true) {


			timer_for_enemy_gets_destroyed_particles += Time.deltaTime;
			if (timer_for_enemy_gets_destroyed_particles > 0f) {



				enemy_gets_destroyed_particles.SetActive (true);


			}

			if (timer_for_enemy_gets_destroyed_particles > 0.2) {

				timer_for_enemy_gets_destroyed_particles = 0f;
				access_collider_to_defeat_enemy_script.player_killed_enemy = false;


			}



		}

		if (player_is_taking_damage_from_enemy_robot == true) {


			timer_enemy_damages_player += Time.deltaTime;

			// Only the first frame of contact takes a point, so one enemy touch costs one point at
			// any frame rate. The timer resets only on trigger exit.
			if (timer_enemy_damages_player > 0f && timer_enemy_damages_player <= Time.deltaTime) {

				health--;

			}

		}

		if (player_is_taking_damage_from_enemy_robot == false) {

			timer_enemy_damages_player = 0f;


		}

		// OnCollisionEnter sets this flag once all five instruments are collected.
		if (do_celebration == true) {

			particles_1_when_player_completes_level.SetActive (true);
			particles_2_when_player_completes_level.SetActive (true);
			particles_3_when_player_completes_level.SetActive (true);
			particles_4_when_player_completes_level.SetActive (true);

			timer_to_show_Win_Screen += Time.deltaTime;

			if (timer_to_show_Win_Screen > 2f) {

				SceneManager.LoadScene ("Win_screen");

			}

		}

		if (player_collided_with_level_border_collider == true) {


			you_cant_go_beyond_this_point.SetActive (true);

		}


		// This runs while the border flag is false, including frames when the message is already
		// hidden.
		if (player_collided_with_level_border_collider == false) {

			timer_for_you_cant_go_beyond_this_point += Time.deltaTime;

			if (timer_for_you_cant_go_beyond_this_point > 4f) {

				you_cant_go_beyond_this_point.SetActive (false);
				timer_for_you_cant_go_beyond_this_point = 0f;


			}

		}

		// Adds frame time on every frame, so the intro message is turned on each frame until 10
		// seconds have passed.
		timer_for_game_introductory_message += Time.deltaTime;
		game_introductory_message.SetActive (true);

		if (timer_for_game_introductory_message > 10f) {

			game_introductory_message.SetActive (false);

		}

		if (player_collided_with_cannon_trigger == true) {

			player_inside_cannon_zone_message.SetActive (true);

		}

		if (player_collided_with_cannon_trigger == false) {


			timer_for_player_inside_cannon_zone_message += Time.deltaTime;

			if (timer_for_player_inside_cannon_zone_message > 5f) {

				player_inside_cannon_zone_message.SetActive (false);

			}


		}


	}

	/// <summary>
	/// Reads the tag of each new contact and sets flags, health and pickups. Update then acts on
	/// those values.
	/// </summary>
	void OnCollisionEnter(Collision other){
		// && binds tighter than ||, so a "floor" contact re-enables jumping only while airborne,
		// while any other listed tag re-enables it on every contact.
		if (playercanjump == false && other.gameObject.tag == "floor" || other.gameObject.tag == "health_pill_platform" || other.gameObject.tag == "pryamid_floor" || other.gameObject.tag == "enemy_sphere" || other.gameObject.tag == "false_floor" || other.gameObject.tag == "air_panel" || other.gameObject.tag == "air_panel_stopper" || other.gameObject.tag == "start_purple_spawn" || other.gameObject.tag == "trigger_platform" || other.gameObject.tag == "fireball_cannon_trigger" || other.gameObject.tag == "escalating_platform" || other.gameObject.tag == "escort_floor" || other.gameObject.tag == "star_platform_floor" || other.gameObject.tag == "destroy_rock_spawner_2" || other.gameObject.tag == "small_enemy" || other.gameObject.tag == "rotating_platform" || other.gameObject.tag == "slide_floor") {
			playercanjump = true;
			Debug.Log ("You hit the floor");
			player_is_jumping = false;

		}

		// A contact with any other tag clears this flag, so it reflects the latest contact only.
		if (other.gameObject.tag == "floor") {
			player_touched_the_floor = true;
		} else {
			player_touched_the_floor = false;
		}

		// The 70 set here lasts only until the next Update, which sets 50 while
		// player_colliding_with_slide_floor holds.
		if (other.gameObject.tag == "slide_floor") {
			player_touched_the_floor = true;
			maxSpeed = 70;
			player_colliding_with_slide_floor = true;

		} else {
			player_colliding_with_slide_floor = false;
		}

		// Starts a timed hit for Update to handle instead of taking health here.
		if(other.gameObject.tag == "rolling_rock"){
			player_takes_damage = true;

		}

		// Takes one point directly per contact, with no damage material.
		if (other.gameObject.tag == "enemy_sphere" || other.gameObject.tag == "enemy_fireball") {

			health--;

		}
			
		if(other.gameObject.tag == "boss"){
			
			transform.position = starting_position;

		}

		if(other.gameObject.tag == "jewel"){

			jewels++;

		}

		if(other.gameObject.tag == "game_over_floor"){

			transform.position = starting_position;

		}

		// Tracks only the latest contact, so any other contact clears it.
		if(other.gameObject.tag == "game_over_floor"){

			player_touch_end_floor = true;

		} else {
			player_touch_end_floor = false;
		}

		// The < 6 test blocks healing past the maximum. The musical_note pickup below has no such
		// test and relies on Update's cap.
		if(other.gameObject.tag == "health_for_player" && health < 6f){

			health += 1f;

		}

		if(other.gameObject.tag == "health_for_player2" && health < 6f){

			health += 1f;

		}
			

		//Collecting the instruments

		if (other.gameObject.tag == "harp") {


			collect_instrument_sound.Play ();

			not_rescued_harp.SetActive (false);
			rescued_harp.SetActive (true);
			collected_harp = true;

			// Collecting the harp also hides the cannon-zone message.
			player_inside_cannon_zone_message.SetActive (false);



		}

		if (other.gameObject.tag == "saxophone") {


			

			collect_instrument_sound.Play ();


			not_rescued_sax.SetActive (false);
			rescued_sax.SetActive (true);
			collected_sax = true;

		}

		if (other.gameObject.tag == "flute") {


			collect_instrument_sound.Play ();


			not_rescued_flute.SetActive (false);
			rescued_flute.SetActive (true);
			collected_flute = true;

		}

		if (other.gameObject.tag == "guitar_female") {


			collect_instrument_sound.Play ();


			not_rescued_guitar.SetActive (false);
			rescued_guitar.SetActive (true);
			collected_guitar = true;

		}

		if (other.gameObject.tag == "drums") {


			collect_instrument_sound.Play ();


			not_rescued_drums.SetActive (false);
			rescued_drums.SetActive (true);
			collected_drums = true;

		}

		// Checked on every contact after the pickups, so the fifth instrument starts the
		// celebration in the same callback.
		if (collected_harp && collected_sax && collected_flute && collected_guitar && collected_drums) {

			do_celebration = true;

		}



		if (other.gameObject.tag == "musical_note") {

			collect_musical_note_sound.Play ();

			health++;

		}

		if (other.gameObject.tag == "cannon_fireball") {
			
			health--;
		}



		//changing the player's health bar

		if (health == 0f) {
			health_bar_0.SetActive(true);
			health_bar_1.SetActive(false);
			health_bar_2.SetActive(false);
			health_bar_3.SetActive(false);
			health_bar_4.SetActive(false);
			health_bar_5.SetActive(false);
			health_bar_6.SetActive(false);

		}

		if (health == 1f) {

			health_bar_0.SetActive (false);
			health_bar_1.SetActive (true);
			health_bar_2.SetActive (false);
			health_bar_3.SetActive (false);
			health_bar_4.SetActive (false);
			health_bar_5.SetActive (false);
			health_bar_6.SetActive (false);

		}

		if (health == 2f) {

			health_bar_0.SetActive (false);
			health_bar_1.SetActive (false);
			health_bar_2.SetActive (true);
			health_bar_3.SetActive (false);
			health_bar_4.SetActive (false);
			health_bar_5.SetActive (false);
			health_bar_6.SetActive (false);

		}

		if (health == 3f) {

			health_bar_0.SetActive (false);
			health_bar_1.SetActive (false);
			health_bar_2.SetActive (false);
			health_bar_3.SetActive (true);
			health_bar_4.SetActive (false);
			health_bar_5.SetActive (false);
			health_bar_6.SetActive (false);

		}

		if (health == 4f) {

			health_bar_0.SetActive (false);
			health_bar_1.SetActive (false);
			health_bar_2.SetActive (false);
			health_bar_3.SetActive (false);
			health_bar_4.SetActive (true);
			health_bar_5.SetActive (false);
			health_bar_6.SetActive (false);

		}

		if (health == 5f) {

			health_bar_0.SetActive (false);
			health_bar_1.SetActive (false);
			health_bar_2.SetActive (false);
			health_bar_3.SetActive (false);
			health_bar_4.SetActive (false);
			health_bar_5.SetActive (true);
			health_bar_6.SetActive (false);

		}

		if (health == 6f) {

			health_bar_0.SetActive (false);
			health_bar_1.SetActive (false);
			health_bar_2.SetActive (false);
			health_bar_3.SetActive (false);
			health_bar_4.SetActive (false);
			health_bar_5.SetActive (false);
			health_bar_6.SetActive (true);

		}


		// OnCollisionExit clears this flag again. While it is set, Update shows the border
		// message.
		if (other.gameObject.tag == "game_level_collider_border") {


			player_collided_with_level_border_collider = true;

		}


	}

	void OnCollisionExit(Collision other){

		if (other.gameObject.tag == "rotating_platform") {

			// Clears the player's parent when it leaves a rotating platform.
			transform.parent = null;

		}

		if (other.gameObject.tag == "game_level_collider_border") {


			player_collided_with_level_border_collider = false;

		}


	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "collider_to_defeat_enemy") {


			player_defeats_enemy_sound_effect.Play ();

		}

		if (other.gameObject.tag == "water") {

			player_is_walking_in_the_water_sound_effect.Play ();


		}

		// Entering water mid-jump plays both the walking sound and the splash.
		if (other.gameObject.tag == "water" && player_is_jumping == true) {

			player_jumps_in_water_splash_sound_effect.Play ();


		}

		if (other.gameObject.tag == "enemy") {

			player_is_taking_damage_from_enemy_robot = true;

		}

		// The zone flag can only be set before the harp is collected.
		if (other.gameObject.tag == "cannon_area_trigger" && collected_harp == false) {


			player_collided_with_cannon_trigger = true;

		}


	}

	void OnTriggerExit(Collider other){


		if (other.gameObject.tag == "water") {

			player_is_walking_in_the_water_sound_effect.Stop ();


		}

		// Leaving the enemy trigger clears the flag, which makes Update reset the contact timer,
		// so the next touch takes a new point.
		if (other.gameObject.tag == "enemy") {

			player_is_taking_damage_from_enemy_robot = false;

		}

		if (other.gameObject.tag == "cannon_area_trigger") {


			player_collided_with_cannon_trigger = false;

		}
	}
}
